/*
 * Menu with nine buttons. Each tap stores a destination name in destino, and changePanel runs 0.5
 * seconds later. changePanel passes that name to guiFixaRV.muda3DCenarioConteudo and also brings
 * in the panel with the same name. Buttons 7 and 9 also set Global.veioMenuVR. destino is one
 * shared field, so a second tap within 0.5 s overwrites it, and both pending changePanel calls
 * then use the later name.
 */
using UnityEngine;

public class MenuRV : UIPage {
	
	public UIPanelManager pagesManager;

	public GuiFixa guiFixaRV;

	public UIButton btn1;
	public UIButton btn2;
	public UIButton btn3;
	public UIButton btn4;
	public UIButton btn5;
	public UIButton btn6;
	public UIButton btn7;
	public UIButton btn8;
	public UIButton btn9;
	
	private AudioController audioController;

	/// <summary>
	/// Destination name shared between the tap handlers and the delayed changePanel.
	/// </summary>
	private string destino = string.Empty;
	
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
		btn1.AddInputDelegate(OnBtn1);
		btn2.AddInputDelegate(OnBtn2);
		btn3.AddInputDelegate(OnBtn3);
		btn4.AddInputDelegate(OnBtn4);
		btn5.AddInputDelegate(OnBtn5);
		btn6.AddInputDelegate(OnBtn6);
		btn7.AddInputDelegate(OnBtn7);
		btn8.AddInputDelegate(OnBtn8);
		btn9.AddInputDelegate(OnBtn9);
	}
	
	private void OnBtn1(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Foto3D";
			Invoke("changePanel",0.5f);
		}
	}
	
	private void OnBtn2(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Foto2D";
			Invoke("changePanel",0.5f);
		}
	}
		
	private void OnBtn3(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Foto360";
			Invoke("changePanel",0.5f);
		}
	}
	
	private void OnBtn4(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Video3D";
			Invoke("changePanel",0.5f);
		}
	}

	private void OnBtn5(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Video2D";
			Invoke("changePanel",0.5f);
		}
	}

	private void OnBtn6(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "Video360";
			Invoke("changePanel",0.5f);
		}
	}

	private void OnBtn7(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "ProdutoVR";
			Global.veioMenuVR = true;
			Invoke("changePanel",0.5f);
		}
	}

	private void OnBtn8(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "VoltarRA";
			Invoke("changePanel",0.5f);
		}
	}

	private void OnBtn9(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			destino = "ProdutoPFS";
			Global.veioMenuVR = true;
			Invoke("changePanel",0.5f);
		}
	}

	/// <summary>
	/// The destination string is used both as a content key and as a panel name, so each name must
	/// work in both places.
	/// </summary>
	private void changePanel(){
		guiFixaRV.muda3DCenarioConteudo(destino);
		pagesManager.BringIn(destino);
	}
}
