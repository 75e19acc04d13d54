using UnityEngine;

/// <summary>
/// The store ("loja"): asks the app store for a purchase and tells the game the answer. Unpaid:
/// the store's message on the BuyGui and Options pages (compraErro). Paid: TesteAnimacao unlocks
/// the book (compraOk) and both pages show "compraOk".
/// </summary>
public class GameBillingManagerTelvovo : MonoBehaviour {

	public TesteAnimacao testeAnimacao;
	public BuyGui buyGui;
	public Options options;

	public void purchase(string sku){
		AppStore.Purchase(sku, respostaLoja);
	}

	void Update () {
		// the store answers a frame later
		AppStore.DeliverAnswers();
	}

	void respostaLoja(bool aprovada, string codigo){
		if(!this){
			return;
		}
		if(aprovada){
			string msg = AlertMessages.GetText("compraOk");
			Debug.Log("[store] " + msg);
			if(testeAnimacao){
				testeAnimacao.compraOk();
			}
			if(buyGui){
				buyGui.compraOk(msg);
			}
			if(options){
				options.compraOk(msg);
			}
		} else {
			string msg = AlertMessages.GetText(codigo);
			// a code without text gets the generic store error
			if(msg == ""){
				msg = AlertMessages.GetText("erroiniciarloja");
			}
			Debug.Log("[store] " + msg);
			if(buyGui){
				buyGui.compraErro(msg);
			}
			if(options){
				options.compraErro(msg);
			}
		}
	}
}
