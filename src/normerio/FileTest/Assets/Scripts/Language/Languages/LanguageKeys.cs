/// <summary>
/// Declares one shared, read-only TextKey per piece of user-facing text, each built from a string
/// identical to its field name, so code names a text by a compile-time field rather than by a bare
/// string. Banner comments group the fields by screen or feature. Several groups form numbered
/// series whose indices line up across parallel keys. The class has no methods and no instance
/// state, and every value is created once, in declaration order, when the type is initialized, then
/// shared by every reader of the field.
/// </summary>
public class LanguageKeys {

	// --------------------------- MISC ------------------

	public static readonly TextKey LANGUAGE_NAME = new TextKey("LANGUAGE_NAME");

	/// <summary>
	/// MISC_YES and MISC_NO form a pair. As with every field here, the string argument repeats the
	/// field name exactly. Renaming a field without changing its string leaves the key text as it
	/// was, while editing the string alone changes the key with no compile error.
	/// </summary>
	public static readonly TextKey MISC_YES = new TextKey("MISC_YES");
	public static readonly TextKey MISC_NO = new TextKey("MISC_NO");

	/// <summary>
	/// Four generic navigation labels follow: back, next, close and cancel. They carry no screen
	/// prefix, so the rest of the class has no second set of these words under another group's
	/// prefix.
	/// </summary>
	public static readonly TextKey MISC_BACK = new TextKey("MISC_BACK");
	/// <summary>
	/// Being static readonly, each field holds one TextKey built once when the class is
	/// initialized, and the field cannot be reassigned afterwards. Whether the TextKey object
	/// itself can change is decided by TextKey, not here.
	/// </summary>
	public static readonly TextKey MISC_NEXT = new TextKey("MISC_NEXT");
	/// <summary>
	/// Each field builds its own TextKey with new, so a TextKey made elsewhere from the same string
	/// is a different object. Whether the two compare equal depends on TextKey's own equality,
	/// which this class does not define.
	/// </summary>
	public static readonly TextKey MISC_CLOSE = new TextKey("MISC_CLOSE");
	public static readonly TextKey MISC_CANCEL = new TextKey("MISC_CANCEL");

	/// <summary>
	/// MISC_PLAYER and MISC_NAME are separate keys with separate strings, and neither is derived
	/// from the other.
	/// </summary>
	public static readonly TextKey MISC_PLAYER = new TextKey("MISC_PLAYER");
	public static readonly TextKey MISC_NAME = new TextKey("MISC_NAME");

	/// <summary>
	/// MISC_OK sits apart from MISC_YES and MISC_NO. It is a distinct key with its own string, not
	/// an alias of MISC_YES.
	/// </summary>
	public static readonly TextKey MISC_OK = new TextKey("MISC_OK");

	/// <summary>
	/// LOADING has no MISC_ prefix although it sits in the MISC group. Its key string is exactly
	/// "LOADING", so matching on the MISC_ prefix would not include it.
	/// </summary>
	public static readonly TextKey LOADING = new TextKey("LOADING");

	// --------------------------- APP -------------------

	public static readonly TextKey APP_NAME = new TextKey("APP_NAME");
	/// <summary>
	/// APP_NAME_LAUNCHER, APP_GAME_NAME and APP_VR_NAME are three independent keys beside APP_NAME.
	/// Nothing here derives one from another, so each stands on its own.
	/// </summary>
	public static readonly TextKey APP_NAME_LAUNCHER = new TextKey("APP_NAME_LAUNCHER");
	public static readonly TextKey APP_GAME_NAME = new TextKey("APP_GAME_NAME");
	public static readonly TextKey APP_VR_NAME = new TextKey("APP_VR_NAME");

	/// <summary>
	/// WEBSITE_NAME and WEBSITE_MAIN_URL are ordinary TextKeys like the labels. This class treats a
	/// key named as a URL no differently from display text, so any URL handling happens wherever
	/// the value is read.
	/// </summary>
	public static readonly TextKey WEBSITE_NAME = new TextKey("WEBSITE_NAME");
	public static readonly TextKey WEBSITE_MAIN_URL = new TextKey("WEBSITE_MAIN_URL");

	// --------------------------- LAUNCHER MENU -------------
	public static readonly TextKey MENU_TEXT_FLAVOR_1 = new TextKey ("MENU_TEXT_FLAVOR_1");
	/// <summary>
	/// MENU_TEXT_FLAVOR_1 to MENU_TEXT_FLAVOR_4 form a numbered series of four with no gaps. No
	/// count of them is stored here, so a fifth flavour needs only a new field whose string matches
	/// its name.
	/// </summary>
	public static readonly TextKey MENU_TEXT_FLAVOR_2 = new TextKey ("MENU_TEXT_FLAVOR_2");
	public static readonly TextKey MENU_TEXT_FLAVOR_3 = new TextKey ("MENU_TEXT_FLAVOR_3");
	public static readonly TextKey MENU_TEXT_FLAVOR_4 = new TextKey ("MENU_TEXT_FLAVOR_4");

	/// <summary>
	/// The two menu buttons differ only in their suffixes, _TO_GAME and _TO_VG, and each string
	/// matches its field name exactly.
	/// </summary>
	public static readonly TextKey MENU_BUTTON_TO_GAME = new TextKey ("MENU_BUTTON_TO_GAME");
	public static readonly TextKey MENU_BUTTON_TO_VG = new TextKey ("MENU_BUTTON_TO_VG");

	/// <summary>
	/// The countdown has four keys, running from days down to seconds, one per unit. Each unit
	/// label is therefore its own key rather than part of one shared string.
	/// </summary>
	public static readonly TextKey MENU_COUNTDOWN_DAYS = new TextKey ("MENU_COUNTDOWN_DAYS");
	public static readonly TextKey MENU_COUNTDOWN_HOURS = new TextKey ("MENU_COUNTDOWN_HOURS");
	public static readonly TextKey MENU_COUNTDOWN_MINUTES = new TextKey ("MENU_COUNTDOWN_MINUTES");
	public static readonly TextKey MENU_COUNTDOWN_SECONDS = new TextKey ("MENU_COUNTDOWN_SECONDS");

	// ---------------------------- LAUNCHER IMPRESSIONEN -----
	public static readonly TextKey IMPR_TITLE_PANEL = new TextKey ("IMPR_TITLE_PANEL");

	/// <summary>
	/// IMPR keys pair a TITLE and a TEXT by the same index, 1 and 2. A third pair would need
	/// IMPR_TITLE_3 and IMPR_TEXT_3 added together to keep the pattern.
	/// </summary>
	public static readonly TextKey IMPR_TITLE_1 = new TextKey ("IMPR_TITLE_1");
	public static readonly TextKey IMPR_TEXT_1 = new TextKey ("IMPR_TEXT_1");

	public static readonly TextKey IMPR_TITLE_2 = new TextKey ("IMPR_TITLE_2");
	public static readonly TextKey IMPR_TEXT_2 = new TextKey ("IMPR_TEXT_2");

	/// <summary>
	/// IMPR_SOURCE is unnumbered, so there is one key for the whole group rather than one per pair.
	/// </summary>
	public static readonly TextKey IMPR_SOURCE = new TextKey ("IMPR_SOURCE");


	// ---------------------------- LAUNCHER VIRTUAL CHALLENGE -----
	public static readonly TextKey VC_TITLE = new TextKey ("VC_TITLE");

	/// <summary>
	/// The _URL key sits directly beside the label key with the same stem. Both are plain TextKeys,
	/// and nothing links them beyond the shared name.
	/// </summary>
	public static readonly TextKey VC_TEXT = new TextKey ("VC_TEXT");
	public static readonly TextKey VC_GET_CARDBOARD = new TextKey ("VC_GET_CARDBOARD");
	public static readonly TextKey VC_GET_CARDBOARD_URL = new TextKey ("VC_GET_CARDBOARD_URL");

	// ---------------------------- LAUNCHER VIRTUAL IMMERSEION -----
	public static readonly TextKey VIC_TITLE = new TextKey ("VIC_TITLE");

	/// <summary>
	/// The VIC group has one text key and one button key after its title. VIC_ and VC_ are
	/// different prefixes, so the two groups share no keys.
	/// </summary>
	public static readonly TextKey VIC_TEXT = new TextKey ("VIC_TEXT");
	public static readonly TextKey VIC_BUTTON_INFO = new TextKey ("VIC_BUTTON_INFO");

	// ---------------------------- LAUNCHER VARIATION -----
	public static readonly TextKey V_TITLE = new TextKey ("V_TITLE");

	/// <summary>
	/// Two intro title keys, numbered 1 and 2, sit beside the plain V_TITLE. They are separate
	/// keys, not parts of one string.
	/// </summary>
	public static readonly TextKey V_TITLE_INTRO_1 = new TextKey ("V_TITLE_INTRO_1");
	public static readonly TextKey V_TITLE_INTRO_2 = new TextKey ("V_TITLE_INTRO_2");

	public static readonly TextKey V_TEXT = new TextKey ("V_TEXT");
	/// <summary>
	/// Three button keys follow: two start variants told apart only by the _CB and _NORMAL
	/// suffixes, then an info button. Each string matches its field name, suffix included.
	/// </summary>
	public static readonly TextKey V_BUTTON_START_CB = new TextKey ("V_BUTTON_START_CB");
	public static readonly TextKey V_BUTTON_START_NORMAL = new TextKey ("V_BUTTON_START_NORMAL");
	public static readonly TextKey V_BUTTON_CARDBOARD_INFO = new TextKey ("V_BUTTON_CARDBOARD_INFO");

	// ---------------------------- LAUNCHER VIRTUAL EXPERIENCE ------------------
	public static readonly TextKey VE_TITLE = new TextKey ("VE_TITLE");
	/// <summary>
	/// VE_STEP_1 to VE_STEP_3 form a series of three under the single VE_TITLE, and the steps carry
	/// no titles of their own.
	/// </summary>
	public static readonly TextKey VE_STEP_1 = new TextKey ("VE_STEP_1");
	public static readonly TextKey VE_STEP_2 = new TextKey ("VE_STEP_2");
	public static readonly TextKey VE_STEP_3 = new TextKey ("VE_STEP_3");

	// ---------------------------- LAUNCHER VIRTUAL TUTORIAL ---------------------
	public static readonly TextKey VT_STEP_1_TITLE = new TextKey ("VT_STEP_1_TITLE");
	/// <summary>
	/// Step 1 of VT has two variants, VR and TOUCH, each with two title/text pairs. The VR keys put
	/// the digit straight after the word (TITLE1, TEXT1), while the TOUCH keys use an underscore
	/// (TITLE_1, TEXT_1). Because each string copies its field name, that spelling difference is
	/// part of the key and must be matched exactly.
	/// </summary>
	public static readonly TextKey VT_STEP_1_VR_TITLE1 = new TextKey ("VT_STEP_1_VR_TITLE1");
	public static readonly TextKey VT_STEP_1_VR_TEXT1 = new TextKey ("VT_STEP_1_VR_TEXT1");
	public static readonly TextKey VT_STEP_1_VR_TITLE2 = new TextKey ("VT_STEP_1_VR_TITLE2");
	public static readonly TextKey VT_STEP_1_VR_TEXT2 = new TextKey ("VT_STEP_1_VR_TEXT2");

