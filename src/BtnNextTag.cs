/*
 * When its UIButton is tapped, plays the "BtnNext" sound and hands a fixed image address to
 * Application.OpenURL. Start takes the AudioController from "AudioContainer" and sets the hover
 * sound.
 */
using UnityEngine;

public class BtnNextTag : MonoBehaviour {
	public UIButton button;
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
	}
	
	void OnInput(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			audioController.playAudio("BtnNext");			
			
			Application.OpenURL("http://www.images.example/table.jpg");
		}
	}
}
