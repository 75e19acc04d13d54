/*
 * A page whose btn1 returns to the "MenuRV" panel. The tap stores that destination, and 0.4
 * seconds later changePanel switches the GuiFixa scenery to "Menu" and brings the panel in.
 */
using UnityEngine;

public class ConteudoBasicoVideo : UIPage
{
	public UIPanelManager pagesManager;
	public GuiFixa guiFixaRV;
	
	public UIButton btn1;
	public UIButton btnPlay;
	public UIButton btnPause;
	
	AudioController audioController;
	
	void Start () {
		GameObject audioContainer = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();	
		
		AddEvents();
	}
	
	public override void OnEnter()
	{
	}
	
	/// <summary>
	/// All three buttons must be assigned, because a missing one throws here and the registrations
	/// after it are never made.
	/// </summary>
	void AddEvents()
	{
		btn1.AddInputDelegate(OnBtn1);
		btnPlay.AddInputDelegate(OnBtnPlay);
		btnPause.AddInputDelegate(OnBtnPause);		
	}
	
	/// <summary>
	/// Each tap schedules its own delayed changePanel, so two taps within 0.4 seconds bring in the
	/// same panel twice.
	/// </summary>
	string destino = "";
	
	void OnBtn1(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			destino = "MenuRV";
			Invoke("changePanel",0.4f);
		}
		
	}
	
	void OnBtnPlay(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			
		}
		
	}
	
	void OnBtnPause(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			
		}
		
	}
	
	
	void changePanel(){
		guiFixaRV.muda3DCenarioConteudo("Menu");
		pagesManager.BringIn(destino);
	}

}
