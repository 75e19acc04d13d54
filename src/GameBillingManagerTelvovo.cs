using UnityEngine;

/// <summary>
/// The store ("loja"): asks the app store for a purchase and tells the page that asked
/// (Global.origemIdade: "Options" restores, "Buy"/"BuyGui" buy). Unpaid: that page's compraErro.
/// Paid: TesteAnimacao unlocks the book (compraRestaurada or compraOk) and that page's compraOk.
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
		bool restauracao = Global.origemIdade == "Options";
		if(aprovada){
			string msg = AlertMessages.GetText("compraOk");
			Debug.Log("[store] " + msg);
			if(testeAnimacao){
				if(restauracao){
					testeAnimacao.compraRestaurada();
				} else {
					testeAnimacao.compraOk();
				}
			}
			if(restauracao){
				if(options){
					options.compraOk(msg);
				}
			} else if(buyGui){
				buyGui.compraOk(msg);
			}
		} else {
			string msg = AlertMessages.GetText(codigo);
			// a code without text gets the generic store error
			if(msg == ""){
				msg = AlertMessages.GetText("erroiniciarloja");
			}
			Debug.Log("[store] " + msg);
			if(restauracao){
				if(options){
					options.compraErro(msg);
				}
			} else if(buyGui){
				buyGui.compraErro(msg);
			}
		}
	}
}
