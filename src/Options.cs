/*
 * Drives the options screen: sound, narration, tilt and share-button toggles that write straight
 * into Global flags, and buttons for restoring a purchase, fullscreen, the store, social pages,
 * sharing, rating and a website. Each tap button runs the same sequence: on release it captures
 * its resting scale, plays a grow-and-settle bounce, and uses Invoke to call a matching Delay
 * method 0.5 s later, where the real work happens. OnEnter resets per-visit state, lays out
 * platform-specific buttons, syncs the toggles from Global, and only enables the toggle handlers
 * 0.2 s later through liberaBtns. Purchase restore is asynchronous: onBtnRestoreDelay starts it on
 * testeAnimacao, and compraOk or compraErro report back into txtResultado.
 */
using UnityEngine;
using UnionAssets.FLE;

public class Options : UIPage
{
	
	public UIPanelManager guiManager;
	public GameObject grupoCima;
	public Texture2D shareTexturePt;
	public Texture2D shareTextureEng;
	public Texture2D shareTextureiosPt;
	public Texture2D shareTextureiosEng;
	/// <summary>
	/// Object that starts the purchase restore, owns the publish button and is reached for the
	/// player's celebration animation.
	/// </summary>
	public TesteAnimacao testeAnimacao;
	string qualidadeLocal = "baixa";
		
	public SpriteText txtVersao;
		
	public UIButton btnVoltar;
	public UIButton btnFull;
	public UIButton btnStore;
	public UIButton btnInstagram;
	public UIButton btnFace;
	public UIButton btnTwitter;
		
	public UIButton btnRestore;
	public SpriteText txtResultado;
	public SpriteText txtTextRestore;
		
	public UIButton btnInstagramShare;
	public UIButton btnFaceShare;
	public UIButton btnTwitterShare;
	public UIButton btnShareOutros;
		
	public UIButton btnHate;
	public UIButton btnHotsite;
		
	public UIStateToggleBtn btnTrilha;
	public UIStateToggleBtn btnSFX;
	public UIStateToggleBtn btnLocucao;
	public UIStateToggleBtn btnTilt;
	public UIStateToggleBtn btnShareHome;
	
	public GameObject molduraLanguage;
	
	public UIButton bgColor;
		
	public GameObject bg;
		
	/// <summary>
	/// Screen size read in Start, used when leaving fullscreen to return to the startup window
	/// size.
	/// </summary>
	int windowHeight;
	int windowWidth;
		
	public UnityEngine.Material[] painelMaterials;
		
	public Home home;
	/// <summary>
	/// Toggle handlers act only while this is true; OnEnter clears it and liberaBtns sets it 0.2 s
	/// later, and leaving for the store clears it again.
	/// </summary>
	bool bMudouAlgo = false;
	bool esperandoOnEnter = false;
	/// <summary>
	/// Set by compraOk and cleared in each OnEnter, so the celebration on leaving plays only for a
	/// purchase confirmed during this visit.
	/// </summary>
	bool bComprou = false;
		
	/// <summary>
	/// Resting scales of the tap buttons, one per button; a zero x means the scale has not been
	/// captured yet, and it is read from the button on its first release.
	/// </summary>
	Vector3 oldScaleRestore = new Vector3(0,0,0);
	Vector3 oldScaleVoltar = new Vector3(0,0,0);
	Vector3 oldScaleFull = new Vector3(0,0,0);
	Vector3 oldScaleStore = new Vector3(0,0,0);
	Vector3 oldScaleInsta = new Vector3(0,0,0);
	Vector3 oldScaleFace = new Vector3(0,0,0);
	Vector3 oldScaleTwitter = new Vector3(0,0,0);
	Vector3 oldScaleShareOutros = new Vector3(0,0,0);
	Vector3 oldScaleHate = new Vector3(0,0,0);
	Vector3 oldScaleHotSite = new Vector3(0,0,0);
		
	// Use this for initialization
	void Start () 
	{
		txtResultado.gameObject.SetActive(false);
		// The current size is stored before any fullscreen switch can change it.
		windowHeight = Screen.height;
		windowWidth = Screen.width;
		addEvents();
	}
	
