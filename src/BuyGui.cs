/*
 * Runs a purchase page with back, buy and continue buttons. Each button tap plays a
 * grow-and-shrink bounce and, 0.5 s later, runs that button's delayed action. Buy hides itself,
 * shows a starting message and calls testeAnimacao.comprarDeIdade. The result comes back through
 * compraOk, which reveals continue and sets bComprou, or through compraErro, which restores and
 * shakes the buy button. OnEnter resets both each time the page is shown.
 */
using UnityEngine;

public class BuyGui : UIPage {

	public UIPanelManager guiManager;
	public TesteAnimacao testeAnimacao;

	public UIButton btnVoltar;
	public UIButton btnBuy;
	public UIButton btnContinue;

	public SpriteText feedback;

	/// <summary>
	/// Each field caches its button's resting scale on the first tap; an x of 0 means it has not
	/// been captured yet.
	/// </summary>
	private Vector3 oldScaleVoltar = new Vector3(0,0,0);
	private Vector3 oldScaleContinue = new Vector3(0,0,0);
	private Vector3 oldScaleEnable = new Vector3(0,0,0);

	private bool bComprou;

	// Use this for initialization
	void Start () {
		addEvents();
		btnContinue.gameObject.SetActiveRecursively(false);
	}
	
	void addEvents(){
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnBuy.AddInputDelegate(onBtnEnable);
		btnContinue.AddInputDelegate(onBtnContinue);
	}
	
	void onBtnVoltar( ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {				
			if(oldScaleVoltar.x == 0){
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			
			// Taps only animate when the button sits at its resting x scale, so taps during a
			// bounce are ignored. For example, a resting scale of 1.0 grows to 1.2, then returns
			// to 1.0 after a 0.1 s delay.
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x){	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleVoltar.x*1.2f, "y", oldScaleVoltar.y*1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", iTween.EaseType.easeOutElastic));
				// The delay matches the 0.5 s tween length, so the action follows the bounce.
				Invoke("onBtnVoltarDelay", 0.5f);
			}
		}
	}
	
	void onBtnVoltarDelay(){
		// The celebration clip plays only if a purchase succeeded during this visit.
		if(bComprou)
			testeAnimacao.home.jogador.charAnimation.animation.CrossFade("comemorando");
		guiManager.BringIn("Lixo");
	}	

	void onBtnContinue( ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {				
			if(oldScaleContinue.x == 0){
				oldScaleContinue = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleContinue.x){	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleContinue.x*1.2f, "y", oldScaleContinue.y*1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleContinue.x, "y", oldScaleContinue.y, "easetype", iTween.EaseType.easeOutElastic));
				Invoke("continuarDelay", 0.5f);
			}
		}
	}
	void continuarDelay(){
		testeAnimacao.home.jogador.charAnimation.animation.CrossFade("comemorando");
		guiManager.BringIn("Lixo");
	}	
	
	void onBtnEnable( ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {				
			if(oldScaleEnable.x == 0){
				oldScaleEnable = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleEnable.x){	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleEnable.x*1.2f, "y", oldScaleEnable.y*1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleEnable.x, "y", oldScaleEnable.y, "easetype", iTween.EaseType.easeOutElastic));
				Invoke("onBtnEnableDelay", 0.5f);
			}
		}
	}
	
	void onBtnEnableDelay(){
		feedback.Text = ""+AlertMessages.GetText("iniciandocompra");
		// Hiding buy blocks repeat purchases until compraErro shows it again.
		btnBuy.gameObject.SetActiveRecursively(false);
		testeAnimacao.comprarDeIdade();
	}
	
	public void compraErro(string msg){
		btnBuy.gameObject.SetActiveRecursively(true);
		testeAnimacao.home.playAudio("BtnPrev");
		iTween.ShakeScale(btnBuy.gameObject, iTween.Hash("time", 0.5f, "x", 0.05f, "y", 0.05f, "islocal", true));
		// Scheduled after the 0.5 s shake, this restores the cached resting scale.
		Invoke("resetScaleOk", 0.6f);
		
		Global.bClicouCompraHome = false;
		
		feedback.Text = ""+msg;
	}
	
	void resetScaleOk(){
			btnBuy.gameObject.transform.localScale = oldScaleEnable;
	}
	
	public void compraOk(string msg){
		btnContinue.gameObject.SetActiveRecursively(true);
		// Setting this makes the back button also play the celebration clip.
		bComprou=true;
				
		feedback.Text = ""+msg;
	}
	
	public override void OnEnter ()
	{
		bComprou = false;
		btnContinue.gameObject.SetActiveRecursively(false);
	}
}
