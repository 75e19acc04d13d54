// The start: the scenes the code loads, each built as the smallest object tree the code looks up.
using System;
using System.Reflection;
using UnityEngine;
using Vuforia;

/// <summary>
/// Registers with the engine stand-in the scenes the code loads: "LoadingInicial", "Loading",
/// "audiosplash" and the home scene (Global.homeCenaProjeto), plus the page prefabs and the RV
/// screen. Each builder places the project's components where the code expects them, keeps the
/// names the code matches, and leaves the rest to Placeholders.Fill.
/// </summary>
public static class Scenes
{
	/// <summary>Layer of the clickable 3D objects (Home.Update and the gaze pick 1 &lt;&lt; 17).</summary>
	public const int Layer3D = 17;
	/// <summary>Layer of the GUI colliders (Home.mouseOnGui casts 1 &lt;&lt; 15 from guiCameraL).</summary>
	public const int LayerGui = 15;

	public static void RegisterAll()
	{
		Player.RegisterScene("LoadingInicial", BuildLoadingInicial);
		Player.RegisterScene("Loading", BuildLoading);
		Player.RegisterScene("audiosplash", BuildAudioSplash);
		Player.RegisterScene(Global.homeCenaProjeto, BuildHome);
		Pages.RegisterAll();
		SceneRV.Register();
	}

	// ---------------------------------------------------------------- small scenes

	/// <summary>SocialLanlenor alone: its Awake sends the player through "Loading".</summary>
	public static void BuildLoadingInicial()
	{
		GameObject root = Root("LoadingInicial");
		Placeholders.Add<SocialLanlenor>(Placeholders.Child(root, "SocialLanlenor"));
		Cam(Placeholders.Child(root, "Camera"));
		Finish(root);
	}

	/// <summary>Loading: loads Global.destScene 0.2 s after Start.</summary>
	public static void BuildLoading()
	{
		GameObject root = Root("Loading");
		Placeholders.Add<Loading>(Placeholders.Child(root, "Loading"));
		Cam(Placeholders.Child(root, "Camera"));
		Finish(root);
	}

	/// <summary>The splash: GUILoading with its graphic, background, text group and GUI camera.</summary>
	public static void BuildAudioSplash()
	{
		GameObject root = Root("audiosplash");
		GameObject go = Placeholders.Child(root, "GUILoading");
		GUILoading loading = Placeholders.Add<GUILoading>(go);
		loading.graphic = Button(go, "graphic", false);
		loading.loadingBackground = Button(go, "loadingBackground", false);
		loading.groupText = Placeholders.Child(go, "groupText");
		loading.cameraGui = Placeholders.Child(root, "cameraGui");
		Cam(loading.cameraGui);
		Finish(root);
	}

	// ---------------------------------------------------------------- the home scene

