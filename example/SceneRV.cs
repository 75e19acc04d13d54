// The start: the RV product screen's scene (GuiFixa with IntroRV, MenuRV, the content pages and
// HUD), built as the smallest object tree the code looks up. Art is never drawn.
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

/// <summary>
/// The older "RV" product screen. The VR head sits at the origin looking along +z; the VR menus
/// (layer 12, the gaze interface layer) stand 3 units in front of it, the product model (its
/// parts on layer 17, the layer taps and gaze pick) 2 units in front, the cinema screen behind
/// them. The 2D camera-mode bar (layer 15, the layer that blocks taps) is seen by the GUI camera
/// far above the world. Two markers, "aparelho1" and "aparelho2", each with three virtual
/// buttons, stand for the AR side.
/// </summary>
public static class SceneRV
{
	public const string Name = "RV";

	/// <summary>Layers the code tests: 12 gaze interface, 15 screen GUI, 17 picked objects.</summary>
	const int Interface = 12;
	const int GuiTela = 15;
	const int Clicavel = 17;

	/// <summary>The content pages and the panel each MenuRV button brings in (btn1..btn9).</summary>
	public static readonly string[] Conteudos = { "Foto3D", "Foto2D", "Foto360", "Video3D", "Video2D", "Video360", "ProdutoVR", "VoltarRA", "ProdutoPFS" };

	/// <summary>The product's parts (HUD.componente / GuiFixa.goObjParaColidir); 3, 6 and 9 start textured.</summary>
	public static readonly string[] Partes = { "placa", "tomada", "processador", "celulares", "bateria", "antena", "cinema001", "TV", "camera", "microfone" };

	public static void Register()
	{
		Player.RegisterScene(Name, Build);
	}

