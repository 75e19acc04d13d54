// Stand-in for the app store's billing service (Google Play / App Store in-app purchase): plain, own code.
// Nobody pays here: every purchase comes back unpaid ("PaymentCancelled"), unless a test's own call
// (ApproveNextPurchaseForTest) approves the next one. No setting, variable, argument or file turns that on.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore {

	class Pedido {
		public string sku;
		public bool aprovado;
		public Action<bool, string> resposta;
	}

	static List<Pedido> pendentes = new List<Pedido>();
	static bool aprovarProxima = false;

	static AppStore(){
		// a host reset forgets what was pending
		Player.Resetting += Clear;
	}

	/// <summary>Tests only: the next purchase is paid.</summary>
	public static void ApproveNextPurchaseForTest(){
		aprovarProxima = true;
	}

	/// <summary>
	/// Opens the store's purchase for sku. The answer (paid, and the store's code: "PaymentCancelled"
	/// when unpaid, null when paid) comes through resposta at the next DeliverAnswers, i.e. a frame later.
	/// </summary>
	public static void Purchase(string sku, Action<bool, string> resposta){
		Pedido p = new Pedido();
		p.sku = sku;
		p.aprovado = aprovarProxima;
		p.resposta = resposta;
		aprovarProxima = false;
		pendentes.Add(p);
		Player.Log("[store] purchase " + sku);
	}

	/// <summary>Delivers the answers of the purchases asked so far (the billing client calls it each frame).</summary>
	public static void DeliverAnswers(){
		if(pendentes.Count == 0){
			return;
		}
		List<Pedido> lista = pendentes;
		pendentes = new List<Pedido>();
		foreach(Pedido p in lista){
			if(p.aprovado){
				Player.Log("[store] " + p.sku + " paid");
			} else {
				Player.Log("[store] " + p.sku + " not paid (PaymentCancelled)");
			}
			if(p.resposta != null){
				p.resposta(p.aprovado, p.aprovado ? null : "PaymentCancelled");
			}
		}
	}

	/// <summary>Forgets pending purchases and any approval (tests call it between runs).</summary>
	public static void Clear(){
		pendentes.Clear();
		aprovarProxima = false;
	}
}