	/// <summary>
	/// The book's home scene. The 3D world sits around the origin, at the scale the code's camera
	/// pose implies (TesteAnimacao.positionCameraTiltInit: the camera 0.14 from the book). The GUI
	/// lives far off at x = 1000 in front of its own camera (guiCameraL), its home buttons at the
	/// screen edges so they never cover the 3D objects.
	/// </summary>
	public static void BuildHome()
	{
		GameObject root = Root(Global.homeCenaProjeto);

		// ---- sound
		GameObject audioGO = Placeholders.Child(root, "AudioContainer");
		AudioController audio = Placeholders.Add<AudioController>(audioGO);
		foreach (FieldInfo f in typeof(AudioController).GetFields())
		{
			if (f.FieldType == typeof(AudioSource))
			{
				f.SetValue(audio, Placeholders.Add<AudioSource>(Placeholders.Child(audioGO, f.Name)));
			}
		}
		Placeholders.Child(root, "CubeAnimation");

		// ---- 3D world
		GameObject cenario = Placeholders.Child(root, "Cenario");

		// camera rig: Home.objeto3D moves to the cameraContainer* poses
		GameObject objeto3D = Placeholders.Child(cenario, "objeto3D");
		GameObject cameras3DPai = Placeholders.Child(objeto3D, "cameras3DPai");
		GameObject cam3DGO = Placeholders.Child(cameras3DPai, "Camera3D");
		cam3DGO.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
		cam3DGO.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
		Camera camera3D = Cam(cam3DGO);
		Camera camera3DMira = Cam(Placeholders.Child(cam3DGO, "camera3DMira"));
		Camera camera3DR = Cam(Placeholders.Child(cam3DGO, "camera3DR"));
		GameObject mira3D = Far(cam3DGO, "miraToRaycast3D");

		// VR head: alinhaRVRA turns it (resetaOrientacao), Cardboard/CardboardHead land on "Head"
		GameObject alinhaRVRA = Placeholders.Child(objeto3D, "alinhaRVRA");
		alinhaRVRA.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
		GameObject head = Placeholders.Child(alinhaRVRA, "Head");
		head.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
		GameObject vrLGO = Placeholders.Child(head, "vrCameraL");
		Camera vrCameraL = Cam(vrLGO);
		vrCameraL.rect = new Rect(0f, 0f, 0.5f, 1f);
		Camera vrCameraLMira = Cam(Placeholders.Child(vrLGO, "vrCameraLMira"));
		vrCameraLMira.rect = new Rect(0f, 0f, 0.5f, 1f);
		GameObject miraRV = Far(vrLGO, "miraToRaycastRV");
		GameObject vrRGO = Placeholders.Child(head, "vrCameraR");
		Camera vrCameraR = Cam(vrRGO);
		vrCameraR.rect = new Rect(0.5f, 0f, 0.5f, 1f);
		Camera vrCameraRMira = Cam(Placeholders.Child(vrRGO, "vrCameraRMira"));
		vrLGO.SetActive(false);
		vrRGO.SetActive(false);

		// AR camera: fBtnRA activates cameraAR's parent on first use
		GameObject arGO = Placeholders.Child(objeto3D, "ARCamera");
		arGO.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
		arGO.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
		Camera cameraAR = Cam(Placeholders.Child(arGO, "cameraAR"));
		GameObject miraRA = Far(cameraAR.gameObject, "miraToRaycastRA");
		Camera cameraARMira = Cam(Placeholders.Child(arGO, "cameraARMira"));
		Camera cameraARL = Cam(Placeholders.Child(arGO, "LeftARCamera"));
		Camera cameraARR = Cam(Placeholders.Child(arGO, "RighARCamera"));
		Camera cameraARMiraL = Cam(Placeholders.Child(arGO, "cameraARMiraL"));
		Camera cameraARMiraR = Cam(Placeholders.Child(arGO, "cameraARMiraR"));
		foreach (Camera c in arGO.GetComponentsInChildren<Camera>(true))
		{
			c.enabled = false;
		}
		arGO.SetActive(false);
		// Vuforia's behaviour on the AR camera; UpdateProjection hands its projection to the stereo eyes
		Placeholders.Add<VuforiaBehaviour>(cameraAR.gameObject);
		UpdateProjection projecao = Placeholders.Add<UpdateProjection>(arGO);
		projecao.mLeftCamera = cameraARL.gameObject;
		projecao.mRightCamera = cameraARR.gameObject;
		// the AR pointer: objLookAtMiraLonge turns from the AR camera to the covered virtual button,
		// its long trigger touches what lies between
		GameObject lookAt = Placeholders.Child(cameraAR.gameObject, "objLookAtMiraLonge");
		GameObject raio = Placeholders.Child(lookAt, "raioMira");
		BoxCollider raioBox = Placeholders.Add<BoxCollider>(raio);
		raioBox.isTrigger = true;
		raioBox.center = new Vector3(0f, 0f, 0.1f);
		raioBox.size = new Vector3(0.002f, 0.002f, 0.2f);
		Placeholders.Add<Rigidbody>(raio).isKinematic = true;
		Placeholders.Add<ColisaoTriggerObjTelvovo>(raio);

		// the book (TesteAnimacao's object: escondeHomeTutoVR scales it to zero)
		GameObject livroGO = Placeholders.Child(cenario, "Livro");
		TesteAnimacao ta = Placeholders.Add<TesteAnimacao>(livroGO);
		ta.livro0 = Placeholders.Add<Animation>(Placeholders.Child(livroGO, "livro0"));
		ta.livroAtualIndice = Placeholders.Add<Animation>(Placeholders.Child(livroGO, "livroAtualIndice"));
		ta.livroCollider = Clickable(livroGO, "livroCollider", new Vector3(0f, 0.005f, 0f), new Vector3(0.05f, 0.01f, 0.035f));
		ta.livroBalaoJogar = Placeholders.Child(livroGO, "livroBalaoJogar");
		ta.livroBalaoJogar.transform.localPosition = new Vector3(0f, 0.02f, 0f);
		ta.containerLivros = Placeholders.Child(livroGO, "containerLivros");
		ta.mochila = Clickable(Placeholders.Child(livroGO, "MochilaPai"), "Mochila", new Vector3(-0.045f, 0.01f, 0.015f), new Vector3(0.02f, 0.02f, 0.02f)).GetComponent<BoxCollider>();
		ta.oculos = Clickable(Placeholders.Child(livroGO, "OculosPai"), "Oculos", new Vector3(0.045f, 0.01f, 0.015f), new Vector3(0.02f, 0.02f, 0.02f)).GetComponent<BoxCollider>();
		ta.camera = Clickable(Placeholders.Child(livroGO, "CameraPai"), "Camera", new Vector3(0f, 0.01f, 0.035f), new Vector3(0.015f, 0.015f, 0.015f)).GetComponent<BoxCollider>();
		GameObject containers = Placeholders.Child(cenario, "CameraContainers");
		ta.cameraContainerHome = Placeholders.Child(containers, "cameraContainerHome");
		ta.cameraContainerZero = Placeholders.Child(containers, "cameraContainerZero");
		ta.cameraContainerZeroRAHome = Placeholders.Child(containers, "cameraContainerZeroRAHome");
		ta.cameraContainerLivro = Placeholders.Child(containers, "cameraContainerLivro");
		ta.openDiveSensorGO = head;
		ta.goCameraGyroiOS = head;
		ta.txtDesc = Text(Placeholders.Child(Placeholders.Child(root, "txtDescGrupo"), "txtDescPai"), "txtDesc");

		// the character: Jogador on "Personagem", its clickable child "Jogador"
		GameObject waypoints = Placeholders.Child(cenario, "Waypoints");
		GameObject personagem = Placeholders.Child(cenario, "Personagem");
		personagem.transform.localPosition = new Vector3(0.03f, 0f, -0.02f);
		Jogador jogador = Placeholders.Add<Jogador>(personagem);
		// Telvovo (0.03 tall) walks under two of his heights a second: a page turn's two walks take
		// over the second after which the page left hides its congratulation (escondeCongrats)
		jogador.velocidade = 0.05f;
		Clickable(personagem, "Jogador", new Vector3(0f, 0.015f, 0f), new Vector3(0.015f, 0.03f, 0.015f));
		jogador.charAnimation = Placeholders.Add<Animation>(Placeholders.Child(personagem, "charAnimation"));
		jogador.meshPlayer = Placeholders.Child(personagem, "meshPlayer").transform;
		string[] titulos = { "Normal", "Chef", "Mecanico", "Astronauta", "Dentista", "Arqueologo", "Buy", "Final" };
		jogador.profissoes = new Profissao[titulos.Length];
		for (int i = 0; i < titulos.Length; i++)
		{
			Profissao p = new Profissao();
			p.titulo = titulos[i];
			p.vWaypoint = Placeholders.Child(waypoints, "waypoint" + titulos[i]).transform;
			p.vWaypoint.localPosition = new Vector3(0.02f + 0.002f * i, 0f, -0.02f);
			jogador.profissoes[i] = p;
		}

		// Home on "2Home": the balloon carries its text, so its scale shows in `show`
		GameObject homeGO = Placeholders.Child(root, "2Home");
		Home home = Placeholders.Add<Home>(homeGO);
		home.objeto3D = objeto3D;
		home.waypoint = Placeholders.Child(waypoints, "waypoint").transform;
		home.waypoint.localPosition = personagem.transform.localPosition;
		home.waypointCenter = Placeholders.Child(waypoints, "waypointCenter").transform;
		home.waypointCenterInicio = Placeholders.Child(waypoints, "waypointCenterInicio").transform;
		home.waypointCenterInicio.localPosition = new Vector3(0.01f, 0f, -0.02f);
		home.waypointLadoLivro = Placeholders.Child(waypoints, "waypointLadoLivro").transform;
		home.waypointLadoLivro.localPosition = personagem.transform.localPosition;
		home.assistente = Placeholders.Child(personagem, "assistente").transform;
		home.assistente.localPosition = new Vector3(0f, 0.035f, 0f);
		home.balaoAssistente = Placeholders.Child(cenario, "balaoAssistente");
		home.txtBalaoAssistente = Text(home.balaoAssistente, "txtBalaoAssistente");
		home.spriteBalaoAssistente = Placeholders.Add<PackedSprite>(Placeholders.Child(home.balaoAssistente, "spriteBalaoAssistente"));
		// the confetti of a won page: showCongrats turns its emission on, escondeCongratsBtn off
		ParticleSystem confete = Placeholders.Add<ParticleSystem>(Placeholders.Child(cenario, "Confete"));
		confete.enableEmission = false;
		home.vConfeti = new ParticleSystem[] { confete };

		// the backpack / book menu
		GameObject trofeusGO = Placeholders.Child(cenario, "Trofeus");
		Trofeus trofeus = Placeholders.Add<Trofeus>(trofeusGO);
		trofeus.paginaEsquerda = Placeholders.Child(trofeusGO, "paginaEsquerda");
		trofeus.vBtn = new UIButton[8];
		trofeus.vSprite = new PackedSprite[8];
		for (int i = 0; i < 8; i++)
		{
			trofeus.vBtn[i] = Button(trofeus.paginaEsquerda, "ItemMochila", false);
			trofeus.vSprite[i] = Placeholders.Add<PackedSprite>(Placeholders.Child(trofeus.vBtn[i].gameObject, "sprite" + i));
			Placeholders.Add<MeshRenderer>(trofeus.vSprite[i].gameObject);
		}
		trofeus.btnDireita = Button(trofeus.paginaEsquerda, "btnDireita", false);
		trofeus.btnEsquerda = Button(trofeus.paginaEsquerda, "btnEsquerda", false);
		trofeus.btnVoltar = Button(trofeus.paginaEsquerda, "btnVoltar", false);
		trofeus.txtPaginacao = Text(trofeus.paginaEsquerda, "txtPaginacao");
		trofeus.blockLivro = Placeholders.Child(trofeusGO, "blockLivro");
		// the item view (scaled in with the item), with its way back
		trofeus.containerObjeto = Placeholders.Child(cenario, "containerObjeto");
		trofeus.btnVoltarOrbit = Button(trofeus.containerObjeto, "btnVoltarOrbit", false);
		trofeus.transformOrbit = Placeholders.Child(cenario, "transformOrbit");

		// ---- GUI (GuiFixaTelvovo on "GUIFixo"), far from the 3D world
		GameObject gui = Placeholders.Child(root, "GUIFixo");
		gui.transform.localPosition = new Vector3(1000f, 0f, 0f);
		GuiFixaTelvovo gft = Placeholders.Add<GuiFixaTelvovo>(gui);
		GameObject guiCamGO = Placeholders.Child(gui, "guiCameraL");
		guiCamGO.transform.localPosition = new Vector3(0f, 0f, -10f);
		gft.guiCameraL = Cam(guiCamGO);
		gft.guiCameraL.cullingMask = 1 << LayerGui;
		gft.objeto3D = objeto3D;
		gft.cameras3DPai = cameras3DPai;
		gft.camera3D = camera3D;
		gft.camera3DMira = camera3DMira;
		gft.camera3DR = camera3DR;
		gft.vrCameraL = vrCameraL;
		gft.vrCameraLMira = vrCameraLMira;
		gft.vrCameraR = vrCameraR;
		gft.vrCameraRMira = vrCameraRMira;
		gft.cameraAR = cameraAR;
		gft.cameraARMira = cameraARMira;
		gft.cameraARL = cameraARL;
		gft.cameraARR = cameraARR;
		gft.cameraARMiraL = cameraARMiraL;
		gft.cameraARMiraR = cameraARMiraR;
		gft.alinhaRVRA = alinhaRVRA;
		gft.objLookAtMiraLonge = lookAt;
		gft.cameraToRaycast = cam3DGO;
		gft.cameraToRaycast3D = cam3DGO;
		gft.cameraToRaycastRV = vrLGO;
		gft.cameraToRaycastRA = cameraAR.gameObject;
		gft.miraToRaycast = mira3D;
		gft.miraToRaycast3D = mira3D;
		gft.miraToRaycastRV = miraRV;
		gft.miraToRaycastRA = miraRA;
		gft.cubemapBranco = Placeholders.Child(cenario, "cubemapBranco");
		Placeholders.Add<MeshRenderer>(gft.cubemapBranco).material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.5f));
		GameObject orbitGO = cam3DGO;
		gft.mouseOrbit3D = Placeholders.Add<MouseOrbit>(orbitGO);
		gft.mouseOrbit3D.target = livroGO.transform;
		gft.mouseOrbit3D.distance = TesteAnimacao.positionCameraTiltInit.magnitude;
		gft.mouseOrbit3D.iniY = TesteAnimacao.rotationCameraTiltInit.x;
		gft.mouseOrbitVR = Placeholders.Add<MouseOrbitVR>(orbitGO);
		gft.mouseOrbitVR.target = livroGO.transform;
		gft.mouseOrbitVR.cameraVRAndroid = head;
		gft.mouseOrbitVR.cameraVR = head;
		gft.mouseOrbitVR.distance = gft.mouseOrbit3D.distance;
		gft.mouseOrbitVR.enabled = false;

		// home buttons (TesteAnimacao's), each under its own parent, at the screen edges
		GameObject hud = Placeholders.Child(gui, "HUD");
		GameObject grupoRA = Placeholders.Child(hud, "grupoRA");
		ta.btnOptions = HudButton(hud, "btnOptions", -8f, 4.5f);
		ta.btnPublish = HudButton(hud, "btnPublish", -6f, 4.5f);
		ta.btnBuyGui = HudButton(hud, "btnBuyGui", -4f, 4.5f);
		ta.btnHome = HudButton(hud, "btnHome", -8f, 2.5f);
		ta.btnRA = HudButton(grupoRA, "btnRA", 8f, 4.5f);
		ta.btnTouch = HudButton(grupoRA, "btnTouch", 8f, 2.5f);
		ta.btnRARV = HudButton(hud, "btnRARV", 6f, 4.5f);
		ta.btnPrev = HudButton(hud, "btnPrev", -8f, -4.5f);
		ta.btnNext = HudButton(hud, "btnNext", 8f, -4.5f);
		ta.btnBuy = HudButton(hud, "btnBuy", 6f, -4.5f);
		UIButton btnFocus = Button(ta.btnRA.transform.parent.gameObject, "btnFocus", true);
		btnFocus.transform.localPosition = new Vector3(0f, -1f, 0f);
		Placeholders.Add<BtnNextFocus>(btnFocus.gameObject);
		ta.txtTouchOff = Text(ta.btnTouch.gameObject, "txtTouchOff");
		ta.txtTouchOn = Text(ta.btnTouch.gameObject, "txtTouchOn");
		ta.txtBuyInit = Text(ta.btnBuy.gameObject, "txtBuyInit");
		ta.txtBuyFinish = Text(ta.btnBuy.gameObject, "txtBuyFinish");
		ta.txtContador = Text(Placeholders.Child(hud, "txtContadorPai"), "txtContador");
		// the VR buttons float before the recentred head (alinhaRVRA turns 180), on the gaze's interface layer 12
		GameObject guiVR = Placeholders.Child(alinhaRVRA, "GUIVR");
		guiVR.transform.localPosition = new Vector3(0f, 0.03f, 0.05f);
		guiVR.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		gft.orientacaoBtn = Button(Placeholders.Child(guiVR, "orientacaoBtnPai"), "orientacaoBtn", false);
		gft.orientacaoBtn.transform.parent.localPosition = new Vector3(0f, -15f, 0f);
		gft.btnVoltar = Button(Placeholders.Child(guiVR, "btnVoltarPai"), "btnVoltar", false);
		gft.btnVoltar.transform.localPosition = new Vector3(15f, 0f, 0f);
		gft.btnVRTelas = Button(gft.btnVoltar.transform.parent.gameObject, "btnVRTelas", false);
		gft.btnVRTelas.transform.localPosition = new Vector3(-15f, 0f, 0f);
		gft.textoVRTelas = Text(gft.btnVRTelas.gameObject, "textoVRTelas");
		gft.btnVoltarRetratil = Button(Placeholders.Child(gft.btnVoltar.transform.parent.gameObject, "btnVoltarRetratilPai"), "btnVoltarRetratil", false);
		foreach (UIButton b in new UIButton[] { gft.orientacaoBtn, gft.btnVoltar, gft.btnVRTelas, gft.btnVoltarRetratil })
		{
			b.gameObject.layer = 12;
			Placeholders.Add<BoxCollider>(b.gameObject).size = new Vector3(10f, 10f, 1f);
		}

		// panels: GUIManager and its UIPanelManager, one child UIPanel per page
		GameObject guiManagerGO = Placeholders.Child(gui, "GUIManager");
		UIPanelManager manager = Placeholders.Add<UIPanelManager>(guiManagerGO);
		GUIManager guiManager = Placeholders.Add<GUIManager>(guiManagerGO);
		guiManager.panelManager = manager;
		gft.pagesManager = manager;
		manager.initialPanel = Panel(guiManagerGO, "Lixo");
		Panel(guiManagerGO, "Home");
		Panel(guiManagerGO, "Loja");
		Idade idade = Page<Idade>(guiManagerGO, "Idade");
		idade.btnRespostas = new UIButton[3];
		for (int i = 0; i < idade.btnRespostas.Length; i++)
		{
			idade.btnRespostas[i] = Button(Placeholders.Child(idade.gameObject, "btnResposta" + i + "Pai"), "btnResposta" + i, false);
			Text(idade.btnRespostas[i].gameObject, "txtResposta" + i);
		}
		Options options = Page<Options>(guiManagerGO, "Options");
		options.molduraLanguage = Placeholders.Child(options.gameObject, "molduraLanguage");
		string[] linguas = { "btnBR", "btnEUA", "btnEsp", "btnAle" };
		for (int i = 0; i < linguas.Length; i++)
		{
			GameObject radio = Placeholders.Child(options.gameObject, linguas[i]);
			radio.transform.localPosition = new Vector3(-3f + 2f * i, -3f, 0f);
			Placeholders.Add<UIRadioBtn>(radio);
			Placeholders.Add<BtnLingua>(radio).container = gui;
		}
		// the page's title in the chosen language, and a language-bound graphic (state 1 = pt) that BtnLingua refreshes
		LanguageText titulo = Placeholders.Add<LanguageText>(Text(options.gameObject, "txtTitulo").gameObject);
		titulo.portugueseText = "Opções";
		titulo.englishText = "Options";
		titulo.espanishText = "Opciones";
		Placeholders.Add<LanguageButton>(Button(options.gameObject, "logoLingua", false).gameObject);
		Page<BuyGui>(guiManagerGO, "BuyGui");
		Page<TutoVR>(guiManagerGO, "TutoVR");
		Page<TutoVRMore>(guiManagerGO, "TutoVRMore");
		Page<SemGyro>(guiManagerGO, "SemGyro");
		Page<TutoModos>(guiManagerGO, "TutoModos");
		Page<TutoRA>(guiManagerGO, "TutoModosRA");
		UIPanel sair = Panel(guiManagerGO, "0Sair");

		// SocialLanlenor: exit dialog buttons ("2BtnSIM" = yes)
		SocialLanlenor social = Placeholders.Add<SocialLanlenor>(Placeholders.Child(root, "SocialLanlenor"));
		social.btnSairSim = Button(sair.gameObject, "2BtnSIM", false);
		social.btnSairNao = Button(sair.gameObject, "2BtnNAO", false);

		Placeholders.Add<GameBillingManagerTelvovo>(Placeholders.Child(root, "GameBillingManagerTelvovo"));

		// ---- AR: markers, their tracking handlers, RAShowTag and the virtual buttons
		GameObject raGO = Placeholders.Child(root, "RAShowTag");
		RAShowTag raShowTag = Placeholders.Add<RAShowTag>(raGO);
		raShowTag.id = new bool[2];
		InputVirtualButton ivb = Placeholders.Add<InputVirtualButton>(Placeholders.Child(root, "InputVirtualButton"));
		DefaultTrackableEventHandler[] handlers = new DefaultTrackableEventHandler[2];
		// marker 1's tiles lie, seen from the AR camera, behind Mochila, Oculos, Jogador and nothing
		Vector3[] tiles1 = { new Vector3(-0.054f, 0f, -0.006f), new Vector3(0.054f, 0f, -0.006f), new Vector3(0.04f, 0f, -0.066f), new Vector3(0f, 0f, -0.06f) };
		for (int m = 1; m <= 2; m++)
		{
			GameObject target = Placeholders.Child(root, "aparelho" + m);
			ImageTargetBehaviour itb = Placeholders.Add<ImageTargetBehaviour>(target);
			itb.TrackableName = "aparelho" + m;
			handlers[m - 1] = Placeholders.Add<DefaultTrackableEventHandler>(target);
			handlers[m - 1].raShowTag = raShowTag;
			if (m == 1)
			{
				gft.imageTargetBehaviour = itb;
			}
			GameObject vbs = Placeholders.Child(target, "virtualButtons" + m);
			for (int i = 0; i < 4; i++)
			{
				GameObject vb = Placeholders.Child(vbs, "vb" + m + "_" + i);
				vb.transform.localPosition = m == 1 ? tiles1[i] : new Vector3(-0.03f + 0.02f * i, 0f, -0.04f);
				Placeholders.Add<VirtualButtonBehaviour>(vb).VirtualButtonName = "" + i;
				Placeholders.Add<MeshRenderer>(vb);
			}
			if (m == 1)
			{
				ivb.virtualButtons = vbs;
			}
			else
			{
				ivb.virtualButtons2 = vbs;
			}
		}
		gft.trackable = handlers[0];
		gft.trackable2 = handlers[1];

		// ---- music: "Trilha" is a root of its own (Musica keeps it across loads)
		GameObject trilha = new GameObject("Trilha");
		trilha.SetActive(false);
		Placeholders.Add<Musica>(trilha);

		// every UIPanelManager field points at the one manager
		foreach (Component c in root.GetComponentsInChildren<Component>(true))
		{
			Wire(c, typeof(UIPanelManager), manager);
		}
		Placeholders.Fill(root, false);
		Placeholders.Fill(trilha, false);

		// run-time state the code sets itself: no placeholder there
		ta.livroAtual = null;
		ta.livroAnterior = null;
		ta.itemInseridoCongrats = null;
		ta.openDiveSensor = null;
		ta.soundClip = null;
		trofeus.itemInserido = null;
		home.goDrag = null;

		trilha.SetActive(true);
		root.SetActive(true);
	}

	// ---------------------------------------------------------------- helpers

	/// <summary>The scene's root, kept inactive while the tree is built (no Awake yet).</summary>
	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		return root;
	}

	static void Finish(GameObject root)
	{
		Placeholders.Fill(root, false);
		root.SetActive(true);
	}

	static Camera Cam(GameObject go)
	{
		Camera c = Placeholders.Add<Camera>(go);
		c.nearClipPlane = 0.001f;
		return c;
	}

	/// <summary>A gaze target point ahead of a camera: the code casts from the camera through it.</summary>
	static GameObject Far(GameObject cam, string name)
	{
		GameObject go = Placeholders.Child(cam, name);
		go.transform.localPosition = new Vector3(0f, 0f, 1f);
		return go;
	}

	/// <summary>A clickable 3D object: layer 17 and a box collider.</summary>
	static GameObject Clickable(GameObject parent, string name, Vector3 position, Vector3 size)
	{
		GameObject go = Placeholders.Child(parent, name);
		go.transform.localPosition = position;
		go.layer = Layer3D;
		Placeholders.Add<BoxCollider>(go).size = size;
		return go;
	}

	/// <summary>An EZ GUI button (with a renderer, as the code reads .renderer); a collider on the GUI layer if tapped on screen.</summary>
	static UIButton Button(GameObject parent, string name, bool collider)
	{
		GameObject go = Placeholders.Child(parent, name);
		UIButton b = Placeholders.Add<UIButton>(go);
		Placeholders.Add<MeshRenderer>(go);
		if (collider)
		{
			go.layer = LayerGui;
			Placeholders.Add<BoxCollider>(go);
		}
		return b;
	}

	/// <summary>A home-screen button: "&lt;name&gt;Pai" (the code scales it) at (x, y) in front of the GUI camera, the button in it.</summary>
	static UIButton HudButton(GameObject hud, string name, float x, float y)
	{
		GameObject pai = Placeholders.Child(hud, name + "Pai");
		pai.transform.localPosition = new Vector3(x, y, 0f);
		return Button(pai, name, true);
	}

	static SpriteText Text(GameObject parent, string name)
	{
		GameObject go = Placeholders.Child(parent, name);
		Placeholders.Add<MeshRenderer>(go);
		return Placeholders.Add<SpriteText>(go);
	}

	static UIPanel Panel(GameObject manager, string name)
	{
		return Placeholders.Add<UIPanel>(Placeholders.Child(manager, name));
	}

	/// <summary>A panel carrying a page, and the page's own controls under it, named as its fields.</summary>
	static T Page<T>(GameObject manager, string name) where T : UIPage
	{
		UIPanel panel = Panel(manager, name);
		T page = Placeholders.Add<T>(panel.gameObject);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(page) != null)
			{
				continue;
			}
			GameObject go;
			if (f.FieldType == typeof(UIButton))
			{
				f.SetValue(page, Button(Placeholders.Child(panel.gameObject, f.Name + "Pai"), f.Name, false));
			}
			else if (f.FieldType == typeof(UIStateToggleBtn) || f.FieldType == typeof(UIRadioBtn) || f.FieldType == typeof(PackedSprite))
			{
				go = Placeholders.Child(Placeholders.Child(panel.gameObject, f.Name + "Pai"), f.Name);
				Placeholders.Add<MeshRenderer>(go);
				f.SetValue(page, go.AddComponent(f.FieldType));
			}
			else if (f.FieldType == typeof(SpriteText))
			{
				f.SetValue(page, Text(Placeholders.Child(panel.gameObject, f.Name + "Pai"), f.Name));
			}
		}
		return page;
	}

	/// <summary>Points a null field of that type at value.</summary>
	static void Wire(Component c, Type type, object value)
	{
		if (c == null || c.GetType().Assembly != typeof(TesteAnimacao).Assembly)
		{
			return;
		}
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.FieldType == type && f.GetValue(c) == null)
				{
					f.SetValue(c, value);
				}
			}
		}
	}
}