	static void Build()
	{
		List<GameObject> roots = new List<GameObject>();

		// Music and sounds, found by name ("Trilha", "AudioContainer").
		GameObject trilha = new GameObject("Trilha");
		Placeholders.Add<Musica>(trilha);
		roots.Add(trilha);
		// One AudioSource per sound, on a child named like it (the log names the object).
		GameObject audio = new GameObject("AudioContainer");
		AudioController sons = Placeholders.Add<AudioController>(audio);
		foreach (System.Reflection.FieldInfo f in typeof(AudioController).GetFields())
		{
			if (f.FieldType == typeof(AudioSource))
			{
				f.SetValue(sons, Placeholders.Add<AudioSource>(Pages.Obj(audio, f.Name, 0f, 0f, 0f)));
			}
		}
		roots.Add(audio);

		GameObject guiFixaGO = new GameObject("GUIFixa");
		roots.Add(guiFixaGO);
		GuiFixa gf = Placeholders.Add<GuiFixa>(guiFixaGO);

		// ------------------------------------------------------------- cameras
		// VR head: the gaze ray starts at cameraToRaycastRV and passes through miraToRaycastRV,
		// one unit ahead of it.
		GameObject camerasVR = Pages.Obj(null, "CamerasVR", 0f, 0f, 0f);
		roots.Add(camerasVR);
		gf.camerasVRPai = camerasVR;
		GameObject cabeca = Pages.Obj(camerasVR, "CameraToRaycastRV", 0f, 0f, 0f);
		Placeholders.Add<Camera>(cabeca);
		gf.cameraToRaycastRV = cabeca;
		gf.miraToRaycastRV = Pages.Obj(cabeca, "MiraToRaycastRV", 0f, 0f, 1f);
		gf.vrCameraL = Cam(cabeca, "VRCameraL", -0.03f, new Rect(0f, 0f, 0.5f, 1f));
		gf.vrCameraR = Cam(cabeca, "VRCameraR", 0.03f, new Rect(0.5f, 0f, 0.5f, 1f));
		gf.vrCameraL.cullingMask = (1 << 11) | (1 << Interface) | (1 << Clicavel);
		gf.vrCameraR.cullingMask = (1 << 11) | (1 << Interface) | (1 << Clicavel);
		gf.miraVR = Pages.Obj(cabeca, "MiraVR", 0f, 0f, 3f);
		// 2D photos and videos hang from this pivot so they follow the view.
		gf.pivotCameras = Pages.Obj(cabeca, "PivotCameras", 0f, 0f, 0f);
		// The start is the VR menu, so the picking camera is the head.
		gf.cameraToRaycast = gf.cameraToRaycastRV;
		gf.miraToRaycast = gf.miraToRaycastRV;

		// Orbit camera of the 3D modes (off until a 3D mode turns it on).
		GameObject cameras3D = Pages.Obj(null, "Cameras3D", 0f, 0f, 0f);
		roots.Add(cameras3D);
		gf.cameras3DPai = cameras3D;
		gf.camera3D = Cam(cameras3D, "Camera3D", 0f, new Rect(0f, 0f, 1f, 1f));
		gf.camera3DR = Cam(cameras3D, "Camera3DR", 0.03f, new Rect(0.5f, 0f, 0.5f, 1f));
		gf.cameraToRaycast3D = gf.camera3D.gameObject;
		gf.miraToRaycast3D = Pages.Obj(gf.camera3D.gameObject, "MiraToRaycast3D", 0f, 0f, 1f);

		// AR camera (Vuforia) with its stereo eyes, and the video background.
		GameObject arCamera = Pages.Obj(null, "ARCamera", 0f, 0f, 0f);
		roots.Add(arCamera);
		gf.cameraAR = Placeholders.Add<Camera>(arCamera);
		Placeholders.Add<VuforiaBehaviour>(arCamera);
		gf.cameraToRaycastRA = arCamera;
		gf.miraToRaycastRA = Pages.Obj(arCamera, "MiraToRaycastRA", 0f, 0f, 1f);
		gf.miraAR = Pages.Obj(arCamera, "MiraAR", 0f, 0f, 1f);
		UpdateProjection projecao = Placeholders.Add<UpdateProjection>(arCamera);
		projecao.mLeftCamera = Cam(arCamera, "LeftARCamera", -0.03f, new Rect(0f, 0f, 0.5f, 1f)).gameObject;
		projecao.mRightCamera = Cam(arCamera, "RighARCamera", 0.03f, new Rect(0.5f, 0f, 0.5f, 1f)).gameObject;
		gf.updateProjection = projecao;
		GameObject bg = Pages.Obj(null, "BGCamera", 0f, 0f, 0f);
		roots.Add(bg);
		gf.bgCamera = Placeholders.Add<Camera>(bg);
		gf.bgCameraL = Cam(bg, "BGCameraL", -0.03f, new Rect(0f, 0f, 0.5f, 1f));
		gf.bgCameraR = Cam(bg, "BGCameraR", 0.03f, new Rect(0.5f, 0f, 0.5f, 1f));
		GameObject plano = Pages.Visivel(bg, "BackgroundPlane", 0f, 0f, 10f);
		gf.videoTextureBehaviour = Placeholders.Add<VideoTextureBehaviour>(plano);
		// Not in AR at the start (fVoltarCinema's state).
		gf.cameraAR.enabled = false;
		arCamera.SetActive(false);
		gf.bgCamera.enabled = false;
		bg.SetActive(false);

		// ------------------------------------------------------------- world
		gf.pivot3D = Pages.Obj(null, "Pivot3D", 0f, 0f, 0f);
		roots.Add(gf.pivot3D);
		gf.cenario3D = Pages.Obj(gf.pivot3D, "Cenario3D", 0f, 0f, 0f);
		gf.cinema = Pages.Visivel(gf.cenario3D, "Cinema", 0f, 0f, 6f);
		gf.telaFoto = Pages.Visivel(gf.cenario3D, "TelaFoto", 0f, 0f, 5.9f);
		gf.telaVideo = Pages.Visivel(gf.cenario3D, "TelaVideo", 0f, 0f, 5.9f);
		gf.telaFoto.SetActive(false);
		gf.telaVideo.SetActive(false);
		gf.skybox = Pages.Visivel(null, "Skybox", 0f, 0f, 0f);
		gf.skyboxVideo = Pages.Visivel(null, "SkyboxVideo", 0f, 0f, 0f);
		gf.skybox.SetActive(false);
		gf.skyboxVideo.SetActive(false);
		gf.tarjas = Pages.Visivel(null, "Tarjas", 0f, 0f, 1f);
		roots.Add(gf.skybox);
		roots.Add(gf.skyboxVideo);
		roots.Add(gf.tarjas);
		gf.objLookAtMiraLonge = Pages.Obj(null, "ObjLookAtMiraLonge", 0f, 0f, 0f);
		roots.Add(gf.objLookAtMiraLonge);

		// The reticle: GuiFixa moves and scales miraAnim's parent.
		GameObject miraPivot = Pages.Obj(null, "MiraPivot", 0f, 0f, 3f);
		roots.Add(miraPivot);
		gf.miraAnim = Placeholders.Add<PackedSprite>(Pages.Visivel(miraPivot, "MiraAnim", 0f, 0f, 0f));
		gf.mira = Placeholders.Add<PackedSprite>(Pages.Visivel(miraPivot, "Mira", 0f, 0f, 0f));
		gf.miraAnimToque = Placeholders.Add<PackedSprite>(Pages.Visivel(miraPivot, "MiraAnimToque", 0f, 0f, 0f));
		gf.txtMira = Placeholders.Add<SpriteText>(Pages.Obj(miraPivot, "TxtMira", 0f, -0.1f, 0f));

		// The product: its parts are what taps and gaze swap between wire and opaque. Each part
		// has a base (HUD.baseComponente) under it.
		InputVirtualButton ivb;
		GameObject primeiroAlvo;
		GameObject marcadores = BuildMarcadores(out ivb, out primeiroAlvo);
		roots.Add(marcadores);
		gf.inputVirtualButton = ivb;
		gf.objeto3D = Pages.Obj(null, "Objeto3D", 0f, 0f, 2f);
		roots.Add(gf.objeto3D);
		gf.objeto3DPivotDeslocamento = Pages.Obj(gf.objeto3D, "Objeto3DPivotDeslocamento", 0f, 0f, 0f);
		GameObject transp = Pages.Visivel(gf.objeto3DPivotDeslocamento, "Objeto3DTransp", 0f, 0f, 0.3f);
		ivb.objeto3DTransp = transp;
		GameObject[] partes = new GameObject[Partes.Length];
		GameObject[] bases = new GameObject[Partes.Length];
		for (int i = 0; i < Partes.Length; i++)
		{
			float x = -0.9f + (i % 5) * 0.45f;
			float y = i < 5 ? 0.25f : -0.25f;
			partes[i] = Pages.Visivel(gf.objeto3DPivotDeslocamento, Partes[i], x, y, 0f);
			BoxCollider box = Placeholders.Add<BoxCollider>(partes[i]);
			box.size = new Vector3(0.3f, 0.3f, 0.1f);
			partes[i].layer = Clicavel;
			// The parts start opaque: the "placa" material (the tomada its own "tomada_render").
			partes[i].GetComponent<MeshRenderer>().material = Partes[i] == "tomada" ? ivb.mObjetoOpacoTomada : ivb.mObjetoOpaco;
			bases[i] = Pages.Visivel(partes[i], "base_" + Partes[i], 0f, -0.18f, 0f);
		}
		gf.goObjParaColidir = partes;
		gf.vFrameColidiu = new float[partes.Length];
		// Not shown at the start (the cinema menu).
		gf.objeto3D.SetActive(false);

		// The 3D orbit control (MouseOrbit) and the VR one (MouseOrbitVR) both move camera3D
		// around the product; the 3D modes turn one of them on.
		MouseOrbit orbit = Placeholders.Add<MouseOrbit>(gf.camera3D.gameObject);
		orbit.target = gf.objeto3D.transform;
		orbit.distance = 2f;
		orbit.enabled = false;
		orbit.mainCameraContainer = cameras3D.transform;
		MouseOrbitVR orbitVR = Placeholders.Add<MouseOrbitVR>(gf.camera3D.gameObject);
		orbitVR.target = gf.objeto3D.transform;
		orbitVR.distance = 2f;
		orbitVR.cameraVRAndroid = cabeca;
		orbitVR.cameraVR = cabeca;
		orbitVR.enabled = false;
		gf.mouseOrbit3D = orbit;
		gf.mouseOrbitVR = orbitVR;
		cameras3D.SetActive(false);

		// ------------------------------------------------------------- AR state
		GameObject raGO = Pages.Obj(null, "RAShowTag", 0f, 0f, 0f);
		roots.Add(raGO);
		RAShowTag ra = Placeholders.Add<RAShowTag>(raGO);
		ra.id = new bool[2];
		ra.mIconeEncontrouTag = Pages.Visivel(raGO, "IconeEncontrouTag", 0f, 0f, 0f);
		ra.processador = partes[2];
		ra.enabled = false;
		gf.raShowTag = ra;
		gf.trackable = primeiroAlvo.GetComponent<DefaultTrackableEventHandler>();
		gf.imageTargetBehaviour = primeiroAlvo.GetComponent<ImageTargetBehaviour>();

		// ------------------------------------------------------------- panels
		GameObject managerGO = Pages.Obj(guiFixaGO, "GUIManager", 0f, 0f, 0f);
		UIPanelManager manager = Placeholders.Add<UIPanelManager>(managerGO);
		GUIManager guiManager = Placeholders.Add<GUIManager>(managerGO);
		guiManager.panelManager = manager;
		gf.pagesManager = manager;
		orbit.guiManager = manager;
		orbitVR.guiManager = manager;
		orbitVR.cameraVRiOS = cabeca;
		ivb.camera = gf.cameraAR;
		ra.guiManager = manager;

		// IntroRV: "continuar" shows the logo (a panel inside the intro).
		GameObject intro = Painel(managerGO, "IntroRV");
		IntroRV introRV = Placeholders.Add<IntroRV>(intro);
		introRV.pagesManager = manager;
		introRV.btnContinuar = Botao(intro, "btnContinuar", 0f, -0.6f, Interface);
		GameObject logo = Pages.Obj(intro, "Logo", 0f, 0.3f, 0f);
		introRV.pLogo = Placeholders.Add<UIPanel>(logo);
		Pages.Visivel(logo, "LogoImagem", 0f, 0f, 0f);
		logo.SetActive(false);
		manager.initialPanel = intro.GetComponent<UIPanel>();

		// MenuRV: nine buttons in a 3 × 3 grid, one per content.
		GameObject menu = Painel(managerGO, "MenuRV");
		MenuRV menuRV = Placeholders.Add<MenuRV>(menu);
		menuRV.pagesManager = manager;
		menuRV.guiFixaRV = gf;
		UIButton[] bts = new UIButton[9];
		for (int i = 0; i < 9; i++)
		{
			// The centre stays free: the head's resting gaze must not fall on a button.
			float[] linhas = { 0.7f, 0.35f, -0.35f };
			bts[i] = Botao(menu, "btn" + (i + 1), -1.1f + (i % 3) * 1.1f, linhas[i / 3], Interface);
		}
		menuRV.btn1 = bts[0];
		menuRV.btn2 = bts[1];
		menuRV.btn3 = bts[2];
		menuRV.btn4 = bts[3];
		menuRV.btn5 = bts[4];
		menuRV.btn6 = bts[5];
		menuRV.btn7 = bts[6];
		menuRV.btn8 = bts[7];
		menuRV.btn9 = bts[8];

		// Lixo: the "no dialog" panel of the 3D mode; its page is the HUD (the wire-frame parts).
		GameObject lixo = Painel(managerGO, "Lixo");
		HUD hud = Placeholders.Add<HUD>(lixo);
		hud.guiFixaModos = gf;
		hud.raShowTag = ra;
		hud.componente = partes;
		hud.baseComponente = bases;
		hud.mWire = ivb.mObjetoWire;
		hud.mTexture = ivb.mObjetoOpaco;
		hud.mTextureCelulares = Pages.Mat("celulares_render");
		hud.processador = partes[2];
		hud.componenteTelinha = Pages.Visivel(gf.objeto3DPivotDeslocamento, "Telinha", 0f, 0f, 0.05f);
		hud.componenteTelinhaTv = Pages.Visivel(gf.objeto3DPivotDeslocamento, "TelinhaTv", 0.45f, 0f, 0.05f);
		hud.setaTutorial = Pages.Visivel(lixo, "SetaTutorial", 0f, 0f, 0f);
		hud.vTitulo = Placeholders.Add<SpriteText>(Pages.Obj(hud.setaTutorial, "Titulo", 0f, 0.05f, 0f));
		hud.vDesc = Placeholders.Add<SpriteText>(Pages.Obj(hud.setaTutorial, "Descricao", 0f, 0f, 0f));
		hud.spriteIcone = Placeholders.Add<PackedSprite>(Pages.Obj(hud.setaTutorial, "Icone", -0.1f, 0f, 0f));
		hud.vComponenteStr = Textos("Parte");
		hud.vComponenteStrMotoG = Textos("Parte (G)");
		// The language buttons follow the language (state 1 = pt).
		GameObject linguas = Pages.Obj(lixo, "Linguas", 1.2f, -1f, 0f);
		string[] nomesLingua = { "btnBR", "btnEUA", "btnEsp" };
		for (int i = 0; i < nomesLingua.Length; i++)
		{
			UIButton b = Placeholders.Add<UIButton>(Pages.Obj(linguas, nomesLingua[i], i * 0.2f, 0f, 0f));
			Placeholders.Add<LanguageButton>(b.gameObject);
		}

		// The back panels of the camera modes and the content pages: each back button returns to
		// the menu (ConteudoBasico / ConteudoBasicoVideo).
		foreach (string nome in new string[] { "VoltarRA", "VoltarOrbit", "VoltarFPS", "Foto3D", "Foto2D", "Foto360", "ProdutoVR", "ProdutoPFS" })
		{
			GameObject p = Painel(managerGO, nome);
			ConteudoBasico cb = Placeholders.Add<ConteudoBasico>(p);
			cb.pagesManager = manager;
			cb.guiFixaRV = gf;
			cb.btn1 = Botao(p, "btnVoltar" + nome, 0f, -1f, Interface);
			// The optional second and third back buttons are not shown on these pages.
			cb.btn2 = Botao(p, nome + "_btn2", 0f, -1.4f, Interface);
			cb.btn3 = Botao(p, nome + "_btn3", 0f, -1.8f, Interface);
			cb.btn2.gameObject.SetActive(false);
			cb.btn3.gameObject.SetActive(false);
		}
		foreach (string nome in new string[] { "Video3D", "Video2D", "Video360" })
		{
			GameObject p = Painel(managerGO, nome);
			ConteudoBasicoVideo cbv = Placeholders.Add<ConteudoBasicoVideo>(p);
			cbv.pagesManager = manager;
			cbv.guiFixaRV = gf;
			cbv.btn1 = Botao(p, "btnVoltar" + nome, 0f, -1f, Interface);
			cbv.btnPlay = Botao(p, "btnPlay" + nome, -0.6f, -1f, Interface);
			cbv.btnPause = Botao(p, "btnPause" + nome, 0.6f, -1f, Interface);
		}

		// ------------------------------------------------------------- screen GUI (camera modes)
		// The GUI camera looks at the 2D bar far above the world; the bar's buttons are on layer 15,
		// which blocks taps on the 3D objects behind them.
		GameObject gui2D = Pages.Obj(guiFixaGO, "GUI2D", 0f, 100f, 0f);
		gf.guiCameraL = Cam(gui2D, "GUICameraL", 0f, new Rect(0f, 0f, 0.5f, 1f));
		gf.guiCameraR = Cam(gui2D, "GUICameraR", 0.03f, new Rect(0.5f, 0f, 0.5f, 1f));
		GameObject barra = Pages.Obj(gui2D, "Barra", 0f, -1.3f, 4f);
		// Shown when its local y is exactly 0 (GuiFixa's test): its transitions slide it down off
		// the screen and back.
		GameObject cameras = Pages.Obj(barra, "PanelCameras", 0f, 0f, 0f);
		gf.panelCameras = Placeholders.Add<UIPanel>(cameras);
		gf.panelCameras.dismissOffset = new Vector3(0f, -5f, 0f);
		gf.btnMenuRetratil = Botao(cameras, "btnMenuRetratil", -1.8f, 0f, GuiTela);
		gf.btnMenuRetratil.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		GameObject filho = Pages.Obj(cameras, "PanelCamerasFilho", 0f, 0f, 0f);
		gf.panelCamerasFilho = Placeholders.Add<UIPanel>(filho);
		gf.btnCameraRV = Botao(filho, "btnCameraRV", -1.4f, 0f, GuiTela);
		gf.txtBtnRV = Placeholders.Add<SpriteText>(Pages.Obj(gf.btnCameraRV.gameObject, "txtBtnRV", 0f, 0f, -0.01f));
		gf.txtBtnRV.Text = "VR ON";
		gf.btnCamera3D = Botao(filho, "btnCamera3D", -1.0f, 0f, GuiTela);
		gf.btnCameraRA = Botao(filho, "btnCameraRA", -0.6f, 0f, GuiTela);
		gf.btnCameraRVRA = Botao(filho, "btnCameraRVRA", -0.2f, 0f, GuiTela);
		GameObject voltar = Pages.Obj(barra, "PanelVoltar", 1.6f, 0f, 0f);
		gf.panelVoltar = Placeholders.Add<UIPanel>(voltar);
		gf.btnVoltar = Botao(voltar, "btnVoltar", 0f, 0f, GuiTela);
		voltar.SetActive(false);

		foreach (GameObject root in roots)
		{
			Placeholders.Fill(root, false);
		}
		// The markers only log here: RAShowTag reports to the book's Home (home.guiFixa,
		// home.testeAnimacao), which this screen does not have, so the tracking handlers keep
		// their optional raShowTag unset (Fill would point it at the one RAShowTag).
		foreach (DefaultTrackableEventHandler h in marcadores.GetComponentsInChildren<DefaultTrackableEventHandler>(true))
		{
			h.raShowTag = null;
		}
		// Without a panel manager RAShowTag skips its "all markers lost" fallback, which calls the
		// book's GuiFixaTelvovo through Home; GuiFixa's own buttons and the menu lead out of AR here.
		ra.guiManager = null;
	}