	/// <summary>
	/// The TOUCH set mirrors the VR set above one for one: title 1, text 1, title 2, text 2, which
	/// makes four keys on each side.
	/// </summary>
	public static readonly TextKey VT_STEP_1_TOUCH_TITLE_1 = new TextKey ("VT_STEP_1_TOUCH_TITLE_1");
	public static readonly TextKey VT_STEP_1_TOUCH_TEXT_1 = new TextKey ("VT_STEP_1_TOUCH_TEXT_1");
	public static readonly TextKey VT_STEP_1_TOUCH_TITLE_2 = new TextKey ("VT_STEP_1_TOUCH_TITLE_2");
	public static readonly TextKey VT_STEP_1_TOUCH_TEXT_2 = new TextKey ("VT_STEP_1_TOUCH_TEXT_2");

	/// <summary>
	/// Step 2 has one title for both variants and splits only its text into VR_TEXT and TOUCH_TEXT.
	/// Step 1, by contrast, splits its titles as well.
	/// </summary>
	public static readonly TextKey VT_STEP_2_TITLE = new TextKey ("VT_STEP_2_TITLE");
	public static readonly TextKey VT_STEP_2_VR_TEXT = new TextKey ("VT_STEP_2_VR_TEXT");
	public static readonly TextKey VT_STEP_2_TOUCH_TEXT = new TextKey ("VT_STEP_2_TOUCH_TEXT");

	/// <summary>
	/// VT_FINAL_TITLE and VT_FINAL_TEXT have no VR/TOUCH split, so a single text covers both
	/// variants.
	/// </summary>
	public static readonly TextKey VT_FINAL_TITLE = new TextKey ("VT_FINAL_TITLE");
	public static readonly TextKey VT_FINAL_TEXT = new TextKey ("VT_FINAL_TEXT");

	/// <summary>
	/// VT_BEHIND_YOU stands alone at the end of the VT group and has no numbered partner.
	/// </summary>
	public static readonly TextKey VT_BEHIND_YOU = new TextKey ("VT_BEHIND_YOU");

	// ---------------------------- BTN VR INTERACTION -------------
	public static readonly TextKey VRINT_MESSAGE_1 = new TextKey ("VRINT_MESSAGE_1");
	/// <summary>
	/// VRINT_MESSAGE_1 to VRINT_MESSAGE_3 form a series of three, with the first on the line above.
	/// </summary>
	public static readonly TextKey VRINT_MESSAGE_2 = new TextKey ("VRINT_MESSAGE_2");
	public static readonly TextKey VRINT_MESSAGE_3 = new TextKey ("VRINT_MESSAGE_3");

	// ---------------------------- BTN VISUAL V SELECTION ---------
	public static readonly TextKey VRV_TO_SELECTION = new TextKey ("VRV_TO_SELECTION");

	// --------------------------- BTN VR SCENE --------------------
	public static readonly TextKey VRS_SCENE_DIRETISSIMA_TITLE = new TextKey ("VRS_SCENE_DIRETISSIMA_TITLE");
	/// <summary>
	/// Each VRS scene gets a TITLE and TEXT pair named after the scene. Three scenes are declared:
	/// DIRETISSIMA, RACE and GALLERY.
	/// </summary>
	public static readonly TextKey VRS_SCENE_DIRETISSIMA_TEXT = new TextKey ("VRS_SCENE_DIRETISSIMA_TEXT");

	/// <summary>
	/// The RACE scene pair here is separate from the RACE_ keys of the race trip group further
	/// down, even though the words overlap.
	/// </summary>
	public static readonly TextKey VRS_SCENE_RACE_TITLE = new TextKey ("VRS_SCENE_RACE_TITLE");
	public static readonly TextKey VRS_SCENE_RACE_TEXT = new TextKey ("VRS_SCENE_RACE_TEXT");

	/// <summary>
	/// The GALLERY scene pair is separate from GALLERY_INFO_TITLE and GALLERY_INFO_TEXT declared
	/// further down.
	/// </summary>
	public static readonly TextKey VRS_SCENE_GALLERY_TITLE = new TextKey ("VRS_SCENE_GALLERY_TITLE");
	public static readonly TextKey VRS_SCENE_GALLERY_TEXT = new TextKey ("VRS_SCENE_GALLERY_TEXT");

	// -------------------------- BTN VR CONTROL HINT -------------
	public static readonly TextKey VRCH_LABEL_BACK = new TextKey ("VRCH_LABEL_BACK");
	/// <summary>
	/// VRCH mixes three _LABEL_ keys with one _BUTTON_ key. The middle word is part of each key
	/// string, so it has to be matched exactly.
	/// </summary>
	public static readonly TextKey VRCH_LABEL_TRIGGER = new TextKey ("VRCH_LABEL_TRIGGER");
	public static readonly TextKey VRCH_LABEL_STOP_CB_MODE_BUTTON = new TextKey ("VRCH_LABEL_STOP_CB_MODE_BUTTON");
	public static readonly TextKey VRCH_BUTTON_RESTART_TUTORIAL = new TextKey ("VRCH_BUTTON_RESTART_TUTORIAL");

	// -------------------------- BTN VR TUTORIAL -----------------
	public static readonly TextKey VRTA_TITLE = new TextKey ("VRTA_TITLE");
	/// <summary>
	/// VRTA has exactly one title and one text, with no numbered steps.
	/// </summary>
	public static readonly TextKey VRTA_TEXT = new TextKey ("VRTA_TEXT");

	// -------------------------- BTN VR MAIN HINT ----------------
	public static readonly TextKey VMH_LABEL_BACK = new TextKey ("VMH_LABEL_BACK");
	/// <summary>
	/// VMH declares five label keys, starting with VMH_LABEL_BACK above. VMH_LABEL_BACK and
	/// VRCH_LABEL_BACK share the LABEL_BACK ending but are different keys with different strings.
	/// </summary>
	public static readonly TextKey VMH_LABEL_TRIGGER_CARDBOARD = new TextKey ("VMH_LABEL_TRIGGER_CARDBOARD");
	public static readonly TextKey VMH_LABEL_POI = new TextKey ("VMH_LABEL_POI");
	public static readonly TextKey VMH_LABEL_DRAG_VIEW = new TextKey ("VMH_LABEL_DRAG_VIEW");
	public static readonly TextKey VMH_LABEL_BUTTON_NEXT_VIEW = new TextKey ("VMH_LABEL_BUTTON_NEXT_VIEW");

	// ------------------------- START GAME ----------------------

	public static readonly TextKey GH_TEXT = new TextKey ("GH_TEXT");
	/// <summary>
	/// Three GH buttons cover start, continue and restart. They are independent keys, and nothing
	/// in this class chooses between them.
	/// </summary>
	public static readonly TextKey GH_BUTTON_START_GAME = new TextKey ("GH_BUTTON_START_GAME");
	public static readonly TextKey GH_BUTTON_CONTINUE_GAME = new TextKey ("GH_BUTTON_CONTINUE_GAME");
	public static readonly TextKey GH_BUTTON_RESTART_GAME = new TextKey ("GH_BUTTON_RESTART_GAME");

	/// <summary>
	/// GH_CONTEST_TEXT and GH_BUTTON_TO_CONTEST are a text and button pair inside the same GH
	/// group.
	/// </summary>
	public static readonly TextKey GH_CONTEST_TEXT = new TextKey ("GH_CONTEST_TEXT");
	public static readonly TextKey GH_BUTTON_TO_CONTEST = new TextKey ("GH_BUTTON_TO_CONTEST");

	// ------------------------- TOOLS -----------------------

	public static readonly TextKey GT_1 = new TextKey ("GT_1");
	/// <summary>
	/// GT_1 to GT_5 form a series of five keys whose names carry only an index. That index, in both
	/// the field and the string, is all that tells them apart, so renumbering them changes which
	/// key each field yields.
	/// </summary>
	public static readonly TextKey GT_2 = new TextKey ("GT_2");
	public static readonly TextKey GT_3 = new TextKey ("GT_3");
	public static readonly TextKey GT_4 = new TextKey ("GT_4");
	public static readonly TextKey GT_5 = new TextKey ("GT_5");

	// ------------------------ BOTTOM STATUS ---------------------

	public static readonly TextKey G_STAT_PROGRESS = new TextKey ("G_STAT_PROGRESS");
	/// <summary>
	/// G_STAT_PROGRESS and G_STAT_TIME are the two status keys. G_BUTTON_TO_GB follows without the
	/// STAT part, so its key string is "G_BUTTON_TO_GB".
	/// </summary>
	public static readonly TextKey G_STAT_TIME = new TextKey ("G_STAT_TIME");
	public static readonly TextKey G_BUTTON_TO_GB = new TextKey ("G_BUTTON_TO_GB");

	// ------------------------- BANK -----------------------------
	public static readonly TextKey G_BANK_LABEL = new TextKey ("G_BANK_LABEL");

	/// <summary>
	/// Milestone keys come in two parallel series indexed 1 to 4: _SUCCESS here and _CLAIMED_TEXT
	/// below, with G_MILESTONE_TO_REACH between them. The same number in both names marks the same
	/// milestone, so a fifth milestone would need one new key in each series.
	/// </summary>
	public static readonly TextKey G_MILESTONE_1_SUCCESS = new TextKey ("G_MILESTONE_1_SUCCESS");
	public static readonly TextKey G_MILESTONE_2_SUCCESS = new TextKey ("G_MILESTONE_2_SUCCESS");
	public static readonly TextKey G_MILESTONE_3_SUCCESS = new TextKey ("G_MILESTONE_3_SUCCESS");
	public static readonly TextKey G_MILESTONE_4_SUCCESS = new TextKey ("G_MILESTONE_4_SUCCESS");
	/// <summary>
	/// G_MILESTONE_TO_REACH carries no index, unlike the numbered keys on either side of it.
	/// </summary>
	public static readonly TextKey G_MILESTONE_TO_REACH = new TextKey ("G_MILESTONE_TO_REACH");
	public static readonly TextKey G_MILESTONE_1_CLAIMED_TEXT = new TextKey ("G_MILESTONE_1_CLAIMED_TEXT");
	public static readonly TextKey G_MILESTONE_2_CLAIMED_TEXT = new TextKey ("G_MILESTONE_2_CLAIMED_TEXT");
	public static readonly TextKey G_MILESTONE_3_CLAIMED_TEXT = new TextKey ("G_MILESTONE_3_CLAIMED_TEXT");
	public static readonly TextKey G_MILESTONE_4_CLAIMED_TEXT = new TextKey ("G_MILESTONE_4_CLAIMED_TEXT");

	// ------------------------- UPGRADES -------------------------

