/*
 * Runs a VR tutorial page with back, enable, more and buy buttons. Back, enable and more bounce on
 * tap and act after 0.5 s. Back and enable end by bringing in "Lixo", and more brings in
 * "TutoVRMore". Enable also makes sure a Cardboard component exists on the object held by
 * home.testeAnimacao, then branches on Global.modoConteudo. Buy opens a web search right away. On
 * each entry the page shows or hides an android-only text by platform.
 */
using UnityEngine;

public class TutoVR : UIPage {

	public UIPanelManager guiManager;
	
	public GameObject txtVRAndroid;

	public Home home;

	public UIButton btnVoltar;
	public UIButton btnMore;
	public UIButton btnEnable;
	public UIButton btnBuy;
	
	/// <summary>
	/// One rest scale per animated button; the buy button has none because it does not bounce.
	/// </summary>
	Vector3 oldScaleVoltar = new Vector3(0f,0f,0f);
	Vector3 oldScaleEnable = new Vector3(0f,0f,0f);
	Vector3 oldScaleMore = new Vector3(0f,0f,0f);
	
	void Start()
	{
		addEvents();
	}

	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnMore.AddInputDelegate(onBtnMore);
		btnBuy.AddInputDelegate(onBtnBuy);	
		btnEnable.AddInputDelegate(onBtnEnable);
	}

	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleVoltar.x == 0f)
			{
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleVoltar.x*1.2f, "y",oldScaleVoltar.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleVoltar.x, "y",oldScaleVoltar.y, "easetype","easeOutElastic"));
				Invoke("onBtnVoltarDelay",0.5f);
			}
		}
	}

	void onBtnVoltarDelay()
	{
		guiManager.BringIn("Lixo");	
	}

	void onBtnEnable(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleEnable.x == 0f)
			{
				oldScaleEnable = prt.targetObj.gameObject.transform.localScale;
			}
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleEnable.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleEnable.x*1.2f, "y",oldScaleEnable.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleEnable.x, "y",oldScaleEnable.y, "easetype","easeOutElastic"));
				Invoke("onBtnEnableDelay",0.5f);
			}
		}
	}

	void onBtnEnableDelay()
	{
		// The Cardboard component is added only while openDiveSensor is empty, so repeated enables
		// don't stack duplicate components.
		if(!home.testeAnimacao.openDiveSensor)
		{
			home.testeAnimacao.openDiveSensor = home.testeAnimacao.openDiveSensorGO.AddComponent<Cardboard>();

			if(Global.platform == "android")
			{
				// On android a CardboardHead is added as well and linked to that same Cardboard
				// component.
				var head = home.testeAnimacao.openDiveSensorGO.AddComponent<CardboardHead>();
				head.cardboard = home.testeAnimacao.openDiveSensor;
			}
		}

		// "RA" switches through goToRVRA, and "RVRA" changes nothing. Any other value, empty
		// included, opens the first-person content and hides the home tutorial.
		if(Global.modoConteudo == "RA")
		{
			home.guiFixa.goToRVRA();
		}
		else if(Global.modoConteudo == "RVRA")
		{
		}else
		{
			home.guiFixa.destinoFPS = "ProdutoPFS";
			home.guiFixa.fConteudo3DFPS();
			
			home.testeAnimacao.escondeHomeTutoVR();
		}
		
		// All three branches end on "Lixo", after the mode work above.
		guiManager.BringIn("Lixo");	
	}


	void onBtnMore(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			
			if(oldScaleMore.x == 0f)
			{
				oldScaleMore = prt.targetObj.gameObject.transform.localScale;
			}
			
			// Only starts a bounce from the rest scale, so taps during the animation queue no
			// second page switch.
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleMore.x)
			{
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x",oldScaleMore.x*1.2f, "y",oldScaleMore.y*1.2f, "easetype","easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f,"delay",0.1f, "x",oldScaleMore.x, "y",oldScaleMore.y, "easetype","easeOutElastic"));
				Invoke("onBtnMoreDelay",0.5f);
			}
		}
	}
	
	void onBtnMoreDelay()
	{
		guiManager.BringIn("TutoVRMore");	
	}

	void onBtnBuy(ref POINTER_INFO prt)
	{
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The search page is chosen by Global.language, and any language other than "pt" gets
			// the same page as "eng".
			if(Global.language == "pt")
			{
				Application.OpenURL("https://www.google.com.br/#q=comprar+google+cardboard");
			}else if(Global.language == "eng")
			{
				Application.OpenURL("https://www.google.com/#q=buy+google+cardboard+amazon");
			}else{
				Application.OpenURL("https://www.google.com/#q=buy+google+cardboard+amazon");
			}
		}
	}


	public override void OnEnter()
	{
		// The text is set on every entry, so it is shown with its children on android and hidden
		// everywhere else.
		if(Global.platform == "android")
		{
			txtVRAndroid.gameObject.SetActiveRecursively(true);
		}else{
			txtVRAndroid.gameObject.SetActiveRecursively(false);	
		}
	}

}
