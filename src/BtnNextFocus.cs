/*
 * When its UIButton is tapped, plays the "BtnNext" sound and asks the Vuforia camera for a single
 * triggered autofocus. Start takes the AudioController from the scene object "AudioContainer" and
 * sets the button's hover sound.
 */
using UnityEngine;

public class BtnNextFocus : MonoBehaviour {
	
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
			Debug.Log("BtnNextFocus "+gameObject.name);
			
			audioController.playAudio("BtnNext");
			Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
		}
	}
}