	public static readonly TextKey GU_NAME_U1 = new TextKey ("GU_NAME_U1");
	/// <summary>
	/// GU_NAME_U1 to GU_NAME_U4 are four name keys, indexed by the U number inside each name.
	/// </summary>
	public static readonly TextKey GU_NAME_U2 = new TextKey ("GU_NAME_U2");
	public static readonly TextKey GU_NAME_U3 = new TextKey ("GU_NAME_U3");
	public static readonly TextKey GU_NAME_U4 = new TextKey ("GU_NAME_U4");

	/// <summary>
	/// GU_QUANTITY_ITEM and GU_EFFECT_NAME carry no index, unlike the four name keys above.
	/// </summary>
	public static readonly TextKey GU_QUANTITY_ITEM = new TextKey ("GU_QUANTITY_ITEM");
	public static readonly TextKey GU_EFFECT_NAME = new TextKey ("GU_EFFECT_NAME");

	/// <summary>
	/// GU_TIMING_LABEL and GU_TIMING are two separate keys, one ending in _LABEL. GU_LOCKED follows
	/// on its own.
	/// </summary>
	public static readonly TextKey GU_TIMING_LABEL = new TextKey ("GU_TIMING_LABEL");
	public static readonly TextKey GU_TIMING = new TextKey ("GU_TIMING");
	public static readonly TextKey GU_LOCKED = new TextKey ("GU_LOCKED");

	// ------------------------ UNIT --------------------

	public static readonly TextKey UNIT_MMPS = new TextKey ("UNIT_MMPS");

	/// <summary>
	/// Unit keys continue after UNIT_MMPS above. The two time abbreviations carry a _SHORT suffix
	/// that is part of their key strings.
	/// </summary>
	public static readonly TextKey UNIT_KM = new TextKey ("UNIT_KM");
	public static readonly TextKey UNIT_M = new TextKey ("UNIT_M");
	public static readonly TextKey UNIT_MM = new TextKey ("UNIT_MM");
	public static readonly TextKey UNITY_S = new TextKey ("UNITY_S");
	public static readonly TextKey UNIT_MASL = new TextKey ("UNIT_MASL");
	public static readonly TextKey UNIT_MIN_SHORT = new TextKey ("UNIT_MIN_SHORT");
	public static readonly TextKey UNIT_HOUR_SHORT = new TextKey ("UNIT_HOUR_SHORT");

	// -------------------------- POPUP GOTTHARD 1 -------------------

	public static readonly TextKey GB_TITLE = new TextKey ("GB_TITLE");

	/// <summary>
	/// GB_TITLE and GBK_TITLE differ only by the K in the prefix and are two distinct keys.
	/// </summary>
	public static readonly TextKey GBK_TITLE = new TextKey ("GBK_TITLE");

	/// <summary>
	/// There are four GBI_EFFECT_ keys, TOOL_CYCLE, TOOL_IMPACT, MONEY and PROGRESS, and none has
	/// an index.
	/// </summary>
	public static readonly TextKey GBI_EFFECT_TOOL_CYCLE = new TextKey ("GBI_EFFECT_TOOL_CYCLE");
	public static readonly TextKey GBI_EFFECT_TOOL_IMPACT = new TextKey ("GBI_EFFECT_TOOL_IMPACT");
	public static readonly TextKey GBI_EFFECT_MONEY = new TextKey ("GBI_EFFECT_MONEY");
	public static readonly TextKey GBI_EFFECT_PROGRESS = new TextKey ("GBI_EFFECT_PROGRESS");

	public static readonly TextKey GBI_TEXT_1 = new TextKey ("GBI_TEXT_1");
	public static readonly TextKey GBI_IMAGENAME_1 = new TextKey ("GBI_IMAGENAME_1");
	public static readonly TextKey GBI_URL_1 = new TextKey ("GBI_URL_1");
	public static readonly TextKey GBI_COPYRIGHT_1 = new TextKey ("GBI_COPYRIGHT_1");

	/// <summary>
	/// Entries 2 to 9 each hold the same four keys in the same order and differ only in their index
	/// suffix.
	/// </summary>
	public static readonly TextKey GBI_TEXT_2 = new TextKey ("GBI_TEXT_2");
	public static readonly TextKey GBI_URL_2 = new TextKey ("GBI_URL_2");
	public static readonly TextKey GBI_IMAGENAME_2 = new TextKey ("GBI_IMAGENAME_2");
	public static readonly TextKey GBI_COPYRIGHT_2 = new TextKey ("GBI_COPYRIGHT_2");

	public static readonly TextKey GBI_TEXT_3 = new TextKey ("GBI_TEXT_3");
	public static readonly TextKey GBI_URL_3 = new TextKey ("GBI_URL_3");
	public static readonly TextKey GBI_IMAGENAME_3 = new TextKey ("GBI_IMAGENAME_3");
	public static readonly TextKey GBI_COPYRIGHT_3 = new TextKey ("GBI_COPYRIGHT_3");

	public static readonly TextKey GBI_TEXT_4 = new TextKey ("GBI_TEXT_4");
	public static readonly TextKey GBI_URL_4 = new TextKey ("GBI_URL_4");
	public static readonly TextKey GBI_IMAGENAME_4 = new TextKey ("GBI_IMAGENAME_4");
	public static readonly TextKey GBI_COPYRIGHT_4 = new TextKey ("GBI_COPYRIGHT_4");

	public static readonly TextKey GBI_TEXT_5 = new TextKey ("GBI_TEXT_5");
	public static readonly TextKey GBI_URL_5 = new TextKey ("GBI_URL_5");
	public static readonly TextKey GBI_IMAGENAME_5 = new TextKey ("GBI_IMAGENAME_5");
	public static readonly TextKey GBI_COPYRIGHT_5 = new TextKey ("GBI_COPYRIGHT_5");

	public static readonly TextKey GBI_TEXT_6 = new TextKey ("GBI_TEXT_6");
	public static readonly TextKey GBI_URL_6 = new TextKey ("GBI_URL_6");
	public static readonly TextKey GBI_IMAGENAME_6 = new TextKey ("GBI_IMAGENAME_6");
	public static readonly TextKey GBI_COPYRIGHT_6 = new TextKey ("GBI_COPYRIGHT_6");

	public static readonly TextKey GBI_TEXT_7 = new TextKey ("GBI_TEXT_7");
	public static readonly TextKey GBI_URL_7 = new TextKey ("GBI_URL_7");
	public static readonly TextKey GBI_IMAGENAME_7 = new TextKey ("GBI_IMAGENAME_7");
	public static readonly TextKey GBI_COPYRIGHT_7 = new TextKey ("GBI_COPYRIGHT_7");

	public static readonly TextKey GBI_TEXT_8 = new TextKey ("GBI_TEXT_8");
	public static readonly TextKey GBI_URL_8 = new TextKey ("GBI_URL_8");
	public static readonly TextKey GBI_IMAGENAME_8 = new TextKey ("GBI_IMAGENAME_8");
	public static readonly TextKey GBI_COPYRIGHT_8 = new TextKey ("GBI_COPYRIGHT_8");

	public static readonly TextKey GBI_TEXT_9 = new TextKey ("GBI_TEXT_9");
	public static readonly TextKey GBI_URL_9 = new TextKey ("GBI_URL_9");
	public static readonly TextKey GBI_IMAGENAME_9 = new TextKey ("GBI_IMAGENAME_9");
	public static readonly TextKey GBI_COPYRIGHT_9 = new TextKey ("GBI_COPYRIGHT_9");

	public static readonly TextKey GBI_TEXT_10 = new TextKey ("GBI_TEXT_10");
	public static readonly TextKey GBI_URL_10 = new TextKey ("GBI_URL_10");
	public static readonly TextKey GBI_IMAGENAME_10 = new TextKey ("GBI_IMAGENAME_10");
	public static readonly TextKey GBI_COPYRIGHT_10 = new TextKey ("GBI_COPYRIGHT_10");
	public static readonly TextKey GBI_LOGO_NAME_10 = new TextKey ("GBI_LOGO_NAME_10");

	public static readonly TextKey GBI_TEXT_11 = new TextKey ("GBI_TEXT_11");
	public static readonly TextKey GBI_URL_11 = new TextKey ("GBI_URL_11");
	public static readonly TextKey GBI_IMAGENAME_11 = new TextKey ("GBI_IMAGENAME_11");
	public static readonly TextKey GBI_COPYRIGHT_11 = new TextKey ("GBI_COPYRIGHT_11");
	public static readonly TextKey GBI_LOGO_NAME_11 = new TextKey ("GBI_LOGO_NAME_11");

	public static readonly TextKey GBI_TEXT_12 = new TextKey ("GBI_TEXT_12");
	public static readonly TextKey GBI_URL_12 = new TextKey ("GBI_URL_12");
	public static readonly TextKey GBI_IMAGENAME_12 = new TextKey ("GBI_IMAGENAME_12");
	public static readonly TextKey GBI_COPYRIGHT_12 = new TextKey ("GBI_COPYRIGHT_12");
	public static readonly TextKey GBI_LOGO_NAME_12 = new TextKey ("GBI_LOGO_NAME_12");

	public static readonly TextKey GBI_TEXT_13 = new TextKey ("GBI_TEXT_13");
	public static readonly TextKey GBI_URL_13 = new TextKey ("GBI_URL_13");
	public static readonly TextKey GBI_IMAGENAME_13 = new TextKey ("GBI_IMAGENAME_13");
	public static readonly TextKey GBI_COPYRIGHT_13 = new TextKey ("GBI_COPYRIGHT_13");
	public static readonly TextKey GBI_LOGO_NAME_13 = new TextKey ("GBI_LOGO_NAME_13");

	public static readonly TextKey GBI_TEXT_14 = new TextKey ("GBI_TEXT_14");
	public static readonly TextKey GBI_URL_14 = new TextKey ("GBI_URL_14");
	public static readonly TextKey GBI_IMAGENAME_14 = new TextKey ("GBI_IMAGENAME_14");
	public static readonly TextKey GBI_COPYRIGHT_14 = new TextKey ("GBI_COPYRIGHT_14");
	public static readonly TextKey GBI_LOGO_NAME_14 = new TextKey ("GBI_LOGO_NAME_14");

	public static readonly TextKey GBI_TEXT_15 = new TextKey ("GBI_TEXT_15");
	public static readonly TextKey GBI_URL_15 = new TextKey ("GBI_URL_15");
	public static readonly TextKey GBI_IMAGENAME_15 = new TextKey ("GBI_IMAGENAME_15");
	public static readonly TextKey GBI_COPYRIGHT_15 = new TextKey ("GBI_COPYRIGHT_15");
	public static readonly TextKey GBI_LOGO_NAME_15 = new TextKey ("GBI_LOGO_NAME_15");

	/// <summary>
	/// GBI_BUTTON carries no index and closes the GBI series.
	/// </summary>
	public static readonly TextKey GBI_BUTTON = new TextKey ("GBI_BUTTON");

