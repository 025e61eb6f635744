using System.Collections.Generic;
using UnityEngine;

/*! \file
 */


/*! \brief The key of a localized text, as declared in LanguageKeys.
  */
public class TextKey {

	/*! \brief The key in the language tables.
	  */
	public readonly string Key;

	/*! \brief Creates a text key.
	  * \param[in] key the key in the language tables
	  */
	public TextKey(string key) {
		Key = key;
	}

	/*! \brief A text key passes as its key where a string is expected.
	  */
	public static implicit operator string(TextKey k) {
		return k == null ? null : k.Key;
	}

	/*! \brief Makes a text key from a key built at run time.
	  */
	public static explicit operator TextKey(string s) {
		return new TextKey(s);
	}
}


/*! \brief Gives the text of a key in the current language.

	The texts are loaded once per language from the resource Languages/<language> (de.txt, en.txt):
	one KEY=value a line, lines starting with # and blank lines are ignored, \n in a value is a new line.
	A language without its own table uses the German one.
  */
public class BFLocalization {

	/*! \brief Change applied to a text.
	  */
	public enum TextTransform { None, ToUpper, ToLower }

	/*! \brief The languages of the app.
	  */
	public enum Language { de, en, fr, it }

	/*! \brief Log missing texts as warnings.
	  */
	public static bool verbose;

	private static Dictionary<Language, Dictionary<string, string>> tables = new Dictionary<Language, Dictionary<string, string>>();

	/*! \brief The language of the device; English if the app does not know it.
	  */
	public static Language CurrentLanguage() {
		switch (Application.systemLanguage) {
		case SystemLanguage.German: return Language.de;
		case SystemLanguage.French: return Language.fr;
		case SystemLanguage.Italian: return Language.it;
		default: return Language.en;
		}
	}

	/*! \brief The text of a key in the current language, or the key itself if there is none.
	  */
	public static string GetText(string key) {
		return GetText(key, TextTransform.None);
	}

	/*! \brief The text of a key in the current language, or the key itself if there is none.
	  * \param[in] key the key
	  * \param[in] t the change applied to the text
	  */
	public static string GetText(string key, TextTransform t) {
		Language lang = CurrentLanguage();
		string text;
		if (string.IsNullOrEmpty(key) || !Table(lang).TryGetValue(key, out text)) {
			if (verbose) {
				Debug.LogWarning("BFLocalization: no " + lang + " text for key '" + key + "'");
			}
			return key;
		}
		switch (t) {
		case TextTransform.ToUpper: return text.ToUpper();
		case TextTransform.ToLower: return text.ToLower();
		default: return text;
		}
	}

	/*! \brief The text of a key in the current language, or the key itself if there is none.
	  */
	public static string GetText(TextKey key) {
		return GetText(key, TextTransform.None);
	}

	/*! \brief The text of a key in the current language, or the key itself if there is none.
	  * \param[in] key the key
	  * \param[in] t the change applied to the text
	  */
	public static string GetText(TextKey key, TextTransform t) {
		return GetText((string)key, t);
	}

	/*! \brief The table of a language, loaded on first use; German if the language has none.
	  */
	private static Dictionary<string, string> Table(Language lang) {
		Dictionary<string, string> table;
		if (!tables.TryGetValue(lang, out table)) {
			TextAsset asset = Resources.Load<TextAsset>("Languages/" + lang);
			if (asset != null) {
				table = Parse(asset.text);
			} else {
				table = lang == Language.de ? new Dictionary<string, string>() : Table(Language.de);
			}
			tables[lang] = table;
		}
		return table;
	}

	/*! \brief Reads the KEY=value lines of a language table.
	  */
	private static Dictionary<string, string> Parse(string content) {
		Dictionary<string, string> table = new Dictionary<string, string>();
		foreach (string raw in content.Split('\n')) {
			string line = raw.TrimEnd('\r');
			int eq = line.IndexOf('=');
			if (line.TrimStart().StartsWith("#") || eq < 0) {
				continue;
			}
			table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
		}
		return table;
	}
}
