/*
 * Runs a secondary VR tutorial page with two buttons. Both bounce to 1.2 times their rest scale
 * and back, then act after 0.5 s. The first brings in "Lixo", and the second returns to "TutoVR".
 * Each handler captures its button's rest scale on the first tap and ignores taps until the button
 * is back at that scale.
 */
using UnityEngine;

public class TutoVRMore : UIPage {

	public UIPanelManager guiManager;
	
	public UIButton btnVoltar;
	public UIButton btnBack;
	
	/// <summary>
	/// Zero x marks a rest scale that has not been captured yet.
	/// </summary>
	Vector3 oldScaleVoltar = new Vector3(0f,0f,0f);
	Vector3 oldScaleBack = new Vector3(0f,0f,0f);
	
	void Start()
	{
		addEvents();
	}

	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnBack.AddInputDelegate(onBtnBack);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleVoltar.x == 0f)
			{
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleVoltar.x*1.2f, "y",oldScaleVoltar.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleVoltar.x, "y",oldScaleVoltar.y, "easetype","easeOutElastic"));
				Invoke("onBtnVoltarDelay",0.5f);
			}
		}
	}

	void onBtnVoltarDelay()
	{
		guiManager.BringIn("Lixo");	
	}

	void onBtnBack(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleBack.x == 0f)
			{
				oldScaleBack = prt.targetObj.gameObject.transform.localScale;
			}
			
			// Example: a rest scale of 1 means a second tap at 1.1, mid-bounce, is skipped.
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleBack.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleBack.x*1.2f, "y",oldScaleBack.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleBack.x, "y",oldScaleBack.y, "easetype","easeOutElastic"));
				Invoke("onBtnBackDelay",0.5f);
			}
		}
	}
	
	void onBtnBackDelay()
	{
		// The delay lets the bounce finish before the page is replaced.
		guiManager.BringIn("TutoVR");	
	}

	public override void OnEnter()
	{

	}
}