	// -------------------------- POPUP GOTTHARD 2 -------------------

	public static readonly TextKey GE_TITLE = new TextKey ("GE_TITLE");
	/// <summary>
	/// GE_TITLE and GE_TEXT form the heading pair of this group.
	/// </summary>
	public static readonly TextKey GE_TEXT = new TextKey ("GE_TEXT");

	/// <summary>
	/// GEP_TEXT has a variant, GEP_TEXT_NO_COMPETITION. The two are separate keys, and nothing in
	/// this class chooses between them.
	/// </summary>
	public static readonly TextKey GEP_TEXT = new TextKey ("GEP_TEXT");
	public static readonly TextKey GEP_TEXT_NO_COMPETITION = new TextKey ("GEP_TEXT_NO_COMPETITION");
	/// <summary>
	/// The two GEP button names keep their non-English words as written, and their strings match
	/// the fields exactly.
	/// </summary>
	public static readonly TextKey GEP_BUTTON_NICHTJETZT = new TextKey ("GEP_BUTTON_NICHTJETZT");
	public static readonly TextKey GEP_BUTTON_TEILNEHMEN = new TextKey ("GEP_BUTTON_TEILNEHMEN");

	// ------------------------ POPUP MILESTONE WIN---------------------

	public static readonly TextKey W_TEXT = new TextKey ("W_TEXT");
	/// <summary>
	/// W_TEXT_PARTICIPATE is a separate key from W_TEXT. Two button keys follow, one for
	/// participating and one for information.
	/// </summary>
	public static readonly TextKey W_TEXT_PARTICIPATE = new TextKey ("W_TEXT_PARTICIPATE");
	public static readonly TextKey W_PARTICIPATE_BUTTON = new TextKey ("W_PARTICIPATE_BUTTON");
	public static readonly TextKey W_INFORMATION_BUTTON = new TextKey ("W_INFORMATION_BUTTON");

	/// <summary>
	/// WI_TITLE and WI_TEXT are a plain title/text pair.
	/// </summary>
	public static readonly TextKey WI_TITLE = new TextKey ("WI_TITLE");
	public static readonly TextKey WI_TEXT = new TextKey ("WI_TEXT");

	/// <summary>
	/// WAGB stands alone with no suffix beside WAGB_TITLE and WAGB_TEXT below. It is its own key,
	/// not a prefix that builds them.
	/// </summary>
	public static readonly TextKey WAGB = new TextKey ("WAGB");

	public static readonly TextKey WAGB_TITLE = new TextKey ("WAGB_TITLE");
	public static readonly TextKey WAGB_TEXT = new TextKey ("WAGB_TEXT");

	/// <summary>
	/// WF_TITLE and WF_TEXT head the WF group, followed by two button keys and then the form field
	/// keys.
	/// </summary>
	public static readonly TextKey WF_TITLE = new TextKey ("WF_TITLE");
	public static readonly TextKey WF_TEXT = new TextKey ("WF_TEXT");

	public static readonly TextKey WF_AGB_BUTTON = new TextKey ("WF_AGB_BUTTON");
	public static readonly TextKey WF_SEND_BUTTON = new TextKey ("WF_SEND_BUTTON");

	/// <summary>
	/// Each WF form field has a label key and a _PREFILL partner, for NAME, FIRSTNAME, BIRTHDAY and
	/// EMAIL, four pairs in all. A new field needs both keys to keep the pattern.
	/// </summary>
	public static readonly TextKey WF_FORM_NAME = new TextKey ("WF_FORM_NAME");
	public static readonly TextKey WF_FORM_NAME_PREFILL = new TextKey ("WF_FORM_NAME_PREFILL");

	public static readonly TextKey WF_FORM_FIRSTNAME = new TextKey ("WF_FORM_FIRSTNAME");
	public static readonly TextKey WF_FORM_FIRSTNAME_PREFILL = new TextKey ("WF_FORM_FIRSTNAME_PREFILL");

	public static readonly TextKey WF_FORM_BIRTHDAY = new TextKey ("WF_FORM_BIRTHDAY");
	public static readonly TextKey WF_FORM_BIRTHDAY_PREFILL = new TextKey ("WF_FORM_BIRTHDAY_PREFILL");

	public static readonly TextKey WF_FORM_EMAIL = new TextKey ("WF_FORM_EMAIL");
	public static readonly TextKey WF_FORM_EMAIL_PREFILL = new TextKey ("WF_FORM_EMAIL_PREFILL");

	/// <summary>
	/// Result messages come as TITLE and MESSAGE pairs under the WN_, WS_ and WOK_ prefixes. In the
	/// field names, MESSAGE_TITLE comes before MESSAGE.
	/// </summary>
	public static readonly TextKey WN_MESSAGE_TITLE = new TextKey ("WN_MESSAGE_TITLE");
	public static readonly TextKey WN_MESSAGE = new TextKey ("WN_MESSAGE");

	public static readonly TextKey WS_MESSAGE_TITLE = new TextKey ("WS_MESSAGE_TITLE");
	public static readonly TextKey WS_MESSAGE = new TextKey ("WS_MESSAGE");

	public static readonly TextKey WOK_MESSAGE_TITLE = new TextKey ("WOK_MESSAGE_TITLE");
	public static readonly TextKey WOK_MESSAGE = new TextKey ("WOK_MESSAGE");

	/// <summary>
	/// WNOK declares BASE before TITLE, then CONNECTION and FORM messages. BASE, CONNECTION and
	/// FORM are three separate keys, and nothing here combines them.
	/// </summary>
	public static readonly TextKey WNOK_MESSAGE_BASE = new TextKey ("WNOK_MESSAGE_BASE");
	public static readonly TextKey WNOK_MESSAGE_TITLE = new TextKey ("WNOK_MESSAGE_TITLE");
	public static readonly TextKey WNOK_MESSAGE_CONNECTION = new TextKey ("WNOK_MESSAGE_CONNECTION");
	public static readonly TextKey WNOK_MESSAGE_FORM = new TextKey ("WNOK_MESSAGE_FORM");

	/// <summary>
	/// W_OVER_TITLE and W_OVER_TEXT form one pair, and W_PARTICIPATED_TITLE and W_PARTICIPATED_TEXT
	/// below form another.
	/// </summary>
	public static readonly TextKey W_OVER_TITLE = new TextKey ("W_OVER_TITLE");
	public static readonly TextKey W_OVER_TEXT = new TextKey ("W_OVER_TEXT");

	public static readonly TextKey W_PARTICIPATED_TITLE = new TextKey ("W_PARTICIPATED_TITLE");
	public static readonly TextKey W_PARTICIPATED_TEXT = new TextKey ("W_PARTICIPATED_TEXT");

	// ------------------------- NOTIFICATIONS ---------------------
	public static readonly TextKey NOTI_CANBUYTOOLS_TEXT = new TextKey ("NOTI_CANBUYTOOLS_TEXT");
	/// <summary>
	/// Notification pairs here declare TEXT before TITLE, the reverse of most groups above.
	/// Declaration order does not change the key strings.
	/// </summary>
	public static readonly TextKey NOTI_CANBUYTOOLS_TITLE = new TextKey ("NOTI_CANBUYTOOLS_TITLE");

	public static readonly TextKey NOTI_NEWTOOL_TEXT = new TextKey ("NOTI_NEWTOOL_TEXT");
	public static readonly TextKey NOTI_NEWTOOL_TITLE = new TextKey ("NOTI_NEWTOOL_TITLE");

	public static readonly TextKey NOTI_CRYSTAL_TEXT = new TextKey ("NOTI_CRYSTAL_TEXT");
	public static readonly TextKey NOTI_CRYSTAL_TITLE = new TextKey ("NOTI_CRYSTAL_TITLE");

	/// <summary>
	/// NOTI_MILESTONE_1 to NOTI_MILESTONE_4 use the same 1 to 4 numbering as the G_MILESTONE keys,
	/// with one TEXT/TITLE pair per index.
	/// </summary>
	public static readonly TextKey NOTI_MILESTONE_1_TEXT = new TextKey ("NOTI_MILESTONE_1_TEXT");
	public static readonly TextKey NOTI_MILESTONE_1_TITLE = new TextKey ("NOTI_MILESTONE_1_TITLE");

	public static readonly TextKey NOTI_MILESTONE_2_TEXT = new TextKey ("NOTI_MILESTONE_2_TEXT");
	public static readonly TextKey NOTI_MILESTONE_2_TITLE = new TextKey ("NOTI_MILESTONE_2_TITLE");
	
	public static readonly TextKey NOTI_MILESTONE_3_TEXT = new TextKey ("NOTI_MILESTONE_3_TEXT");
	public static readonly TextKey NOTI_MILESTONE_3_TITLE = new TextKey ("NOTI_MILESTONE_3_TITLE");
	
	public static readonly TextKey NOTI_MILESTONE_4_TEXT = new TextKey ("NOTI_MILESTONE_4_TEXT");
	public static readonly TextKey NOTI_MILESTONE_4_TITLE = new TextKey ("NOTI_MILESTONE_4_TITLE");

	/// <summary>
	/// NOTI_FINISHLINE is the last notification pair and carries no index.
	/// </summary>
	public static readonly TextKey NOTI_FINISHLINE_TEXT = new TextKey ("NOTI_FINISHLINE_TEXT");
	public static readonly TextKey NOTI_FINISHLINE_TITLE = new TextKey ("NOTI_FINISHLINE_TITLE");

	// ---------------------- VR SRF MESSAGE --------------------------
	public static readonly TextKey VRSRF_BUTTON = new TextKey ("VRSRF_BUTTON");
	/// <summary>
	/// VRSRF_URL sits beside VRSRF_BUTTON as a URL-named key, like the other _URL keys in this
	/// class, and is an ordinary TextKey.
	/// </summary>
	public static readonly TextKey VRSRF_URL = new TextKey ("VRSRF_URL");

	// ---------------------- VR GALLERY MESSAGE -----------------------
	public static readonly TextKey GALLERY_INFO_TITLE = new TextKey ("GALLERY_INFO_TITLE");
	/// <summary>
	/// GALLERY_INFO_TITLE and GALLERY_INFO_TEXT form a single title/text pair.
	/// </summary>
	public static readonly TextKey GALLERY_INFO_TEXT = new TextKey ("GALLERY_INFO_TEXT");

	// ---------------------- VR TRIP SCENE DIRETISSIMA ----------------
	public static readonly TextKey VR_FLY_TITLE_1 = new TextKey ("VR_FLY_TITLE_1");
	/// <summary>
	/// VR_FLY has one title and two numbered texts, and no VR_FLY_TITLE_2 is declared.
	/// </summary>
	public static readonly TextKey VR_FLY_TEXT_1 = new TextKey ("VR_FLY_TEXT_1");
	public static readonly TextKey VR_FLY_TEXT_2 = new TextKey ("VR_FLY_TEXT_2");

