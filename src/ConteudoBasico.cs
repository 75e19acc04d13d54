/*
 * A page whose buttons all lead back to the "MenuRV" panel. A tap on btn1, btn2 or btn3 stores
 * that destination, and 0.4 seconds later changePanel switches the GuiFixa scenery to "Menu" and
 * brings the panel in.
 */
using UnityEngine;

public class ConteudoBasico : UIPage
{
	public UIPanelManager pagesManager;
	public GuiFixa guiFixaRV;
	
	public UIButton btn1;
	public UIButton btn2;
	public UIButton btn3;
	
	AudioController audioController;
	
	void Start () {
		GameObject audioContainer = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();	
		
		
		AddEvents();
	}
	
	public override void OnEnter()
	{
	}
	
	void AddEvents()
	{
		btn1.AddInputDelegate(OnBtn1);
		// btn1 must be assigned, while btn2 and btn3 are optional and skipped when empty.
		if (btn2) btn2.AddInputDelegate(OnBtn1);
		if (btn3) btn3.AddInputDelegate(OnBtn1);
	}
	
	string destino = "";
	
	void OnBtn1(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			destino = "MenuRV";
			Debug.Log("clicou botao "+gameObject.name);
			Invoke("changePanel",0.4f);
		}
		
	}
	
	void changePanel(){
		
		guiFixaRV.muda3DCenarioConteudo("Menu");
		pagesManager.BringIn(destino);
	}

}
