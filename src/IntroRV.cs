/*
 * Intro page. A tap on continue brings in the logo panel and bounces the button away. Five seconds
 * later the logo is dismissed, and 1.5 seconds after that the "MenuRV" page is brought in.
 */
using UnityEngine;

public class IntroRV : UIPage {
	
	public UIPanelManager pagesManager;
	public UIButton btnContinuar;
	public UIPanel pLogo;
	private AudioController audioController;
	
	// Use this for initialization
	void Start () {
		GameObject audioContainer  = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();
		AddEvents();
	}
	
	public override void OnEnter()
	{
	}
	
	private void AddEvents(){
		btnContinuar.AddInputDelegate(OnContinuar);
	}
	
	private void OnContinuar(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			pLogo.BringIn();
			iTween.ScaleTo(btnContinuar.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f , "easetype", "easeOutElastic"));
			// Overlaps the first tween. After 0.1 s it shrinks the button to zero.
			iTween.ScaleTo(btnContinuar.gameObject, iTween.Hash("time", 0.5f, "delay", .1f, "x", 0f, "y", 0f , "easetype", "easeOutElastic"));
			// Invoke finds the method by its name string, so renaming foraLogo or mudaCena breaks
			// this timed chain.
			Invoke("foraLogo",5);
		}
	}
	
	private void foraLogo(){
		pLogo.Dismiss();
		Invoke("mudaCena",1.5f);
	}
	
	private void mudaCena(){
		pagesManager.BringIn("MenuRV");
	}
}