	/// <summary>
	/// Called once from Start, so each delegate is registered a single time per instance.
	/// </summary>
	void addEvents()
	{
		btnVoltar.AddInputDelegate(onBtnVoltar);

		btnRestore.AddInputDelegate(onBtnRestore);

		btnTrilha.AddValueChangedDelegate(onBtnTrilha);
		btnSFX.AddValueChangedDelegate(onBtnSFX);
		btnLocucao.AddValueChangedDelegate(onBtnLocucao);
		btnTilt.AddValueChangedDelegate(onBtnTilt);
		btnShareHome.AddValueChangedDelegate(onBtnShareHome);
			
		btnFull.AddInputDelegate(onBtnFull);
		btnStore.AddInputDelegate(onBtnStore);
		btnInstagram.AddInputDelegate(onBtnInstagram);
		btnFace.AddInputDelegate(onBtnFace);
		btnTwitter.AddInputDelegate(onBtnTwitter);
			
		btnInstagramShare.AddInputDelegate(onBtnInstagramShare);
		btnFaceShare.AddInputDelegate(onBtnFaceShare);
		btnTwitterShare.AddInputDelegate(onBtnTwitterShare);
		btnShareOutros.AddInputDelegate(onBtnShareOutros);
			
		btnHate.AddInputDelegate(onBtnHate);
		btnHotsite.AddInputDelegate(onBtnHotsite);
	}
	
