/*
 * Builds the contest UI on one canvas: a hub, the entry form with four input fields, the terms,
 * the prize text, the sending, success and error panels, a not-yet panel, and the shared loading
 * overlay. Field makes an Image object with an InputField whose text component is a Text child.
 * Prefab fills FormattedText's non-public prefab fields through reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The contest: its hub, the entry form, the terms, the prizes, the send messages and the loading overlay.
	[Scene("WettbewerbPanels")]
	public static class WettbewerbPanelsScene
	{
		public static void Build()
		{
			Canvas canvas = Kit.Canvas("WettbewerbCanvas");

			WettbewerbHub hub = Kit.Panel<WettbewerbHub>("WettbewerbHub", canvas);
			// c is reused for the form's centre once the hub is done.
			Transform c = Kit.Center(hub);
			hub.BackButton = Kit.Button("BackButton", hub.transform.Find("Top"), "MISC_BACK");
			hub.teilnahmeText1 = Kit.Text("teilnahmeText1", c);
			hub.TeilnehmenButton = Kit.Button("TeilnehmenButton", c, "W_PARTICIPATE_BUTTON");
			hub.PreiseButton = Kit.Button("PreiseButton", c, "W_INFORMATION_BUTTON");

			TeilnahmeFormular form = Kit.Panel<TeilnahmeFormular>("TeilnahmeFormular", canvas);
			c = Kit.Center(form);
			form.BackButton = Kit.Button("BackButton", form.transform.Find("Top"), "MISC_BACK");
			form.nameField = Field("nameField", c);
			form.firstnameField = Field("firstnameField", c);
			form.birthdayField = Field("birthdayField", c);
			form.emailField = Field("emailField", c);
			form.TeilnahmebedingungenButton = Kit.Button("TeilnahmebedingungenButton", c, "WF_AGB_BUTTON");
			form.AbsendenButton = Kit.Button("AbsendenButton", c, "WF_SEND_BUTTON");

			Teilnahmebedingungen terms = Kit.Panel<Teilnahmebedingungen>("Teilnahmebedingungen", canvas);
			terms.BackButton = Kit.Button("BackButton", terms.transform.Find("Top"), "MISC_BACK");

			Preise prizes = Kit.Panel<Preise>("Preise", canvas);
			prizes.BackButton = Kit.Button("BackButton", prizes.transform.Find("Top"), "MISC_BACK");
			// FormattedText shares its object with a VerticalLayoutGroup, which stacks any
			// children of that object vertically.
			prizes.wettbewerbsPreise = Kit.UI("wettbewerbsPreise", Kit.Center(prizes), typeof(VerticalLayoutGroup)).AddComponent<FormattedText>();
			Prefab(prizes.wettbewerbsPreise, "headingPrefab");
			Prefab(prizes.wettbewerbsPreise, "paragraphPrefab");
			// This key names the text that FormattedText shows.
			prizes.wettbewerbsPreiseKey = "WPREISE_TEXT";

			WettbewerbSEND send = Kit.Panel<WettbewerbSEND>("WettbewerbSEND", canvas);
			// The panel holds the spinner's RectTransform, not its Image.
			send.loadingSpinner = Kit.Image("LoadingSpinner", Kit.Center(send)).rectTransform;

			WettbewerbOK ok = Kit.Panel<WettbewerbOK>("WettbewerbOK", canvas);
			ok.OKButton = Kit.Button("OKButton", Kit.Center(ok), "MISC_OK");

			WettbewerbNOK nok = Kit.Panel<WettbewerbNOK>("WettbewerbNOK", canvas);
			nok.errorText = Kit.Text("errorText", Kit.Center(nok));
			// Style comes from components placed on the text objects: ColorUIRed here and
			// TextSizeLarge on the not-yet title.
			nok.errorText.gameObject.AddComponent<ColorUIRed>();
			// The abort button is labelled with MISC_OK.
			nok.AbortButton = Kit.Button("AbortButton", Kit.Center(nok), "MISC_OK");

			WettbewerbNotYet notYet = Kit.Panel<WettbewerbNotYet>("WettbewerbNotYet", canvas);
			notYet.title = Kit.Text("title", Kit.Center(notYet));
			notYet.title.gameObject.AddComponent<TextSizeLarge>();
			notYet.message = Kit.Text("message", Kit.Center(notYet));
			notYet.OKButton = Kit.Button("OKButton", Kit.Center(notYet), "MISC_OK");

			PanelsScene.Overlay(canvas);
		}

		static InputField Field(string name, Transform parent)
		{
			InputField f = Kit.UI(name, parent, typeof(Image)).AddComponent<InputField>();
			// The InputField shows its value through this child Text.
			f.textComponent = Kit.Text("Text", f.transform);
			return f;
		}

		/// A FormattedText's prefab (a private inspector field): one Text.
		static void Prefab(FormattedText text, string field)
		{
			// The prefab is named after the field. If FormattedText has no instance field by that
			// name, GetField returns null and SetValue throws a NullReferenceException.
			typeof(FormattedText).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(text, Engine.Prefab(field, typeof(RectTransform), typeof(Text)));
		}
	}
}
