/*
 * Keeps a SpriteText in the current Global.language. Each Update compares the language with the
 * last one applied, and on a switch to "pt", "eng" or "esp" it writes the matching string to the
 * SpriteText and the Text property.
 */
using UnityEngine;

public class LanguageText : MonoBehaviour {
	
	public string englishText;
	public string portugueseText;
	public string espanishText;
	SpriteText text;
	
	string _text;
	
	/// <summary>
	/// This value matches no language code, so the first Update with a known language applies the
	/// text.
	/// </summary>
	string currentLanguage = "default";
	
	void Start(){
		text = GetComponent<SpriteText>();
	}
	
	// Update is called once per frame
	void Update () {
		CheckLanguage();
	}
	
	void CheckLanguage()
	{
		if (Global.language == "pt" && currentLanguage != Global.language)
		{
			currentLanguage = Global.language;
			text.Text = portugueseText;
			_text = portugueseText;
		}
		
		if (Global.language == "eng" && currentLanguage != Global.language)
		{
			currentLanguage = Global.language;
			text.Text = englishText;
			_text = englishText;
		}

		if (Global.language == "esp" && currentLanguage != Global.language)
		{
			currentLanguage = Global.language;
			text.Text = espanishText;
			_text = espanishText;
		}
	}
	
	public string Text{
		get{return _text;}
	}
}