	/// <summary>
	/// The two markers ("aparelho1", "aparelho2"), each an image target with the tracking handler
	/// and three virtual buttons named "0".."2" for the code (the objects are named
	/// "aparelhoN_vbK" so the host can tell them apart), and the InputVirtualButton that reads them.
	/// </summary>
	static GameObject BuildMarcadores(out InputVirtualButton ivb, out GameObject primeiroAlvo)
	{
		GameObject raiz = Pages.Obj(null, "Marcadores", 0f, 0f, 0f);
		GameObject[] grupos = new GameObject[2];
		primeiroAlvo = null;
		for (int m = 0; m < 2; m++)
		{
			string nome = "aparelho" + (m + 1);
			GameObject alvo = Pages.Obj(raiz, nome, m * 0.5f, 0f, 0f);
			if (primeiroAlvo == null)
			{
				primeiroAlvo = alvo;
			}
			ImageTargetBehaviour itb = Placeholders.Add<ImageTargetBehaviour>(alvo);
			itb.TrackableName = nome;
			Placeholders.Add<DefaultTrackableEventHandler>(alvo);
			grupos[m] = Pages.Obj(alvo, "VirtualButtons", 0f, 0f, 0f);
			for (int k = 0; k < 3; k++)
			{
				GameObject vbGO = Pages.Visivel(grupos[m], nome + "_vb" + k, -0.1f + k * 0.1f, 0f, 0f);
				VirtualButtonBehaviour vb = Placeholders.Add<VirtualButtonBehaviour>(vbGO);
				vb.VirtualButtonName = "" + k;
			}
		}
		ivb = Placeholders.Add<InputVirtualButton>(raiz);
		ivb.virtualButtons = grupos[0];
		ivb.virtualButtons2 = grupos[1];
		ivb.mObjetoOpaco = Pages.Mat("placa");
		ivb.mObjetoOpacoTomada = Pages.Mat("tomada_render");
		ivb.mObjetoWire = Pages.Mat("assetsWire");
		ivb.mObjetoTransp = Pages.Mat("assetsTransp");
		return raiz;
	}

