using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Localized texts from Resources/Languages.txt: a key, then one column per language index.
/// </summary>
public class DND_LanguageManager : MonoBehaviour {
	public static DND_LanguageManager instance;
	Dictionary<string, string> texts = new Dictionary<string, string> ();

	void Awake () {
		// The first one, on the persistent object, is kept.
		if (!instance) {
			instance = this;
			LoadTexts ();
		}
	}

	void LoadTexts () {
		int language = PlayerPrefs.GetInt (PPs.ppsCurrLanguage);
		texts.Clear ();
		foreach (string line in Resources.Load<TextAsset> ("Languages").text.Split ('\n')) {
			string[] columns = line.TrimEnd ('\r').Split ('\t');
			if (columns.Length > language + 1)
				texts [columns [0]] = columns [language + 1];
		}
	}

	public string GetLocalizationValue (string key) {
		string value;
		return texts.TryGetValue (key, out value) ? value : key;
	}

	public void OnClickLanguage (int index) {
		PlayerPrefs.SetInt (PPs.ppsCurrLanguage, index);
		PlayerPrefs.Save ();
		instance.LoadTexts ();
		SceneManager.LoadScene ("MainMenu");
	}
}