	// ---------------------- VR TRIP SCENE RACE -----------------------
	public static readonly TextKey POI_TITLE_RACE_BIASCA = new TextKey ("POI_TITLE_RACE_BIASCA");
	/// <summary>
	/// The two POI_TITLE_RACE_ keys are distinct from POI_TITLE_BIASCA and POI_TITLE_ERSTFELD
	/// declared further down.
	/// </summary>
	public static readonly TextKey POI_TITLE_RACE_ERSTFELD = new TextKey ("POI_TITLE_RACE_ERSTFELD");
	public static readonly TextKey RACE_START_TITLE = new TextKey ("RACE_START_TITLE");
	/// <summary>
	/// RACE_START_TEXT_1 and RACE_START_TEXT_2 share RACE_START_TITLE above. RACE_START_RACE_TITLE
	/// below is a separate title key.
	/// </summary>
	public static readonly TextKey RACE_START_TEXT_1 = new TextKey ("RACE_START_TEXT_1");
	public static readonly TextKey RACE_START_TEXT_2 = new TextKey ("RACE_START_TEXT_2");
	public static readonly TextKey RACE_TRACKS_TEXT = new TextKey ("RACE_TRACKS_TEXT");
	public static readonly TextKey RACE_START_RACE_TITLE = new TextKey ("RACE_START_RACE_TITLE");
	public static readonly TextKey RACE_FINISH_TITLE = new TextKey ("RACE_FINISH_TITLE");
	public static readonly TextKey RACE_FINISH_LEAD_TEXT = new TextKey ("RACE_FINISH_LEAD_TEXT");
	/// <summary>
	/// Three parallel series indexed 1 to 4 follow: TRACK_TIME_NAME, TRACK_POINTER_NAME and
	/// TRACK_POINTER_DETAIL. The same index across the three names marks the same track, so adding
	/// a track means adding one key to each series.
	/// </summary>
	public static readonly TextKey RACE_TRACK_TIME_NAME_1 = new TextKey ("RACE_TRACK_TIME_NAME_1");
	public static readonly TextKey RACE_TRACK_TIME_NAME_2 = new TextKey ("RACE_TRACK_TIME_NAME_2");
	public static readonly TextKey RACE_TRACK_TIME_NAME_3 = new TextKey ("RACE_TRACK_TIME_NAME_3");
	public static readonly TextKey RACE_TRACK_TIME_NAME_4 = new TextKey ("RACE_TRACK_TIME_NAME_4");
	public static readonly TextKey RACE_TRACK_POINTER_NAME_1 = new TextKey ("RACE_TRACK_POINTER_NAME_1");
	public static readonly TextKey RACE_TRACK_POINTER_NAME_2 = new TextKey ("RACE_TRACK_POINTER_NAME_2");
	public static readonly TextKey RACE_TRACK_POINTER_NAME_3 = new TextKey ("RACE_TRACK_POINTER_NAME_3");
	public static readonly TextKey RACE_TRACK_POINTER_NAME_4 = new TextKey ("RACE_TRACK_POINTER_NAME_4");
	public static readonly TextKey RACE_TRACK_POINTER_DETAIL_1 = new TextKey ("RACE_TRACK_POINTER_DETAIL_1");
	public static readonly TextKey RACE_TRACK_POINTER_DETAIL_2 = new TextKey ("RACE_TRACK_POINTER_DETAIL_2");
	public static readonly TextKey RACE_TRACK_POINTER_DETAIL_3 = new TextKey ("RACE_TRACK_POINTER_DETAIL_3");
	public static readonly TextKey RACE_TRACK_POINTER_DETAIL_4 = new TextKey ("RACE_TRACK_POINTER_DETAIL_4");
	/// <summary>
	/// RACE_POINTER_LABEL carries no index, unlike the pointer name and detail series above.
	/// </summary>
	public static readonly TextKey RACE_POINTER_LABEL = new TextKey ("RACE_POINTER_LABEL");
	/// <summary>
	/// RACE_FINISH_STILL_RUNNING is separate from RACE_FINISH_TITLE and RACE_FINISH_LEAD_TEXT,
	/// though all three share the RACE_FINISH_ stem.
	/// </summary>
	public static readonly TextKey RACE_FINISH_STILL_RUNNING = new TextKey ("RACE_FINISH_STILL_RUNNING");

	// ---------------------- VR TRIP SCENE GALLERY --------------------
	public static readonly TextKey POI_TITLE_FLY_TO = new TextKey ("POI_TITLE_FLY_TO");
	/// <summary>
	/// POI_TITLE_FLY_TO and POI_TITLE_FLY_WITH share the POI_TITLE_ prefix with the place keys
	/// below, although they sit in the gallery group.
	/// </summary>
	public static readonly TextKey POI_TITLE_FLY_WITH = new TextKey ("POI_TITLE_FLY_WITH");

	// ---------------------- VR TRIP POI OBJECTE ----------------------

	// mit GBT zu tun
	public static readonly TextKey POI_TITLE_ZUERICH = new TextKey ("POI_TITLE_ZUERICH");
	/// <summary>
	/// The long run of place keys here is titles only. None of them has a POI_TEXT_ partner, unlike
	/// the paired groups further down.
	/// </summary>
	public static readonly TextKey POI_TITLE_ST_GALLEN = new TextKey ("POI_TITLE_ST_GALLEN");
	public static readonly TextKey POI_TITLE_BERN = new TextKey ("POI_TITLE_BERN");
	public static readonly TextKey POI_TITLE_LUZERN = new TextKey ("POI_TITLE_LUZERN");
	public static readonly TextKey POI_TITLE_GENF = new TextKey ("POI_TITLE_GENF");
	public static readonly TextKey POI_TITLE_CHUR = new TextKey ("POI_TITLE_CHUR");
	public static readonly TextKey POI_TITLE_BELLINZONA = new TextKey ("POI_TITLE_BELLINZONA");
	public static readonly TextKey POI_TITLE_LOCARNO = new TextKey ("POI_TITLE_LOCARNO");
	public static readonly TextKey POI_TITLE_LUGANO = new TextKey ("POI_TITLE_LUGANO");
	public static readonly TextKey POI_TITLE_MILANO = new TextKey ("POI_TITLE_MILANO");
	/// <summary>
	/// POI_TITLE_ERSTFELD here is a different key from POI_TITLE_RACE_ERSTFELD in the race group,
	/// and both exist side by side.
	/// </summary>
	public static readonly TextKey POI_TITLE_ERSTFELD = new TextKey ("POI_TITLE_ERSTFELD");
	public static readonly TextKey POI_TITLE_AMSTEG = new TextKey ("POI_TITLE_AMSTEG");
	public static readonly TextKey POI_TITLE_WASSEN = new TextKey ("POI_TITLE_WASSEN");
	public static readonly TextKey POI_TITLE_SEDRUN = new TextKey ("POI_TITLE_SEDRUN");
	public static readonly TextKey POI_TITLE_GOESCHENEN = new TextKey ("POI_TITLE_GOESCHENEN");
	public static readonly TextKey POI_TITLE_ANDERMATT = new TextKey ("POI_TITLE_ANDERMATT");
	public static readonly TextKey POI_TITLE_AIROLO = new TextKey ("POI_TITLE_AIROLO");
	public static readonly TextKey POI_TITLE_FAIDO = new TextKey ("POI_TITLE_FAIDO");
	public static readonly TextKey POI_TITLE_BODIO = new TextKey ("POI_TITLE_BODIO");
	/// <summary>
	/// POI_TITLE_BIASCA likewise differs from POI_TITLE_RACE_BIASCA, with two fields and two
	/// strings.
	/// </summary>
	public static readonly TextKey POI_TITLE_BIASCA = new TextKey ("POI_TITLE_BIASCA");
	public static readonly TextKey POI_TITLE_BEDRETTO = new TextKey ("POI_TITLE_BEDRETTO");
	public static readonly TextKey POI_TITLE_GIORNICO = new TextKey ("POI_TITLE_GIORNICO");
	public static readonly TextKey POI_TITLE_MAGGIA = new TextKey ("POI_TITLE_MAGGIA");
	public static readonly TextKey POI_TITLE_ALTDORF = new TextKey ("POI_TITLE_ALTDORF");
	public static readonly TextKey POI_TITLE_ENGELBERG = new TextKey ("POI_TITLE_ENGELBERG");
	public static readonly TextKey POI_TITLE_KROENTEN = new TextKey ("POI_TITLE_KROENTEN");
	public static readonly TextKey POI_TITLE_OBERALPSTOCK = new TextKey ("POI_TITLE_OBERALPSTOCK");
	public static readonly TextKey POI_TITLE_CHRUEZLISTOCK = new TextKey ("POI_TITLE_CHRUEZLISTOCK");
	public static readonly TextKey POI_TITLE_PIZ_GIUV = new TextKey ("POI_TITLE_PIZ_GIUV");
	public static readonly TextKey POI_TITLE_SUSTENHORN = new TextKey ("POI_TITLE_SUSTENHORN");
	public static readonly TextKey POI_TITLE_EGGSTOCK = new TextKey ("POI_TITLE_EGGSTOCK");
	public static readonly TextKey POI_TITLE_GALENSTOCK = new TextKey ("POI_TITLE_GALENSTOCK");
	public static readonly TextKey POI_TITLE_GEMSSTOCK = new TextKey ("POI_TITLE_GEMSSTOCK");
	public static readonly TextKey POI_TITLE_PIZ_BADUS = new TextKey ("POI_TITLE_PIZ_BADUS");
	public static readonly TextKey POI_TITLE_SCHWARZBERG = new TextKey ("POI_TITLE_SCHWARZBERG");
	public static readonly TextKey POI_TITLE_PIZ_GANNARETSCH = new TextKey ("POI_TITLE_PIZ_GANNARETSCH");
	public static readonly TextKey POI_TITLE_PIZ_BLAS = new TextKey ("POI_TITLE_PIZ_BLAS");
	public static readonly TextKey POI_TITLE_SCOPI = new TextKey ("POI_TITLE_SCOPI");
	public static readonly TextKey POI_TITLE_PIZ_MEDEL = new TextKey ("POI_TITLE_PIZ_MEDEL");
	public static readonly TextKey POI_TITLE_DAMMASTOCK = new TextKey ("POI_TITLE_DAMMASTOCK");
	public static readonly TextKey POI_TITLE_URI_ROTSTOCK = new TextKey ("POI_TITLE_URI_ROTSTOCK");
	public static readonly TextKey POI_TITLE_TOEDI = new TextKey ("POI_TITLE_TOEDI");
	public static readonly TextKey POI_TITLE_BLINNENHORN = new TextKey ("POI_TITLE_BLINNENHORN");
	public static readonly TextKey POI_TITLE_BASODINO = new TextKey ("POI_TITLE_BASODINO");
	public static readonly TextKey POI_TITLE_PIZZO_CAMPO_TENCIA = new TextKey ("POI_TITLE_PIZZO_CAMPO_TENCIA");
	public static readonly TextKey POI_TITLE_RHEINWALDHORN = new TextKey ("POI_TITLE_RHEINWALDHORN");
	public static readonly TextKey POI_TITLE_FINSTERAARHORN = new TextKey ("POI_TITLE_FINSTERAARHORN");
	public static readonly TextKey POI_TITLE_TITLIS = new TextKey ("POI_TITLE_TITLIS");
	public static readonly TextKey POI_TITLE_MONTE_CENERI = new TextKey ("POI_TITLE_MONTE_CENERI");
	public static readonly TextKey POI_TITLE_PIZ_PLATTA = new TextKey ("POI_TITLE_PIZ_PLATTA");
	public static readonly TextKey POI_TITLE_PIZ_BERNINA = new TextKey ("POI_TITLE_PIZ_BERNINA");
	public static readonly TextKey POI_TITLE_ALPERSCHAELLIHORN = new TextKey ("POI_TITLE_ALPERSCHAELLIHORN");
	public static readonly TextKey POI_TITLE_SAENTIS = new TextKey ("POI_TITLE_SAENTIS");
	public static readonly TextKey POI_TITLE_VIERWALDSTAETTERSEE = new TextKey ("POI_TITLE_VIERWALDSTAETTERSEE");
	public static readonly TextKey POI_TITLE_ZUGERSEE = new TextKey ("POI_TITLE_ZUGERSEE");
	public static readonly TextKey POI_TITLE_ZUERICHSEE = new TextKey ("POI_TITLE_ZUERICHSEE");
	public static readonly TextKey POI_TITLE_WALENSEE = new TextKey ("POI_TITLE_WALENSEE");
	public static readonly TextKey POI_TITLE_THUNERSEE = new TextKey ("POI_TITLE_THUNERSEE");
	public static readonly TextKey POI_TITLE_LAC_LEMAN = new TextKey ("POI_TITLE_LAC_LEMAN");
	public static readonly TextKey POI_TITLE_LAGO_MAGGIORE = new TextKey ("POI_TITLE_LAGO_MAGGIORE");
	public static readonly TextKey POI_TITLE_LAGO_DI_LUGANO = new TextKey ("POI_TITLE_LAGO_DI_LUGANO");
	public static readonly TextKey POI_TITLE_GOESCHENERALPSEE = new TextKey ("POI_TITLE_GOESCHENERALPSEE");
	public static readonly TextKey POI_TITLE_OBERALPSEE = new TextKey ("POI_TITLE_OBERALPSEE");
	public static readonly TextKey POI_TITLE_LAGO_DA_CURNERA = new TextKey ("POI_TITLE_LAGO_DA_CURNERA");
	public static readonly TextKey POI_TITLE_LAGO_DA_NALPS = new TextKey ("POI_TITLE_LAGO_DA_NALPS");
	public static readonly TextKey POI_TITLE_LAGO_DI_SONTGA_MARIA = new TextKey ("POI_TITLE_LAGO_DI_SONTGA_MARIA");
	public static readonly TextKey POI_TITLE_KLAUSEN = new TextKey ("POI_TITLE_KLAUSEN");
	public static readonly TextKey POI_TITLE_LUKMANIER = new TextKey ("POI_TITLE_LUKMANIER");
	public static readonly TextKey POI_TITLE_FURKA = new TextKey ("POI_TITLE_FURKA");
	public static readonly TextKey POI_TITLE_OBERALP = new TextKey ("POI_TITLE_OBERALP");
	public static readonly TextKey POI_TITLE_SAN_BERNARDINO = new TextKey ("POI_TITLE_SAN_BERNARDINO");
	public static readonly TextKey POI_TITLE_SUSTEN = new TextKey ("POI_TITLE_SUSTEN");
	public static readonly TextKey POI_TITLE_SPLUEGENPASS = new TextKey ("POI_TITLE_SPLUEGENPASS");
	public static readonly TextKey POI_TITLE_NUFENEN = new TextKey ("POI_TITLE_NUFENEN");

