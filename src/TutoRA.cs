/*
 * Runs a two-button UI page. On tap, each button bounces to 1.2 times its rest scale and back, and
 * half a second later the panel manager brings in "Lixo". The second button first calls fBtnRA on
 * testeAnimacao. Each button keeps its own rest scale, so the two animations are gated separately.
 */
using UnityEngine;

public class TutoRA : UIPage {

	public UIPanelManager guiManager;

	public TesteAnimacao testeAnimacao;

	public UIButton btnVoltar;
	public UIButton btnVB;

	Vector3 oldScaleVoltar = new Vector3(0f,0f,0f);
	/// <summary>
	/// Zero until the first tap stores the button's local scale as its rest size.
	/// </summary>
	Vector3 oldScaleEnable = new Vector3(0f,0f,0f);
	
	void Start()
	{
		addEvents();
	}

	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnVB.AddInputDelegate(onBtnEnable);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleVoltar.x == 0f)
			{
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			
			// Repeated taps are ignored until the scale is back at rest, so no extra delayed
			// switch is queued mid-bounce.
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

	void onBtnEnable(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleEnable.x == 0f)
			{
				oldScaleEnable = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleEnable.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleEnable.x*1.2f, "y",oldScaleEnable.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleEnable.x, "y",oldScaleEnable.y, "easetype","easeOutElastic"));
				Invoke("onBtnEnableDelay",0.5f);
			}
		}
	}

	void onBtnEnableDelay()
	{
		// fBtnRA runs before the panel change, so any state it sets is already in place when
		// "Lixo" comes in.
		testeAnimacao.fBtnRA();
		guiManager.BringIn("Lixo");	
	}


	public override void OnEnter()
	{
		
	}
}
