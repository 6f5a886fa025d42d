using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of the used language, read from its file Resources/Languages/&lt;language&gt;.txt with one
/// KEY=text a line. The language chosen is saved; the first available one is the default.
/// </summary>
public class NeoLanguageManager
{
	private static Dictionary<string, string> mTexts;

	/// <summary>
	/// The saved language, or the first available one before any is chosen.
	/// </summary>
	public static string UsedLanguage {
		get { return PlayerPrefs.GetString("Language", TeamCentralControl.AvailableLanguages[0]); }
	}

	public static void Load(string language) {
		TextAsset file = Resources.Load("Languages/" + language) as TextAsset;
		if (file == null) return;
		mTexts = new Dictionary<string, string>();
		foreach (string line in file.text.Split('\n')) {
			int split = line.IndexOf('=');
			if (split > 0) mTexts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
		}
		PlayerPrefs.SetString("Language", language);
	}

	/// <summary>
	/// The text of the key, or the key itself when the language has none.
	/// </summary>
	public static string Get(string key) {
		if (mTexts == null) Load(UsedLanguage);
		string text;
		return mTexts != null && mTexts.TryGetValue(key, out text) ? text : key;
	}
}