	/// <summary>
	/// NORDPORTAL and SUEDPORTAL each have a _RACE variant, while WAYPOINT_1 and WAYPOINT_2 have
	/// none.
	/// </summary>
	public static readonly TextKey POI_TITLE_GBT_NORDPORTAL = new TextKey ("POI_TITLE_GBT_NORDPORTAL");
	public static readonly TextKey POI_TITLE_GBT_NORDPORTAL_RACE = new TextKey ("POI_TITLE_GBT_NORDPORTAL_RACE");
	public static readonly TextKey POI_TITLE_GBT_WAYPOINT_1 = new TextKey ("POI_TITLE_GBT_WAYPOINT_1");
	public static readonly TextKey POI_TITLE_GBT_WAYPOINT_2 = new TextKey ("POI_TITLE_GBT_WAYPOINT_2");
	public static readonly TextKey POI_TITLE_GBT_SUEDPORTAL = new TextKey ("POI_TITLE_GBT_SUEDPORTAL");
	public static readonly TextKey POI_TITLE_GBT_SUEDPORTAL_RACE = new TextKey ("POI_TITLE_GBT_SUEDPORTAL_RACE");

	// nicht mit GBT zu tun, aber noch auf Route
	public static readonly TextKey POI_TITLE_CENERI_NORDPORTAL = new TextKey ("POI_TITLE_CENERI_NORDPORTAL");
	/// <summary>
	/// Three portal pairs sit under CENERI, GBST and STRASSE, each with NORDPORTAL and SUEDPORTAL
	/// endings, and all are titles only.
	/// </summary>
	public static readonly TextKey POI_TITLE_CENERI_SUEDPORTAL = new TextKey ("POI_TITLE_CENERI_SUEDPORTAL");
	public static readonly TextKey POI_TITLE_GBST_NORDPORTAL = new TextKey ("POI_TITLE_GBST_NORDPORTAL");
	public static readonly TextKey POI_TITLE_GBST_SUEDPORTAL = new TextKey ("POI_TITLE_GBST_SUEDPORTAL");
	public static readonly TextKey POI_TITLE_STRASSE_NORDPORTAL = new TextKey ("POI_TITLE_STRASSE_NORDPORTAL");
	public static readonly TextKey POI_TITLE_STRASSE_SUEDPORTAL = new TextKey ("POI_TITLE_STRASSE_SUEDPORTAL");

	// EDUTAINMENT POINTS
	public static readonly TextKey POI_TITLE_SASSO_SAN_BRARARIX = new TextKey ("POI_TITLE_SASSO_SAN_BRARARIX");
	/// <summary>
	/// From here on most places come as a POI_TITLE_ and POI_TEXT_ pair with the same suffix, title
	/// first. A pair stays matched only while both suffixes are spelled identically.
	/// </summary>
	public static readonly TextKey POI_TEXT_SASSO_SAN_BRARARIX = new TextKey ("POI_TEXT_SASSO_SAN_BRARARIX");

	public static readonly TextKey POI_TITLE_TEUFELSBRUECKE = new TextKey ("POI_TITLE_TEUFELSBRUECKE");
	public static readonly TextKey POI_TEXT_TEUFELSBRUECKE = new TextKey ("POI_TEXT_TEUFELSBRUECKE");

	public static readonly TextKey POI_TITLE_RITOMSEE = new TextKey ("POI_TITLE_RITOMSEE");
	public static readonly TextKey POI_TEXT_RITOMSEE = new TextKey ("POI_TEXT_RITOMSEE");

	public static readonly TextKey POI_TITLE_ARNISEE = new TextKey ("POI_TITLE_ARNISEE");
	public static readonly TextKey POI_TEXT_ARNISEE = new TextKey ("POI_TEXT_ARNISEE");

	public static readonly TextKey POI_TITLE_TOMASEE = new TextKey ("POI_TITLE_TOMASEE");
	public static readonly TextKey POI_TEXT_TOMASEE = new TextKey ("POI_TEXT_TOMASEE");

	public static readonly TextKey POI_TITLE_RHEINSCHLUCHT = new TextKey ("POI_TITLE_RHEINSCHLUCHT");
	public static readonly TextKey POI_TEXT_RHEINSCHLUCHT = new TextKey ("POI_TEXT_RHEINSCHLUCHT");

	// AUTOPORELLO

	public static readonly TextKey POI_TITLE_TREMORGIO = new TextKey ("POI_TITLE_TREMORGIO");
	/// <summary>
	/// The next banner's pairs follow the same title-then-text pattern, one pair per place suffix.
	/// </summary>
	public static readonly TextKey POI_TEXT_TREMORGIO = new TextKey ("POI_TEXT_TREMORGIO");

	public static readonly TextKey POI_TITLE_PIUMOGNA = new TextKey ("POI_TITLE_PIUMOGNA");
	public static readonly TextKey POI_TEXT_PIUMOGNA = new TextKey ("POI_TEXT_PIUMOGNA");

	public static readonly TextKey POI_TITLE_VALS = new TextKey ("POI_TITLE_VALS");
	public static readonly TextKey POI_TEXT_VALS = new TextKey ("POI_TEXT_VALS");

	public static readonly TextKey POI_TITLE_DISENTIS = new TextKey ("POI_TITLE_DISENTIS");
	public static readonly TextKey POI_TEXT_DISENTIS = new TextKey ("POI_TEXT_DISENTIS");

	public static readonly TextKey POI_TITLE_ILANZ = new TextKey ("POI_TITLE_ILANZ");
	public static readonly TextKey POI_TEXT_ILANZ = new TextKey ("POI_TEXT_ILANZ");

	public static readonly TextKey POI_TITLE_WALTENSBURG = new TextKey ("POI_TITLE_WALTENSBURG");
	public static readonly TextKey POI_TEXT_WALTENSBURG = new TextKey ("POI_TEXT_WALTENSBURG");

	public static readonly TextKey POI_TITLE_PESCIUM = new TextKey ("POI_TITLE_PESCIUM");
	public static readonly TextKey POI_TEXT_PESCIUM = new TextKey ("POI_TEXT_PESCIUM");

	public static readonly TextKey POI_TITLE_REALP = new TextKey ("POI_TITLE_REALP");
	public static readonly TextKey POI_TEXT_REALP = new TextKey ("POI_TEXT_REALP");

	public static readonly TextKey POI_TITLE_OBERWALD = new TextKey ("POI_TITLE_OBERWALD");
	public static readonly TextKey POI_TEXT_OBERWALD = new TextKey ("POI_TEXT_OBERWALD");

	public static readonly TextKey POI_TITLE_ST_MORITZ = new TextKey ("POI_TITLE_ST_MORITZ");
	public static readonly TextKey POI_TEXT_ST_MORITZ = new TextKey ("POI_TEXT_ST_MORITZ");

	public static readonly TextKey POI_TITLE_ZERMATT = new TextKey ("POI_TITLE_ZERMATT");
	public static readonly TextKey POI_TEXT_ZERMATT = new TextKey ("POI_TEXT_ZERMATT");

