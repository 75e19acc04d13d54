/*
 * A tutorial page where back and full-screen taps bring in the panel named by destContent, and
 * close brings in "Lixo", all without animation.
 */
using UnityEngine;

public class TutorialNext : UIPage {

	public UIPanelManager guiManager;
	
	public UIButton btnVoltar;
	public UIButton btnFechar;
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
		btnFechar.AddInputDelegate(onBtnFechar);	
		// The screen button reuses onBtnVoltar, so tapping anywhere acts like back.
		btnTela.AddInputDelegate(onBtnVoltar);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Concatenating with "" turns a null destContent into an empty string.
			guiManager.BringIn(""+destContent);	
		}
	}

	void onBtnFechar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			guiManager.BringIn("Lixo");	
		}
	}

	public override void OnEnter()
	{
		
	}

}
