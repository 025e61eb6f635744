/*
 * Builds the game's panel scene. It creates a UICamera and a canvas rendered through that camera,
 * then the HUD, the tutorial dialogs and the panels. The HUD is moved into the Game panel
 * afterwards, and the build ends with the shared loading overlay and the game-end panels. The
 * private helpers build the parts that repeat: milestones, tools, tutorial dialogs and the booster
 * detail panel. They also set private prefab fields by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The game's panels: the game with its HUD, the booster collection and detail, the booster claim, the
	/// loading overlay; the tutorial; the UI camera; the development cheat menu.
	[Scene("GamePanels")]
	public static class GamePanelsScene
	{
		public static void Build()
		{
			// With a camera's default 60° vertical field of view (30° each side), a
			// 1080-pixel-high screen puts the camera at z = -540 / 0.577 ≈ -935.
			GameObject uiCamera = Kit.Object("UICamera", null, typeof(Camera));
			uiCamera.tag = "UICamera";
			// placed so that the screen-sized canvas around the origin fills its view
			uiCamera.transform.position = new Vector3(0, 0, -Screen.height / 2f / Mathf.Tan(30f * Mathf.Deg2Rad));
			Canvas canvas = Kit.Canvas("GamePanelsCanvas");
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			// The click command projects buttons through this camera, so both settings are needed
			// for taps to land on the buttons.
			canvas.worldCamera = uiCamera.GetComponent<Camera>();

			// The HUD is made before its panel so that its views start (and hook GameModelLoaded) before the
			// panel registers and hides itself, as the project's script order had it.
			GameObject hud = Kit.UI("Hud", canvas.transform);
			Button dig = Kit.Button("DigButton", hud.transform);
			dig.gameObject.AddComponent<ClickForProgress>();
			// the upper half of the screen, over the tunnel's face: the pick strikes where it is touched
			((RectTransform)dig.transform).anchoredPosition = new Vector2(0, Screen.height / 4f);
			((RectTransform)dig.transform).sizeDelta = new Vector2(Screen.width, Screen.height / 2f);

			BankView bank = Kit.UI("BankView", hud.transform).AddComponent<BankView>();
			Kit.Text("BankLabel", bank.transform, "G_BANK_LABEL");
			bank.progressLabel = Kit.Text("BankAmount", bank.transform);
			// The bank view's effects cycle through two frame images.
			bank.effectFrames = new[] { Kit.Image("EffectFrame1", bank.transform), Kit.Image("EffectFrame2", bank.transform) };

			ProgressView progress = Kit.UI("ProgressView", hud.transform).AddComponent<ProgressView>();
			Kit.Text("ProgressTitle", progress.transform, "G_STAT_PROGRESS");
			progress.progressLabel = Kit.Text("Distance", progress.transform);
			progress.speedLabel = Kit.Text("Speed", progress.transform);
			progress.progressBar = Kit.UI("ProgressBar", progress.transform).AddComponent<Slider>();
			((RectTransform)progress.progressBar.transform).sizeDelta = new Vector2(1000, 20);
			progress.MilestoneViews = new MilestoneView[4];
			// The array is indexed from 0, while the object names run from Milestone1 to
			// Milestone4.
			for (int i = 0; i < 4; i++) progress.MilestoneViews[i] = Milestone("Milestone" + (i + 1), progress.transform);

			ToolView[] tools = new ToolView[4];
			// Tool indexes run from 0 to 3, and the objects are named Tool1 to Tool4.
			for (int i = 0; i < 4; i++) tools[i] = Tool(i, hud.transform);

			TutorialManager tutorial = Kit.Add<TutorialManager>("TutorialManager");
			// The first tool's view serves as the tutorial's example; the dialogs start inactive
			// (see Dialog).
			tutorial.exampleToolView = tools[0];
			tutorial.ExplainDigging = Dialog("ExplainDigging", hud.transform, "GT_1");
			tutorial.ExplainBank = Dialog("ExplainBank", hud.transform, "GT_2");
			tutorial.ExplainBuyTool = Dialog("ExplainBuyTool", hud.transform, "GT_3");
			tutorial.ExplainCumulateTool = Dialog("ExplainCumulateTool", hud.transform, "GT_4");
			tutorial.ExplainCristal = Dialog("ExplainCristal", hud.transform, "GT_5");

			GamePanel game = Kit.Panel<GamePanel>("Game", canvas);
			// Setting the parent with worldPositionStays false keeps the HUD's local layout when
			// it moves into the panel's Center group.
			hud.transform.SetParent(Kit.Center(game), false);
			// "Top" exists because Kit.Panel creates the content groups by default.
			game.backButton = Kit.Button("BackButton", game.transform.Find("Top"), "MISC_BACK");
			game.toBoostersButton = Kit.Button("BoostersButton", game.transform.Find("Top"), "G_BUTTON_TO_GB");

			BoosterCollectionPanel collection = Kit.Panel<BoosterCollectionPanel>("BoosterInfoCollection", canvas);
			collection.backButton = Kit.Button("BackButton", collection.transform.Find("Top"), "MISC_BACK");
			// Every item has children named OpenButton and Locked, so a lookup needs a path such
			// as "Booster3/OpenButton" to pick an item.
			for (int i = 1; i <= 15; i++)
			{
				BoosterListItem item = Kit.UI("Booster" + i, Kit.Center(collection)).AddComponent<BoosterListItem>();
				item.openBoosterDetailButton = Kit.Button("OpenButton", item.transform);
				item.LockedStateGameObject = Kit.Image("Locked", item.transform).gameObject;
			}

			Detail(canvas);
			// BoosterClaim is a bare PanelBase with no content of its own.
			Kit.Panel<PanelBase>("BoosterClaim", canvas);
			PanelsScene.Overlay(canvas);
			GameEndPanels.Build(canvas);

			Kit.Add<GameCheatMenu>("GameCheatMenu");
		}

		/// <summary>
		/// One object carries the Image, the Button, the FoldoutMenu and the MilestoneView. The
		/// "Menu" child is both the fold-out rectangle and its animation root, and it holds the
		/// texts and the reward button.
		/// </summary>
		static MilestoneView Milestone(string name, Transform parent)
		{
			GameObject g = Kit.UI(name, parent, typeof(Image));
			g.AddComponent<Button>().targetGraphic = g.GetComponent<Image>();
			FoldoutMenu menu = g.AddComponent<FoldoutMenu>();
			MilestoneView m = g.AddComponent<MilestoneView>();
			m.MilestoneIndicator = Kit.Image("MilestoneIndicator", g.transform);
			m.ReachedIndicator = Kit.Image("ReachedIndicator", g.transform);
			menu.MenuRect = menu.FoldOutAnimationRoot = Kit.UI("Menu", g.transform).GetComponent<RectTransform>();
			m.DistanceLable = Kit.Text("DistanceLabel", menu.MenuRect);
			m.DistanceLable.gameObject.AddComponent<ColorUILightGrey>();
			m.MilestoneTitle = Kit.Text("MilestoneTitle", menu.MenuRect);
			m.MilestoneText = Kit.Text("MilestoneText", menu.MenuRect);
			m.RewardButton = Kit.Button("RewardButton", menu.MenuRect);
			Kit.Text("Label", m.RewardButton.transform);
			return m;
		}

		static ToolView Tool(int index, Transform parent)
		{
			// x = (index − 1.5) × width / 4 centres the row: on a 1080-pixel-wide screen, tools 0
			// to 3 sit at −405, −135, 135 and 405.
			GameObject g = Kit.UI("Tool" + (index + 1), parent);
			// a row in the lower quarter of the screen, below the milestones and the dig button
			((RectTransform)g.transform).anchoredPosition = new Vector2((index - 1.5f) * Screen.width / 4f, -Screen.height / 4f);
			ToolView t = g.AddComponent<ToolView>();
			t.toolIndex = index;
			// The same Animator is handed to ToolFoldouts below, which reads its FoldoutOpen and
			// UnlockingState parameters.
			t.stateAnimator = g.AddComponent<Animator>();
			t.toolFoldOut = Kit.Button("ToolBar", g.transform);
			// The ToolBar button is the foldout toggle, and its RectTransform is the tool bar's
			// rectangle.
			t.toolBarRect = (RectTransform)t.toolFoldOut.transform;
			t.toolName = Kit.Text("ToolName", t.toolFoldOut.transform);
			t.toolName.gameObject.AddComponent<ColorUIWhite>();
			t.toolQuantity = Kit.Text("Quantity", t.toolFoldOut.transform);
			t.toolQuantity.gameObject.AddComponent<TextSizeToolboxes>();
			t.toolImageCooldown = Kit.Image("Cooldown", t.toolFoldOut.transform);
			t.unlockedFoldout = Kit.UI("UnlockedFoldout", g.transform).GetComponent<RectTransform>();
			t.toolDescriptionBaseEffect = Kit.Text("Effect", t.unlockedFoldout);
			t.toolDescriptionBaseTime = Kit.Text("Cycle", t.unlockedFoldout);
			t.toolVPS = Kit.Text("Speed", t.unlockedFoldout);
			t.toolBuy = Kit.Button("BuyButton", t.unlockedFoldout);
			t.toolNextPrice = Kit.Text("Price", t.toolBuy.transform);
			t.lockedFoldout = Kit.UI("LockedFoldout", g.transform).GetComponent<RectTransform>();
			t.toolNameWhenLocked = Kit.Text("LockedName", t.lockedFoldout);
			Kit.Text("LockedLabel", t.lockedFoldout, "GU_LOCKED");
			t.toolUnlockRequirement = Kit.Text("UnlockAt", t.lockedFoldout);
			// ToolFoldouts switches the unlocked and locked foldouts from the animator's state.
			ToolFoldouts foldouts = g.AddComponent<ToolFoldouts>();
			foldouts.animator = t.stateAnimator;
			foldouts.unlocked = t.unlockedFoldout.gameObject;
			foldouts.locked = t.lockedFoldout.gameObject;
			return t;
		}

		/// A tutorial dialog: hidden until the tutorial shows it.
		static RectTransform Dialog(string name, Transform parent, string key)
		{
			// The dialog is deactivated before it is returned, so it stays hidden from the screen
			// command and from Find's active-first ordering until it is shown.
			GameObject g = Kit.UI(name, parent);
			Kit.Text("Text", g.transform, key);
			g.SetActive(false);
			return (RectTransform)g.transform;
		}

		static void Detail(Canvas canvas)
		{
			BoosterDetailPanel d = Kit.Panel<BoosterDetailPanel>("BoosterInfoDetail", canvas);
			Transform c = Kit.Center(d);
			// Each icon is a 1×1 sprite whose texture carries the given name, so inspection shows
			// which icon slot it fills.
			d.toolIcons = new[] { Blank("tool_icon_1"), Blank("tool_icon_2"), Blank("tool_icon_3"), Blank("tool_icon_4") };
			d.bankIcon = Blank("bank_icon");
			d.progressIcon = Blank("progress_icon");
			d.backButton = Kit.Button("BackButton", d.transform.Find("Top"), "MISC_BACK");
			d.toWebButton = Kit.Button("WebButton", d.transform.Find("Bottom"), "WEBSITE_NAME");
			d.logosParent = Kit.UI("Logos", d.transform.Find("Bottom")).transform;
			// Six partner logos are created under Logos, named Logo_Partner_A to Logo_Partner_F;
			// no field holds them.
			foreach (string logo in new[] { "A", "B", "C", "D", "E", "F" }) Kit.Image("Logo_Partner_" + logo, d.logosParent);
			d.bottomScrollRectMask = Kit.Image("BottomMask", d.transform.Find("Bottom"));
			d.scrollRect = Kit.UI("ScrollView", c).AddComponent<ScrollRect>();
			d.scrollRect.content = Kit.UI("Content", d.scrollRect.transform).GetComponent<RectTransform>();
			d.boosterImage = Kit.UI("BoosterImage", d.scrollRect.content).AddComponent<RawImage>();
			d.imageCopyrightText = Kit.Text("Copyright", d.scrollRect.content);
			d.imageCopyrightText.gameObject.AddComponent<TextSizeSmall>();
			d.boosterEffectImage = Kit.Image("EffectIcon", d.scrollRect.content);
			d.boosterEffectTitle = Kit.Text("EffectTitle", d.scrollRect.content);
			d.boosterEffectText = Kit.Text("EffectText", d.scrollRect.content);
			// FormattedText builds its content from the prefabs set below, and the
			// VerticalLayoutGroup stacks that content.
			GameObject text = Kit.UI("BoosterText", d.scrollRect.content, typeof(VerticalLayoutGroup));
			d.boosterText = text.AddComponent<FormattedText>();
			// The field names must match FormattedText's private fields exactly: a wrong name
			// makes GetField return null, and SetValue then throws.
			Field(d.boosterText, "headingPrefab", Engine.Prefab("Heading", typeof(RectTransform), typeof(Text)));
			Field(d.boosterText, "paragraphPrefab", Engine.Prefab("Paragraph", typeof(RectTransform), typeof(Text)));
			Field(d.boosterText, "linebreakPrefab", Engine.Prefab("Linebreak", typeof(RectTransform)));
			Field(d.boosterText, "listItemLevel0Prefab", Engine.Prefab("ListItem0", typeof(RectTransform), typeof(Text)));
			Field(d.boosterText, "listItemLevel1Prefab", Engine.Prefab("ListItem1", typeof(RectTransform), typeof(Text)));
		}

		/// A blank placeholder sprite.
		static Sprite Blank(string name) { return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero); }

		/// Sets a private [SerializeField] as the inspector does.
		static void Field(object target, string name, object value) { target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value); }
	}

	/// What the tool's Animator controller did in the original scene: while the foldout is open (FoldoutOpen) it
	/// shows the unlocked foldout if the tool is Unlocked (UnlockingState), else the locked one; closed, neither.
	public sealed class ToolFoldouts : MonoBehaviour
	{
		public Animator animator;
		public GameObject unlocked, locked;

		/// <summary>
		/// LateUpdate runs after every Update of the frame, so the foldouts follow the animator
		/// state set earlier in that frame.
		/// </summary>
		void LateUpdate()
		{
			bool open = animator.GetBool("FoldoutOpen");
			bool isUnlocked = animator.GetInteger("UnlockingState") == (int)Tool.ToolUnlockingState.Unlocked;
			unlocked.SetActive(open && isUnlocked);
			locked.SetActive(open && !isUnlocked);
		}
	}
}
