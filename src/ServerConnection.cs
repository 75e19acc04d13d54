using UnityEngine;
using System.Collections;

/// <summary>
/// The stats server's answer: resultado is the reply text (fields joined by '&amp;', "1" first on
/// success), erro is null when the request went through.
/// </summary>
public delegate void StatsCallbackDelegate(string resultado, string erro);

/// <summary>
/// Posts the device data and the usage counters to the stats server at Global.urlServidor.
/// acao is "insert" (first post of this run), "update" or "downloads" (asks the download count
/// and target). Run it with StartCoroutine; the callback gets the reply once it arrives.
/// </summary>
public static class ServerConnection {

	public static IEnumerator PostStats(string acao, StatsCallbackDelegate callback){
		WWWForm form = new WWWForm();
		form.AddField("acao", acao);
		form.AddField("id", ""+Global.myId);
		form.AddField("nome", ""+Global.myName);
		form.AddField("modelo", ""+Global.myModel);
		form.AddField("placaVideo", ""+Global.mygraphicName);
		form.AddField("so", ""+Global.myOS);
		form.AddField("acelerometro", ""+Global.myAccel);
		form.AddField("giroscopio", ""+Global.myGyro);
		form.AddField("plataforma", ""+Global.platform);
		form.AddField("versao", ""+Global.versao);
		form.AddField("idioma", ""+Global.language);
		form.AddField("free", Global.free ? "1" : "0");
		// the counters go only with insert and update
		if(acao != "downloads"){
			form.AddField("countPaginacao", ""+Global.countPaginacao);
			form.AddField("countConteudoMochila", ""+Global.countConteudoMochila);
			form.AddField("countFoto", ""+Global.countFoto);
			form.AddField("countHotsite", ""+Global.countHotsite);
			form.AddField("countBuy", ""+Global.countBuy);
			form.AddField("countBuyFinish", ""+Global.countBuyFinish);
			form.AddField("countBuyRestaurada", ""+Global.countBuyRestaurada);
			form.AddField("countHelp", ""+Global.countHelp);
			form.AddField("countHelpVR", ""+Global.countHelpVR);
			form.AddField("countHelpAR", ""+Global.countHelpAR);
			form.AddField("countShareFace", ""+Global.countShareFace);
			form.AddField("countShareTwitter", ""+Global.countShareTwitter);
			form.AddField("countShareInsta", ""+Global.countShareInsta);
			form.AddField("countRV", ""+Global.countRV);
			form.AddField("countRAFounded", ""+Global.countRAFounded);
			form.AddField("countRA", ""+Global.countRA);
			form.AddField("countRVRA", ""+Global.countRVRA);
			form.AddField("countTouchEnd", ""+Global.countTouchEnd);
			form.AddField("countRVEnd", ""+Global.countRVEnd);
			form.AddField("countRAEnd", ""+Global.countRAEnd);
			form.AddField("countRVRAEnd", ""+Global.countRVRAEnd);
			form.AddField("countAvaliar", ""+Global.countAvaliar);
		}

		WWW www = new WWW(Global.urlServidor, form);
		yield return www;

		if(callback != null){
			// an error, or an empty reply, is passed on as the error
			if(!string.IsNullOrEmpty(www.error)){
				callback(null, www.error);
			} else if(string.IsNullOrEmpty(www.text)){
				callback(null, "resposta vazia");
			} else {
				callback(www.text, null);
			}
		}
	}
}