	// ----------------------------------------------------------------- helpers


	static Camera Cam(GameObject parent, string name, float x, Rect rect)
	{
		GameObject go = Pages.Obj(parent, name, x, 0f, 0f);
		Camera c = Placeholders.Add<Camera>(go);
		c.rect = rect;
		return c;
	}

	/// <summary>A VR panel 3 units in front of the head, with the transitions GUIManager hooks.</summary>
	static GameObject Painel(GameObject manager, string name)
	{
		GameObject go = Pages.Obj(manager, name, 0f, 0f, 3f);
		Placeholders.Add<UIPanel>(go);
		return go;
	}

	/// <summary>A button with a box on the given layer (12 for gaze, 15 for the screen bar).</summary>
	static UIButton Botao(GameObject parent, string name, float x, float y, int layer)
	{
		GameObject go = Pages.Obj(parent, name, x, y, 0f);
		go.layer = layer;
		BoxCollider box = Placeholders.Add<BoxCollider>(go);
		box.size = new Vector3(0.35f, 0.25f, 0.05f);
		Placeholders.Add<MeshRenderer>(go).material = Pages.Mat("m_" + name);
		return Placeholders.Add<UIButton>(go);
	}

	static ComponenteStr[] Textos(string prefixo)
	{
		ComponenteStr[] v = new ComponenteStr[Partes.Length];
		for (int i = 0; i < v.Length; i++)
		{
			v[i] = new ComponenteStr();
			v[i].titulo = new string[] { prefixo + " " + Partes[i] };
			v[i].descricao = new string[] { "" };
		}
		return v;
	}

}