	/// <summary>
	/// Tap buttons act only on RELEASE, and only when the button is at its resting scale. For a
	/// rest scale of 1, the bounce goes to 1.2 and back, and a second release at, say, 1.1 fails
	/// the equality test and is ignored, so the action cannot be queued twice.
	/// </summary>
	void onBtnRestore(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleRestore.x == 0)
				oldScaleRestore = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleRestore.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleRestore.x*1.2f, "y", oldScaleRestore.y*1.2f, "easetype", "easeOutElastic"));
				// The second tween waits 0.1 s and returns the button to its stored scale, which
				// is what lets the equality test pass again later.
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleRestore.x, "y", oldScaleRestore.y, "easetype", "easeOutElastic"));
			
				// The 0.5 s delay matches the tween time, so the effect begins after the bounce.
				Invoke("onBtnRestoreDelay", 0.5f);
			}
		}
	}
	
	void onBtnRestoreDelay()
	{
			// A non-free game is treated as already purchased and only shows the redeemed message;
			// otherwise it shows a verifying message and hands off to testeAnimacao, which answers
			// through compraOk or compraErro.
			if(Global.free == false)
			{
				txtTextRestore.gameObject.SetActive(false);
				txtResultado.gameObject.SetActive(true);
				txtResultado.Text = "" + AlertMessages.GetText("comprajaresgatada");
			}
			else
			{
				txtTextRestore.gameObject.SetActive(false);
				txtResultado.gameObject.SetActive(true);
				txtResultado.Text = "" + AlertMessages.GetText("verificandocompra");
					
				testeAnimacao.comprarOptions();
			}
	}
	
	/// <summary>
	/// Success callback for the restore started in onBtnRestoreDelay; the msg argument is not
	/// shown.
	/// </summary>
	public void compraOk(string msg)
	{
		bComprou = true;
		
		txtResultado.Text = "" + AlertMessages.GetText("comprajaresgatada");
	}
	
	/// <summary>
	/// Failure callback: the text passed in replaces the result line as it stands.
	/// </summary>
	public void compraErro(string msg)
	{
		txtResultado.Text = "" + msg;
	}
	
	void onBtnVoltar(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleVoltar.x == 0)
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleVoltar.x*1.2f, "y", oldScaleVoltar.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnVoltarDelay", 0.5f);
			}
		}
	}
	
	void onBtnVoltarDelay()
	{
		// Plays the celebration animation only if a purchase succeeded during this visit, then
		// saves and switches to the "Lixo" panel.
		if(bComprou == true)
		{
			testeAnimacao.home.jogador.charAnimation.animation.CrossFade("comemorando");
		}
		
		home.testeAnimacao.setSave();
		
		guiManager.BringIn("Lixo");
	}
	
	/// <summary>
	/// Toggle handlers read the current scale at each call instead of a stored one, and do nothing
	/// until esperandoOnEnter is set, so state changes made by VerifyCheckBoxes while the page
	/// opens are ignored.
	/// </summary>
	void onBtnTrilha(IUIObject obj)
	{
		if(esperandoOnEnter)
		{
			Vector3 oldScale = obj.gameObject.transform.localScale;
			
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "x", oldScale.x*1.2f, "y", oldScale.y*1.2f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScale.x, "y", oldScale.y, "easetype", "easeOutElastic"));
			
			
			UIStateToggleBtn toggle = obj as UIStateToggleBtn;

			// Neither branch runs for a state name other than "checked" or "unchecked", and the
			// flag is then left unchanged.
			if(toggle.StateName == "checked")
			{
				// The music is faded only while it is playing; the flag is written either way, so
				// the new setting still applies when music starts later.
				if(Musica.tocando)
					Musica.fadeTrilha(true);
				
				Global.bMusic = true;
			}
			if(toggle.StateName == "unchecked")
			{
				if(Musica.tocando)
					Musica.fadeTrilha(false);
					
				Global.bMusic = false;
			}
		}
	}
	
	void onBtnSFX(IUIObject obj)
	{
		if(esperandoOnEnter)
		{
			Vector3 oldScale = obj.gameObject.transform.localScale;
			
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "x", oldScale.x*1.2f, "y", oldScale.y*1.2f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScale.x, "y", oldScale.y, "easetype", "easeOutElastic"));
			
			
			UIStateToggleBtn toggle = obj as UIStateToggleBtn;
		
			if(toggle.StateName == "checked")
			{
				Global.bEffect = true;
			}
			if(toggle.StateName == "unchecked")
			{
				Global.bEffect = false;
			}
		}
	}
	
	void onBtnLocucao(IUIObject obj)
	{
		if(esperandoOnEnter)
		{
			Vector3 oldScale = obj.gameObject.transform.localScale;
			
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "x", oldScale.x*1.2f, "y", oldScale.y*1.2f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScale.x, "y", oldScale.y, "easetype", "easeOutElastic"));
			
			
			UIStateToggleBtn toggle = obj as UIStateToggleBtn;
		
			if(toggle.StateName == "checked")
			{
				Global.bLocucao = true;
			}
			if(toggle.StateName == "unchecked")
			{
				Global.bLocucao = false;
			}
		}
	}
	
	void onBtnTilt(IUIObject obj)
	{
		if(esperandoOnEnter)
		{
			Vector3 oldScale = obj.gameObject.transform.localScale;
			
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "x", oldScale.x*1.2f, "y", oldScale.y*1.2f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScale.x, "y", oldScale.y, "easetype", "easeOutElastic"));
			
			
			UIStateToggleBtn toggle = obj as UIStateToggleBtn;
		
			if(toggle.StateName == "checked")
			{
				Global.bTilt2 = true;
				home.guiFixa.mouseOrbit3D.enabled = true;
			}
			if(toggle.StateName == "unchecked")
			{
				// Turning tilt off disables the orbit component and puts the camera back at the
				// initial pose kept on TesteAnimacao, so it does not stay wherever tilting left
				// it.
				Global.bTilt2 = false;
				home.guiFixa.mouseOrbit3D.enabled = false;
				home.guiFixa.mouseOrbit3D.gameObject.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
				home.guiFixa.mouseOrbit3D.gameObject.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
			}
		}
	}
	
	void onBtnShareHome(IUIObject obj)
	{
		if(esperandoOnEnter)
		{
			Vector3 oldScale = obj.gameObject.transform.localScale;
			
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "x", oldScale.x*1.2f, "y", oldScale.y*1.2f, "easetype", "easeOutElastic"));
			iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScale.x, "y", oldScale.y, "easetype", "easeOutElastic"));
			
			
			UIStateToggleBtn toggle = obj as UIStateToggleBtn;
		
			if(toggle.StateName == "checked")
			{
				Global.bShare = true;
				// Showing the publish button means scaling its parent back to 1 and enabling its
				// collider; hiding it scales the parent to zero and leaves the collider state
				// unchanged.
				testeAnimacao.btnPublish.transform.parent.transform.localScale = new Vector3(1, 1, 1);
				testeAnimacao.btnPublish.gameObject.collider.enabled = true;
			}
			if(toggle.StateName == "unchecked")
			{
				Global.bShare = false;
				testeAnimacao.btnPublish.transform.parent.transform.localScale = new Vector3(0, 0, 0);
			}
		}
	}
	
	void onBtnFull(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleFull.x == 0)
				oldScaleFull = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleFull.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleFull.x*1.2f, "y", oldScaleFull.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleFull.x, "y", oldScaleFull.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnFullDelay", 0.5f);
			}
		}
	}
	
	void onBtnFullDelay()
	{
		// Entering fullscreen uses the display's current resolution, and leaving it restores the
		// size captured in Start; passing 0 as the refresh rate leaves its choice to the engine.
		if(Screen.fullScreen == false)
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true, 0); // fullscreen ON
		else
			Screen.SetResolution(windowWidth, windowHeight, false, 0); // fullscreen OFF
	}
	
	void onBtnStore(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleStore.x == 0)
				oldScaleStore = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleStore.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleStore.x*1.2f, "y", oldScaleStore.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleStore.x, "y", oldScaleStore.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnStoreDelay", 0.5f);
			}
		}
	}
	
	void onBtnStoreDelay()
	{
		// The toggle handlers are switched off before the store panel comes in; they are switched
		// back on by the next OnEnter through liberaBtns.
		esperandoOnEnter = false;
		
		guiManager.BringIn("Loja");
	}
	
	void onBtnInstagram(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleInsta.x == 0)
				oldScaleInsta = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleInsta.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleInsta.x*1.2f, "y", oldScaleInsta.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleInsta.x, "y", oldScaleInsta.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnInstaDelay", 0.5f);
			}
		}
	}
	
	void onBtnInstaDelay()
	{
		// The counter grows on every tap, before the link opens.
		Global.countShareInsta++;
		
		// On the "facebook" platform the link is opened through a JavaScript function on the
		// hosting web page called via ExternalCall; everywhere else it is opened with
		// Application.OpenURL. The Facebook, Twitter and website handlers follow the same pattern.
		if(Global.platform == "facebook")
		{
			Application.ExternalCall( "carregaURL", "https://instagram.com/examplepage/" );
		}
		else
		{
			Application.OpenURL("https://instagram.com/examplepage/");
		}
	}
	
	void onBtnFace(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleFace.x == 0)
				oldScaleFace = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleFace.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleFace.x*1.2f, "y", oldScaleFace.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleFace.x, "y", oldScaleFace.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnFaceDelay", 0.5f);
			}
		}
	}
	
	void onBtnFaceDelay()
	{
		Global.countShareFace++;
		
		if(Global.platform == "facebook")
		{
			Application.ExternalCall( "carregaURL", "https://www.facebook.com/examplepage/" );
		}
		else
		{
			Application.OpenURL("https://www.facebook.com/examplepage/");
		}
	}
	
	void onBtnTwitter(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleTwitter.x == 0)
				oldScaleTwitter = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleTwitter.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleTwitter.x*1.2f, "y", oldScaleTwitter.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleTwitter.x, "y", oldScaleTwitter.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnTwitterDelay", 0.5f);
			}
		}
	}
	
	void onBtnTwitterDelay()
	{
		Global.countShareTwitter++;
		
		if(Global.platform == "facebook")
		{
			Application.ExternalCall( "carregaURL", "https://twitter.com/ExamplePage/" );
		}
		else
		{
			Application.OpenURL("https://twitter.com/ExamplePage/");
		}
	}
	
	/// <summary>
	/// These share handlers check for RELEASE but do nothing further.
	/// </summary>
	void onBtnInstagramShare(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
		}
	}
	
	void onBtnFaceShare(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
		}
	}
	
	void onBtnTwitterShare(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
		}
	}
	
	void onBtnShareOutros(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleShareOutros.x == 0)
				oldScaleShareOutros = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleShareOutros.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleShareOutros.x*1.2f, "y", oldScaleShareOutros.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleShareOutros.x, "y", oldScaleShareOutros.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnShareOutrosDelay", 0.5f);
			}
		}
	}
	
	void onBtnShareOutrosDelay()
	{
		// The image to share is chosen by platform and language: "pt" gets the Portuguese texture
		// and any other language the English one. Platforms other than "android" and "ios" share
		// nothing.
		if(Global.platform == "android")
		{
			if(Global.language == "pt")
				UM_ShareUtility.ShareMedia("Telvovo Pop-Up Book", "Telvovo Pop-Up Book", shareTexturePt); // pt
			else
				UM_ShareUtility.ShareMedia("Telvovo Pop-Up Book", "Telvovo Pop-Up Book", shareTextureEng); // en
		}
		else if(Global.platform == "ios")
		{
			if(Global.language == "pt")
				UM_ShareUtility.ShareMedia("Telvovo Pop-Up Book", "Telvovo Pop-Up Book", shareTextureiosPt); // pt
			else
				UM_ShareUtility.ShareMedia("Telvovo Pop-Up Book", "Telvovo Pop-Up Book", shareTextureiosEng); // en
		}
	}
	
	void onBtnHate(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleHate.x == 0)
				oldScaleHate = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleHate.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleHate.x*1.2f, "y", oldScaleHate.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleHate.x, "y", oldScaleHate.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnHateDelay", 0.5f);
			}
		}
	}
	
	void onBtnHateDelay()
	{
		// Opens the store rating page on Android or iOS; the tap has no effect on other platforms.
		if(Global.platform == "android")
			AndroidNativeUtility.OpenAppRatingPage("market://details?id=com.example.app");
		else if(Global.platform == "ios")
			IOSNativeUtility.RedirectToAppStoreRatingPage();
	}
	
	void onBtnHotsite(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			if(oldScaleHotSite.x == 0)
				oldScaleHotSite = prt.targetObj.gameObject.transform.localScale;
			
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleHotSite.x)
			{	
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleHotSite.x*1.2f, "y", oldScaleHotSite.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleHotSite.x, "y", oldScaleHotSite.y, "easetype", "easeOutElastic"));
			
				Invoke("onBtnHotSiteDelay", 0.5f);
			}
		}
	}
	
	void onBtnHotSiteDelay()
	{
		Global.countHotsite++;
		
		if(Global.platform == "facebook")
		{
			Application.ExternalCall( "carregaURL", "http://www.hotsite.example/" );
		}
		else
		{
			Application.OpenURL("http://www.hotsite.example/");
		}
	}
	
	/// <summary>
	/// Invoked 0.2 s after OnEnter so the toggle handlers start reacting only after the toggles
	/// have been synced.
	/// </summary>
	void liberaBtns()
	{
		esperandoOnEnter = true;
	}
	
	/// <summary>
	/// Rewrites the event to NO_CHANGE; because the info is passed by ref, the caller sees the
	/// changed event.
	/// </summary>
	void NoChange(ref POINTER_INFO prt)
	{
		prt.evt = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
	}
		
	public override void OnEnter()
	{
		// Clears the purchase flag so a result from an earlier visit does not trigger the
		// celebration.
		bComprou = false;
		
		if(Global.free == false)
		{
			txtTextRestore.gameObject.SetActive(false);
			txtResultado.gameObject.SetActive(true);
			txtResultado.Text = "" + AlertMessages.GetText("comprajaresgatada");
		}
		else
		{
			txtResultado.gameObject.SetActive(false);
		}
		
		
		if(Global.platform == "ios")
		{
			// On iOS the restore button's parent is moved to x = -10000, out of view, and the top
			// group is shifted to x = -41 to fill the gap.
			btnRestore.transform.parent.transform.localPosition = new Vector3(-10000, 0, 0);
			grupoCima.gameObject.transform.localPosition = new Vector3(-41, 0, 0);
		}
			
		// Blocks the toggle handlers before VerifyCheckBoxes changes the toggle states; liberaBtns
		// lifts the block.
		esperandoOnEnter = false;
			
		txtVersao.Text = Global.versao;
			
		// The fullscreen button is pushed off screen on any platform other than "facebook".
		if(Global.platform != "facebook")
			btnFull.transform.localPosition = new Vector3(-10000, 0, 0);
			
		bMudouAlgo = false;
			
		if(Global.platform == "facebook")
		{
			bg.gameObject.SetActiveRecursively(false);
		}
			
		// Run before liberaBtns so the toggles show the Global settings without those changes
		// being handled as user input.
		VerifyCheckBoxes();
		
		Invoke("liberaBtns", 0.2f);
		
		mostraSocial();
	}
	
	void mostraSocial()
	{
	}
	
	/// <summary>
	/// Slides the language frame to local x = posX over 0.5 s; stopping its running tweens first
	/// keeps an earlier move from competing with the new one.
	/// </summary>
	public void moveMolduraLanguage(float posX)
	{
		iTween.Stop(molduraLanguage.gameObject);
		iTween.MoveTo(molduraLanguage.gameObject, iTween.Hash("time", 0.5f, "x", posX, "isLocal", true, "easetype", "easeInOutBack"));
	}
		
	/// <summary>
	/// Syncs each toggle from its Global flag: true selects state 0 and false selects state 1.
	/// Called from OnEnter while the toggle handlers are blocked.
	/// </summary>
	void VerifyCheckBoxes()
	{
		if(Global.bEffect == true)
		{
			btnSFX.SetToggleState(0);
		}
		else
		{
			btnSFX.SetToggleState(1);
		}
		
		if(Global.bMusic == true)
		{
			btnTrilha.SetToggleState(0);
		}
		else
		{
			btnTrilha.SetToggleState(1);
		}
		
		if(Global.bLocucao == true)
		{
			btnLocucao.SetToggleState(0);
		}
		else
		{
			btnLocucao.SetToggleState(1);
		}
			
		if(Global.bTilt2 == true)
		{
			btnTilt.SetToggleState(0);
		}
		else
		{
			btnTilt.SetToggleState(1);
		}
		
		if(Global.bShare == true)
		{
			btnShareHome.SetToggleState(0);
		}
		else
		{
			btnShareHome.SetToggleState(1);
		}
	}
}
