/*
 * A tutorial page whose back and full-screen buttons share one handler; a tap brings in "Lixo"
 * immediately, with no animation.
 */
using UnityEngine;

public class Tutorial : UIPage {

	public UIPanelManager guiManager;
	
	public UIButton btnVoltar;
	public UIButton btnTela;

	public TesteAnimacao testeAnimacao;
	
	public string destContent = string.Empty;
	
	void Start()
	{
		addEvents();
	}

	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnTela.AddInputDelegate(onBtnVoltar);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Only the object named "TutoNormal" calls voltaTutoNormal before switching.
			if(gameObject.name == "TutoNormal")
			{
				testeAnimacao.voltaTutoNormal();
			}
			
			guiManager.BringIn("Lixo");	
		}
	}

	public override void OnEnter()
	{

	}
}