	public static readonly TextKey POI_TITLE_BINNTAL = new TextKey ("POI_TITLE_BINNTAL");
	public static readonly TextKey POI_TEXT_BINNTAL = new TextKey ("POI_TEXT_BINNTAL");

	public static readonly TextKey POI_TITLE_CENTOVALLI = new TextKey ("POI_TITLE_CENTOVALLI");
	public static readonly TextKey POI_TEXT_CENTOVALLI = new TextKey ("POI_TEXT_CENTOVALLI");

	public static readonly TextKey POI_TITLE_MOGNA = new TextKey ("POI_TITLE_MOGNA");
	public static readonly TextKey POI_TEXT_MOGNA = new TextKey ("POI_TEXT_MOGNA");

	/// <summary>
	/// The GBT_ZA_ series covers three places, AMSTEG, SEDRUN and FAIDO. The GBT_STAGE_ series
	/// below covers five, from ERSTFELD to BODIO, and the two series are separate keys even where a
	/// place repeats.
	/// </summary>
	public static readonly TextKey POI_TITLE_GBT_ZA_AMSTEG = new TextKey ("POI_TITLE_GBT_ZA_AMSTEG");
	public static readonly TextKey POI_TEXT_GBT_ZA_AMSTEG = new TextKey ("POI_TEXT_GBT_ZA_AMSTEG");

	public static readonly TextKey POI_TITLE_GBT_ZA_SEDRUN = new TextKey ("POI_TITLE_GBT_ZA_SEDRUN");
	public static readonly TextKey POI_TEXT_GBT_ZA_SEDRUN = new TextKey ("POI_TEXT_GBT_ZA_SEDRUN");

	public static readonly TextKey POI_TITLE_GBT_ZA_FAIDO = new TextKey ("POI_TITLE_GBT_ZA_FAIDO");
	public static readonly TextKey POI_TEXT_GBT_ZA_FAIDO = new TextKey ("POI_TEXT_GBT_ZA_FAIDO");

	/// <summary>
	/// POI_TITLE_TBM_GRIPPER and POI_TEXT_TBM_GRIPPER follow the same title/text pattern as the
	/// places around them.
	/// </summary>
	public static readonly TextKey POI_TITLE_TBM_GRIPPER = new TextKey ("POI_TITLE_TBM_GRIPPER");
	public static readonly TextKey POI_TEXT_TBM_GRIPPER = new TextKey ("POI_TEXT_TBM_GRIPPER");

	public static readonly TextKey POI_TITLE_GBT_STAGE_ERSTFELD = new TextKey ("POI_TITLE_GBT_STAGE_ERSTFELD");
	public static readonly TextKey POI_TEXT_GBT_STAGE_ERSTFELD = new TextKey ("POI_TEXT_GBT_STAGE_ERSTFELD");

	public static readonly TextKey POI_TITLE_GBT_STAGE_AMSTEG = new TextKey ("POI_TITLE_GBT_STAGE_AMSTEG");
	public static readonly TextKey POI_TEXT_GBT_STAGE_AMSTEG = new TextKey ("POI_TEXT_GBT_STAGE_AMSTEG");

	public static readonly TextKey POI_TITLE_GBT_STAGE_SEDRUN = new TextKey ("POI_TITLE_GBT_STAGE_SEDRUN");
	public static readonly TextKey POI_TEXT_GBT_STAGE_SEDRUN = new TextKey ("POI_TEXT_GBT_STAGE_SEDRUN");

	public static readonly TextKey POI_TITLE_GBT_STAGE_FAIDO = new TextKey ("POI_TITLE_GBT_STAGE_FAIDO");
	public static readonly TextKey POI_TEXT_GBT_STAGE_FAIDO = new TextKey ("POI_TEXT_GBT_STAGE_FAIDO");

	public static readonly TextKey POI_TITLE_GBT_STAGE_BODIO = new TextKey ("POI_TITLE_GBT_STAGE_BODIO");
	public static readonly TextKey POI_TEXT_GBT_STAGE_BODIO = new TextKey ("POI_TEXT_GBT_STAGE_BODIO");

	/// <summary>
	/// FACTS, TEMP, TECH and the other GBT topic keys through DEEP keep the title/text pairing with
	/// matching suffixes.
	/// </summary>
	public static readonly TextKey POI_TITLE_GBT_FACTS = new TextKey ("POI_TITLE_GBT_FACTS");
	public static readonly TextKey POI_TEXT_GBT_FACTS = new TextKey ("POI_TEXT_GBT_FACTS");

	public static readonly TextKey POI_TITLE_GBT_TEMP = new TextKey ("POI_TITLE_GBT_TEMP");
	public static readonly TextKey POI_TEXT_GBT_TEMP = new TextKey ("POI_TEXT_GBT_TEMP");

	public static readonly TextKey POI_TITLE_GBT_TECH = new TextKey ("POI_TITLE_GBT_TECH");
	public static readonly TextKey POI_TEXT_GBT_TECH = new TextKey ("POI_TEXT_GBT_TECH");

	public static readonly TextKey POI_TITLE_GBT_PORTAALPINA = new TextKey ("POI_TITLE_GBT_PORTAALPINA");
	public static readonly TextKey POI_TEXT_GBT_PORTAALPINA = new TextKey ("POI_TEXT_GBT_PORTAALPINA");
	
	public static readonly TextKey POI_TITLE_GBT_PATRON = new TextKey ("POI_TITLE_GBT_PATRON");
	public static readonly TextKey POI_TEXT_GBT_PATRON = new TextKey ("POI_TEXT_GBT_PATRON");
	
	public static readonly TextKey POI_TITLE_GBT_GEOLOGY = new TextKey ("POI_TITLE_GBT_GEOLOGY");
	public static readonly TextKey POI_TEXT_GBT_GEOLOGY = new TextKey ("POI_TEXT_GBT_GEOLOGY");
	
	public static readonly TextKey POI_TITLE_GBT_VERTEX = new TextKey ("POI_TITLE_GBT_VERTEX");
	public static readonly TextKey POI_TEXT_GBT_VERTEX = new TextKey ("POI_TEXT_GBT_VERTEX");
	
	public static readonly TextKey POI_TITLE_GBT_DEEP = new TextKey ("POI_TITLE_GBT_DEEP");
	public static readonly TextKey POI_TEXT_GBT_DEEP = new TextKey ("POI_TEXT_GBT_DEEP");

	// special POI

	public static readonly TextKey POI_TITLE_EE_DEVIL = new TextKey ("POI_TITLE_EE_DEVIL");
	/// <summary>
	/// The two EE entries, DEVIL and MOON, are ordinary title/text pairs declared like every other
	/// POI key.
	/// </summary>
	public static readonly TextKey POI_TEXT_EE_DEVIL = new TextKey ("POI_TEXT_EE_DEVIL");
	
	public static readonly TextKey POI_TITLE_EE_MOON = new TextKey ("POI_TITLE_EE_MOON");
	public static readonly TextKey POI_TEXT_EE_MOON = new TextKey ("POI_TEXT_EE_MOON");

	// OTHER POI

	public static readonly TextKey POI_TITLE_MONTE_ZUCCHERO = new TextKey ("POI_TITLE_MONTE_ZUCCHERO");

	/// <summary>
	/// The keys under OTHER POI are titles only, with no POI_TEXT_ partner.
	/// </summary>
	public static readonly TextKey POI_TITLE_HINTER_TIERBERG = new TextKey ("POI_TITLE_HINTER_TIERBERG");

	public static readonly TextKey POI_TITLE_JUNGFRAU = new TextKey ("POI_TITLE_JUNGFRAU");

