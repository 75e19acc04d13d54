/*
 * Lets only PRESS events reach the button. CheckLanguage shows state 1 when Global.language is
 * "pt" and state 0 otherwise.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour {

	UIButton button;
	
	void Awake()
	{
		button = GetComponent<UIButton>();
		button.AddInputDelegate(OnInput);
	}
	
	void OnInput(ref POINTER_INFO prt)
	{
		if(prt.evt != POINTER_INFO.INPUT_EVENT.PRESS) 
		{
			prt.evt = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
		}
	}
	
	public void CheckLanguage()
	{
		if (Global.language == "pt")
		{
			button.SetState(1);
		} 
		else 
		{
			button.SetState(0);
		}
	}
}
