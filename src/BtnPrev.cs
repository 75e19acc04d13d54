/*
 * Plays the "BtnPrev" sound on each tap of the UIButton on this object. Unlike the other buttons,
 * Start gives it no hover sound.
 */
using UnityEngine;

public class BtnPrev : MonoBehaviour {
	
	UIButton button;
	AudioController audioController;
	
	void Start()
	{
		GameObject audioContainer = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();
		
		button = GetComponent<UIButton>();
		button.AddInputDelegate(OnInput);
	}

	void OnInput(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			audioController.playAudio("BtnPrev");
		}
	}
}
