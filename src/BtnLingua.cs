/*
 * Lets a radio button pick the game language: each instance is tied to one language by its
 * GameObject name and, when selected, writes Global.language, which AlertMessages reads on its
 * next call, then moves the Options frame and refreshes LanguageButton texts under container.
 */
using UnityEngine;

public class BtnLingua : MonoBehaviour
{
	public GameObject container;
    private UIRadioBtn button;
	/// <summary>
	/// Hooks onChange whatever the name, then preselects the button whose name matches the current
	/// language, so the stored choice shows as selected.
	/// </summary>
	void Start()
	{
		button = this.gameObject.GetComponent<UIRadioBtn>();
		
		if (this.gameObject.name=="btnBR")
		{
			button.AddValueChangedDelegate(new EZValueChangedDelegate(onChange));
		}
		
		else if (this.gameObject.name=="btnEUA")
		{
			button.AddValueChangedDelegate(new EZValueChangedDelegate(onChange));
		}
		else if (this.gameObject.name=="btnEsp")
		{
			button.AddValueChangedDelegate(new EZValueChangedDelegate(onChange));
		}
		else
		{
			button.AddValueChangedDelegate(new EZValueChangedDelegate(onChange));
		}
		
		if (Global.language == "pt" && this.gameObject.name=="btnBR") 
		{
			button.Value = true;
		} 
		else if (Global.language == "eng" && this.gameObject.name=="btnEUA") 
		{
			button.Value = true;
		} 
		else if (Global.language == "esp" && this.gameObject.name=="btnEsp") 
		{
			button.Value = true;
		}
        else if (Global.language == "ale" && this.gameObject.name == "btnAle")
		{
            button.Value = true;
		}
	}

// EACH CHANGE IMPLEMENTATION
	void onChange(IUIObject obj)
	{
		// Acts only when this button is now the selected one.
		if (button.Value)
		{
			if (this.gameObject.name=="btnBR") 
			{
				Global.language = "pt";
			} 
			else if (this.gameObject.name=="btnEUA") 
			{
				Global.language = "eng";
			} 
			else if (this.gameObject.name=="btnEsp") 
			{
				Global.language = "esp";
			}
            else if (this.gameObject.name == "btnAle")
            {
                Global.language = "ale";
            }
			string strlanguage = Global.language;
			// Collapses to the two codes sent to the page: "ale" becomes "en", and any unmatched
			// value becomes "pt".
			if (Global.language == "eng" || Global.language == "esp" || Global.language == "ale")
			{
				strlanguage = "en";
			}
			else
			{
				strlanguage = "pt";
			}
			if (Global.platform == "facebook")
			{
				Application.ExternalCall("changeLang",strlanguage);
			}
			bool bupdatebuttonstext = true;
			
			Options opt  = container.GetComponentInChildren<Options>();
			if (opt)
			{
				opt.moveMolduraLanguage(gameObject.transform.localPosition.x);
			}
			
			Home home  = container.GetComponentInChildren<Home>();
			if (home)
			{
				// Until Home has initialised, LanguageButton texts are not refreshed; with no Home
				// found, the refresh goes ahead.
				if (!home.alreadyInit)
				{
					bupdatebuttonstext = false;
				}
			}	
	
			if (bupdatebuttonstext)
			{
				LanguageButton[] lbs = container.GetComponentsInChildren<LanguageButton>();
				foreach (LanguageButton lb in lbs) 
				{
					lb.CheckLanguage ();
				}
			}
		}
	}
}
