/*
 * Runs a UI page with two buttons. Each tap plays an elastic bounce on the tapped button, then
 * half a second later has the panel manager bring in "Lixo". The back button first calls
 * changeVirtualTouch on testeAnimacao. Listeners are attached in Start, so both button fields must
 * be assigned by then.
 */
using UnityEngine;

public class TutoModos : UIPage {

	public UIPanelManager guiManager;
	
	public UIButton btnVoltar;
	public UIButton btnFechar;

	public TesteAnimacao testeAnimacao;
	
	public string destContent = string.Empty;
	
	/// <summary>
	/// Rest scale of each button, captured on its first tap; an x of zero means not captured yet.
	/// </summary>
	Vector3 oldScaleVoltar = new Vector3(0f,0f,0f);
	Vector3 oldScaleFechar = new Vector3(0f,0f,0f);
	
	void Start()
	{
		addEvents();
	}

	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnFechar.AddInputDelegate(onBtnFechar);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleVoltar.x == 0f)
			{
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			
			// A new bounce starts only when the button is back at its rest scale, so taps during a
			// running animation do nothing.
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
			{
				// Grows to 1.2 times the rest scale (rest 1 becomes 1.2), and the next tween
				// returns it to rest 0.1 s later.
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleVoltar.x*1.2f, "y",oldScaleVoltar.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleVoltar.x, "y",oldScaleVoltar.y, "easetype","easeOutElastic"));
				// The page switch waits 0.5 s, the same length as one tween.
				Invoke("onBtnVoltarDelay",0.5f);
			}
		}
	}

	void onBtnVoltarDelay()
	{
		testeAnimacao.changeVirtualTouch();
		guiManager.BringIn("Lixo");	
	}

	void onBtnFechar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{		
			if(oldScaleFechar.x == 0f)
			{
				oldScaleFechar = prt.targetObj.gameObject.transform.localScale;		
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleFechar.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleFechar.x*1.2f, "y",oldScaleFechar.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleFechar.x, "y",oldScaleFechar.y, "easetype","easeOutElastic"));
				Invoke("onBtnFecharDelay",0.5f);
			}
		}
	}
	
	void onBtnFecharDelay()
	{
		guiManager.BringIn("Lixo");	
	}


	public override void OnEnter()
	{
		
	}

}
