/*
 * Plays the "BtnFinish" sound through the scene's AudioController whenever this object's UIButton
 * or UIStateToggleBtn is tapped.
 */
using UnityEngine;

public class BtnFinish : MonoBehaviour {
	private UIButton button;
	private UIStateToggleBtn buttonState;
	private AudioController audioController;
	
	/// <summary>
	/// The AudioContainer object must exist when Start runs, because its component is read before
	/// either input delegate is registered.
	/// </summary>
	void Start () {
		GameObject audioContainer = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();
		
		if(gameObject.GetComponent <UIButton>() != null)
		{ 			
			button = (UIButton)gameObject.GetComponent(typeof(UIButton));
			button.AddInputDelegate(OnInput);
		}
		
		if(gameObject.GetComponent <UIStateToggleBtn>() != null)
		{ 			
			buttonState = (UIStateToggleBtn)gameObject.GetComponent(typeof(UIStateToggleBtn));
			buttonState.AddInputDelegate(OnInput);
		}
	}
	
	/// <summary>
	/// Only TAP events play the sound. If both components are present, each one has this handler
	/// registered.
	/// </summary>
	void OnInput(ref POINTER_INFO prt)
	{
		//OnMouseUp 
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			audioController.playAudio("BtnFinish");
		}
	}
}