	/// <summary>
	/// Several names below contain unusual underscores, such as a trailing one or a run of three.
	/// Each string copies its field name, so those underscores are part of the key and must be kept
	/// exactly.
	/// </summary>
	public static readonly TextKey POI_TITLE_DUFOURSPITZE = new TextKey ("POI_TITLE_DUFOURSPITZE");
	public static readonly TextKey POI_TITLE_AROSER_ROTHORN = new TextKey ("POI_TITLE_AROSER_ROTHORN");
	public static readonly TextKey POI_TITLE_PONCIONE_ROSSO = new TextKey ("POI_TITLE_PONCIONE_ROSSO");
	public static readonly TextKey POI_TITLE_CAMOGHE = new TextKey ("POI_TITLE_CAMOGHE");
	public static readonly TextKey POI_TITLE_PIZZO_MOLARE = new TextKey ("POI_TITLE_PIZZO_MOLARE");
	public static readonly TextKey POI_TITLE_SCHAERHORN = new TextKey ("POI_TITLE_SCHAERHORN");
	public static readonly TextKey POI_TITLE_RIGI = new TextKey ("POI_TITLE_RIGI");
	public static readonly TextKey POI_TITLE_PIZ_ALV = new TextKey ("POI_TITLE_PIZ_ALV");
	public static readonly TextKey POI_TITLE_PIZ_AULT = new TextKey ("POI_TITLE_PIZ_AULT");
	public static readonly TextKey POI_TITLE_BARETA = new TextKey ("POI_TITLE_BARETA");
	public static readonly TextKey POI_TITLE_CIMA_DELLA_BIANCA = new TextKey ("POI_TITLE_CIMA_DELLA_BIANCA");
	public static readonly TextKey POI_TITLE_BRISTEN = new TextKey ("POI_TITLE_BRISTEN");
	public static readonly TextKey POI_TITLE_PIZ_LA_BUORA = new TextKey ("POI_TITLE_PIZ_LA_BUORA");
	public static readonly TextKey POI_TITLE_PIZZO_DI_CADR_IGH = new TextKey ("POI_TITLE_PIZZO_DI_CADR_IGH");
	public static readonly TextKey POI_TITLE_CALMUT = new TextKey ("POI_TITLE_CALMUT");
	/// <summary>
	/// POI_TITLE_CAMOGH_ and POI_TITLE_CAMOGHE above differ only in their last character and are
	/// two separate keys.
	/// </summary>
	public static readonly TextKey POI_TITLE_CAMOGH_ = new TextKey ("POI_TITLE_CAMOGH_");
	public static readonly TextKey POI_TITLE_PIZZO_DI_CAMPELLO = new TextKey ("POI_TITLE_PIZZO_DI_CAMPELLO");
	public static readonly TextKey POI_TITLE_PIZZO_CANARISCIO = new TextKey ("POI_TITLE_PIZZO_CANARISCIO");
	public static readonly TextKey POI_TITLE_PIZ_CASCHLEGLIA = new TextKey ("POI_TITLE_PIZ_CASCHLEGLIA");
	public static readonly TextKey POI_TITLE_PIZ_CAVARDIRAS = new TextKey ("POI_TITLE_PIZ_CAVARDIRAS");
	public static readonly TextKey POI_TITLE_PIZ_CAVRADI = new TextKey ("POI_TITLE_PIZ_CAVRADI");
	public static readonly TextKey POI_TITLE_PIZZO_CENTRALE = new TextKey ("POI_TITLE_PIZZO_CENTRALE");
	public static readonly TextKey POI_TITLE_CHASTELHORN = new TextKey ("POI_TITLE_CHASTELHORN");
	public static readonly TextKey POI_TITLE_PIZZO_COLOMBE = new TextKey ("POI_TITLE_PIZZO_COLOMBE");
	public static readonly TextKey POI_TITLE_PIZ_CORANDONI = new TextKey ("POI_TITLE_PIZ_CORANDONI");
	public static readonly TextKey POI_TITLE_PIZZO_COR_I = new TextKey ("POI_TITLE_PIZZO_COR_I");
	public static readonly TextKey POI_TITLE_PIZ_CRISTALLINA = new TextKey ("POI_TITLE_PIZ_CRISTALLINA");
	public static readonly TextKey POI_TITLE_PIZZO_D_ERA = new TextKey ("POI_TITLE_PIZZO_D_ERA");
	public static readonly TextKey POI_TITLE_FEDENSTOCK = new TextKey ("POI_TITLE_FEDENSTOCK");
	public static readonly TextKey POI_TITLE_FIBBIA = new TextKey ("POI_TITLE_FIBBIA");
	/// <summary>
	/// The run of three underscores in this name appears unchanged in its string, so the key has
	/// three underscores there too.
	/// </summary>
	public static readonly TextKey POI_TITLE_FLECKISTOCK___ROT_STOCK = new TextKey ("POI_TITLE_FLECKISTOCK___ROT_STOCK");
	public static readonly TextKey POI_TITLE_FORCA = new TextKey ("POI_TITLE_FORCA");
	public static readonly TextKey POI_TITLE_PIZ_FUORCLA = new TextKey ("POI_TITLE_PIZ_FUORCLA");
	public static readonly TextKey POI_TITLE_FOEISC = new TextKey ("POI_TITLE_FOEISC");
	public static readonly TextKey POI_TITLE_PIZ_GARVIEL = new TextKey ("POI_TITLE_PIZ_GARVIEL");
	public static readonly TextKey POI_TITLE_PIZ_GIERM = new TextKey ("POI_TITLE_PIZ_GIERM");
	public static readonly TextKey POI_TITLE_CIMA_DI_GORDA = new TextKey ("POI_TITLE_CIMA_DI_GORDA");
	public static readonly TextKey POI_TITLE_GURSCHENSTOCK = new TextKey ("POI_TITLE_GURSCHENSTOCK");
	public static readonly TextKey POI_TITLE_HOHBERG = new TextKey ("POI_TITLE_HOHBERG");
	public static readonly TextKey POI_TITLE_PIZZO_LUCENDRO = new TextKey ("POI_TITLE_PIZZO_LUCENDRO");
	public static readonly TextKey POI_TITLE_PIZ_LUMPEGNA = new TextKey ("POI_TITLE_PIZ_LUMPEGNA");
	public static readonly TextKey POI_TITLE_PIZ_M_LER = new TextKey ("POI_TITLE_PIZ_M_LER");
	public static readonly TextKey POI_TITLE_PIZZO_MARUMO = new TextKey ("POI_TITLE_PIZZO_MARUMO");
	public static readonly TextKey POI_TITLE_MEIGGELENSTOCK = new TextKey ("POI_TITLE_MEIGGELENSTOCK");
	public static readonly TextKey POI_TITLE_PIZZO_DI_MEZZODI = new TextKey ("POI_TITLE_PIZZO_DI_MEZZODI");
	public static readonly TextKey POI_TITLE_PIZ_MIEZ = new TextKey ("POI_TITLE_PIZ_MIEZ");
	public static readonly TextKey POI_TITLE_MITTAGSTOCK = new TextKey ("POI_TITLE_MITTAGSTOCK");
	public static readonly TextKey POI_TITLE_PIZ_MURAUN = new TextKey ("POI_TITLE_PIZ_MURAUN");
	public static readonly TextKey POI_TITLE_PIZ_NAD_LS = new TextKey ("POI_TITLE_PIZ_NAD_LS");
	public static readonly TextKey POI_TITLE_PIZ_NAIR = new TextKey ("POI_TITLE_PIZ_NAIR");
	public static readonly TextKey POI_TITLE_TORRONE_DI_NAV = new TextKey ("POI_TITLE_TORRONE_DI_NAV");
	public static readonly TextKey POI_TITLE_PUNTA_NEGRA = new TextKey ("POI_TITLE_PUNTA_NEGRA");
	public static readonly TextKey POI_TITLE_PIZ_NURSCHALAS = new TextKey ("POI_TITLE_PIZ_NURSCHALAS");
	/// <summary>
	/// This name also has a run of three underscores, mirrored exactly in its key string.
	/// </summary>
	public static readonly TextKey POI_TITLE_PIZZO_D_ORSINO___WINTERHORN = new TextKey ("POI_TITLE_PIZZO_D_ORSINO___WINTERHORN");
	public static readonly TextKey POI_TITLE_PIZ_PARADIS = new TextKey ("POI_TITLE_PIZ_PARADIS");
	public static readonly TextKey POI_TITLE_PAZOLASTOCK = new TextKey ("POI_TITLE_PAZOLASTOCK");
	public static readonly TextKey POI_TITLE_PIZ_PAZZOLA = new TextKey ("POI_TITLE_PIZ_PAZZOLA");
	public static readonly TextKey POI_TITLE_PECIANETT = new TextKey ("POI_TITLE_PECIANETT");
	public static readonly TextKey POI_TITLE_PIZZO_PIANCA = new TextKey ("POI_TITLE_PIZZO_PIANCA");
	public static readonly TextKey POI_TITLE_CIMA_DI_PINADEE = new TextKey ("POI_TITLE_CIMA_DI_PINADEE");
	public static readonly TextKey POI_TITLE_PIZZO_PRED_LP = new TextKey ("POI_TITLE_PIZZO_PRED_LP");
	public static readonly TextKey POI_TITLE_PONCIONE_PRO_DO_ROD_C = new TextKey ("POI_TITLE_PONCIONE_PRO_DO_ROD_C");
	public static readonly TextKey POI_TITLE_PIZ_RAVETSCH = new TextKey ("POI_TITLE_PIZ_RAVETSCH");
	public static readonly TextKey POI_TITLE_RIENZENSTOCK = new TextKey ("POI_TITLE_RIENZENSTOCK");
	public static readonly TextKey POI_TITLE_PIZ_RONDADURA = new TextKey ("POI_TITLE_PIZ_RONDADURA");
	public static readonly TextKey POI_TITLE_ROSSBODENSTOCK = new TextKey ("POI_TITLE_ROSSBODENSTOCK");
	public static readonly TextKey POI_TITLE_PIZZO_ROSSETTO = new TextKey ("POI_TITLE_PIZZO_ROSSETTO");
	public static readonly TextKey POI_TITLE_SALBITSCHIJEN = new TextKey ("POI_TITLE_SALBITSCHIJEN");
	public static readonly TextKey POI_TITLE_SCHAFSCHIJEN = new TextKey ("POI_TITLE_SCHAFSCHIJEN");
	public static readonly TextKey POI_TITLE_SCHENADUEI = new TextKey ("POI_TITLE_SCHENADUEI");
	public static readonly TextKey POI_TITLE_CIMA_SGIU = new TextKey ("POI_TITLE_CIMA_SGIU");
	public static readonly TextKey POI_TITLE_PIZZO_DEL_SOLE = new TextKey ("POI_TITLE_PIZZO_DEL_SOLE");
	public static readonly TextKey POI_TITLE_PIZZO_SORDA = new TextKey ("POI_TITLE_PIZZO_SORDA");
	public static readonly TextKey POI_TITLE_SOSTO = new TextKey ("POI_TITLE_SOSTO");
	public static readonly TextKey POI_TITLE_SPITZBERG = new TextKey ("POI_TITLE_SPITZBERG");
	public static readonly TextKey POI_TITLE_SPITZLI = new TextKey ("POI_TITLE_SPITZLI");
	public static readonly TextKey POI_TITLE_STUCKLISTOCK = new TextKey ("POI_TITLE_STUCKLISTOCK");
	public static readonly TextKey POI_TITLE_PIZZO_TANEDA = new TextKey ("POI_TITLE_PIZZO_TANEDA");
	public static readonly TextKey POI_TITLE_PIZ_UFFIERN = new TextKey ("POI_TITLE_PIZ_UFFIERN");
	public static readonly TextKey POI_TITLE_PIZZO_DELL_UOMO = new TextKey ("POI_TITLE_PIZZO_DELL_UOMO");
	public static readonly TextKey POI_TITLE_PONCIONE_DI_VESPERO = new TextKey ("POI_TITLE_PONCIONE_DI_VESPERO");
	public static readonly TextKey POI_TITLE_PIZ_VIAL = new TextKey ("POI_TITLE_PIZ_VIAL");
	public static readonly TextKey POI_TITLE_WITENALPSTOCK = new TextKey ("POI_TITLE_WITENALPSTOCK");
	public static readonly TextKey POI_TITLE_WITENSTOCK = new TextKey ("POI_TITLE_WITENSTOCK");
	public static readonly TextKey POI_TITLE_BRIENZER_ROTHORN = new TextKey ("POI_TITLE_BRIENZER_ROTHORN");
	public static readonly TextKey POI_TITLE_VRENELISGAERTLI = new TextKey ("POI_TITLE_VRENELISGAERTLI");
	public static readonly TextKey POI_TITLE_NIESEN = new TextKey ("POI_TITLE_NIESEN");
	public static readonly TextKey POI_TITLE_PIZ_TIMUN = new TextKey ("POI_TITLE_PIZ_TIMUN");
	public static readonly TextKey POI_TITLE_MADOM_GROESS = new TextKey ("POI_TITLE_MADOM_GROESS");
	public static readonly TextKey POI_TITLE_PILATUS = new TextKey ("POI_TITLE_PILATUS");
	public static readonly TextKey POI_TITLE_GROSS_SPANNORT = new TextKey ("POI_TITLE_GROSS_SPANNORT");
	public static readonly TextKey POI_TITLE_PIZZO_PAGLIA = new TextKey ("POI_TITLE_PIZZO_PAGLIA");
	public static readonly TextKey POI_TITLE_PIZ_TERRI = new TextKey ("POI_TITLE_PIZ_TERRI");
	public static readonly TextKey POI_TITLE_PIZ_SEGNAS = new TextKey ("POI_TITLE_PIZ_SEGNAS");
	public static readonly TextKey POI_TITLE_IL_MADONE = new TextKey ("POI_TITLE_IL_MADONE");
	public static readonly TextKey POI_TITLE_WETTERHORN = new TextKey ("POI_TITLE_WETTERHORN");
	/// <summary>
	/// POI_TITLE_PIZZO_VOGORNO is the last field in the class. A key added after it keeps the same
	/// one-line form, with a string identical to the field name.
	/// </summary>
	public static readonly TextKey POI_TITLE_PIZZO_VOGORNO = new TextKey ("POI_TITLE_PIZZO_VOGORNO");
}
