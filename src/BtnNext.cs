/*
 * Plays the "BtnNext" sound whenever the button on this object is tapped. Start finds the
 * AudioController on the scene object named "AudioContainer" and hooks the same OnInput handler
 * into each button kind present here.
 */
using UnityEngine;

public class BtnNext : MonoBehaviour {
	
	UIButton button;
	UIStateToggleBtn buttonState;
	UIRadioBtn radioState;
	AudioController audioController;
	
	void Start()
	{
		GameObject audioContainer = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();
		
		if (GetComponent<UIButton>()!=null)
		{
			button = gameObject.GetComponent<UIButton>();
			button.AddInputDelegate(OnInput);
			button.soundOnOver = audioController.BtnOver;
		}
		
		// Toggle and radio buttons get the tap sound but not the hover sound that a plain UIButton
		// gets.
		if (GetComponent<UIStateToggleBtn>()!=null)
		{
			buttonState = gameObject.GetComponent<UIStateToggleBtn>();
			buttonState.AddInputDelegate(OnInput);
		}
		
		if (GetComponent<UIRadioBtn>()!=null)
		{
			radioState = gameObject.GetComponent<UIRadioBtn>();
			radioState.AddInputDelegate(OnInput);
		}
		
	}
	
	void change()
	{
		
	}

	void OnInput(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			audioController.playAudio("BtnNext");
			
		}
		
	}
}
