/*
 * Gates buying, publishing and the options behind a small sum. OnEnter clears the feedback and
 * deals a sum over the answer buttons; a tap bounces the button, and half a second later
 * confereDelay checks the pick. A wrong pick shows "errosoma" and deals again. A right one sets
 * resposta to -1 and goes on to what Global.origemIdade names, or to "Lixo" when it names nothing
 * known. iEscolhida carries the tapped index across that delay.
 */
using UnityEngine;

/// <summary>
/// Parental gate ("Idade") before buying, publishing or the options: a small sum with one right
/// answer among the answer buttons. Right: goes on to what Global.origemIdade asked. Wrong: the
/// "errosoma" message and a new sum.
/// </summary>
public class Idade : UIPage {

	public UIPanelManager guiManager;
	public TesteAnimacao testeAnimacao;

	public SpriteText txtSoma;
	public SpriteText feedback;
	public UIButton[] btnRespostas;
	public UIButton btnVoltar;

	/// <summary>
	/// One value per answer button, in btnRespostas order; each novaSoma rebuilds it.
	/// </summary>
	private int[] vRespostas;
	/// <summary>
	/// -1 means no sum is live; a tap then deals one instead of being judged.
	/// </summary>
	private int resposta = -1;
	/// <summary>
	/// -1 means no pick is waiting for confereDelay.
	/// </summary>
	private int iEscolhida = -1;
	/// <summary>
	/// Each button's rest scale, captured on its first tap; x == 0 means not captured yet.
	/// </summary>
	private Vector3[] vOldScale;
	private Vector3 oldScaleVoltar = new Vector3(0,0,0);

	void Start () {
		addEvents();
	}

	void addEvents(){
		btnVoltar.AddInputDelegate(onBtnVoltar);
		vOldScale = new Vector3[btnRespostas.Length];
		for(int i = 0; i < btnRespostas.Length; i++){
			btnRespostas[i].AddInputDelegate(onBtnResposta);
		}
	}

	public override void OnEnter(){
		feedback.Text = "";
		novaSoma();
	}

	/// <summary>
	/// Two numbers from 1 to 9; the right sum goes on one button, different wrong sums on the others.
	/// </summary>
	void novaSoma(){
		int a = Random.Range(1, 10);
		int b = Random.Range(1, 10);
		resposta = a + b;
		txtSoma.Text = a + " + " + b + " = ?";

		vRespostas = new int[btnRespostas.Length];
		int iCerta = Random.Range(0, btnRespostas.Length);
		for(int i = 0; i < btnRespostas.Length; i++){
			if(i == iCerta){
				vRespostas[i] = resposta;
			} else {
				int errada;
				do {
					// Offsets run from -5 to 5 + n for n buttons, so even the smallest sum, 2,
					// leaves 6 + n candidates above zero for n - 1 wrong buttons. For 3 + 4 with
					// four buttons, the draws span 2 to 16.
					errada = resposta + Random.Range(-5, 6 + btnRespostas.Length);
				} while(errada < 1 || errada == resposta || jaTem(errada, i));
				vRespostas[i] = errada;
			}
			SpriteText txt = btnRespostas[i].GetComponentInChildren<SpriteText>();
			if(txt){
				txt.Text = "" + vRespostas[i];
			}
		}
	}

	/// <summary>
	/// Checks only the buttons before ate, which are the ones already filled this round.
	/// </summary>
	bool jaTem(int valor, int ate){
		for(int i = 0; i < ate; i++){
			if(vRespostas[i] == valor){
				return true;
			}
		}
		return false;
	}

	void onBtnResposta(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			int i = indiceBotao(prt.targetObj.gameObject);
			// A pick still waiting for confereDelay blocks any further tap.
			if(i < 0 || iEscolhida != -1){
				return;
			}
			if(resposta < 0){
				novaSoma();
				return;
			}
			if(vOldScale[i].x == 0){
				vOldScale[i] = prt.targetObj.gameObject.transform.localScale;
			}
			// Only a button at its rest scale starts the bounce, so taps during the tween do
			// nothing.
			if(prt.targetObj.gameObject.transform.localScale.x == vOldScale[i].x){
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", vOldScale[i].x*1.2f, "y", vOldScale[i].y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", vOldScale[i].x, "y", vOldScale[i].y, "easetype", "easeOutElastic"));
				iEscolhida = i;
				Invoke("confereDelay", 0.5f);
			}
		}
	}

	int indiceBotao(GameObject go){
		for(int i = 0; i < btnRespostas.Length; i++){
			if(btnRespostas[i].gameObject == go){
				return i;
			}
		}
		return -1;
	}

	void confereDelay(){
		int i = iEscolhida;
		iEscolhida = -1;
		if(vRespostas[i] != resposta){
			feedback.Text = AlertMessages.GetText("errosoma");
			novaSoma();
			return;
		}
		feedback.Text = "";
		// the next visit asks a new sum
		resposta = -1;
		if(Global.origemIdade == "Options"){
			guiManager.BringIn("Options");
		} else if(Global.origemIdade == "Buy" || Global.origemIdade == "BuyGui"){
			guiManager.BringIn("BuyGui");
		} else if(Global.origemIdade == "Publish"){
			testeAnimacao.fBtnPublish();
		} else {
			guiManager.BringIn("Lixo");
		}
	}

	void onBtnVoltar(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if(oldScaleVoltar.x == 0){
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x){
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleVoltar.x*1.2f, "y", oldScaleVoltar.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", "easeOutElastic"));
				Invoke("onBtnVoltarDelay", 0.5f);
			}
		}
	}

	void onBtnVoltarDelay(){
		// Leaving clears the sum, as a right answer does.
		resposta = -1;
		guiManager.BringIn("Lixo");
	}
}
