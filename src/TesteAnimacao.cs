/*
 * Drives a pop-up book scene in which the player walks between pages. It restores saved progress,
 * settings and usage counters from PlayerPrefs, builds the page list from comma-separated
 * sequences, and animates the cover, page prefabs, camera holder and on-screen buttons with iTween
 * and the Animation component. Navigation has two steps that share page, strContinue and bCenter:
 * a button handler hides the buttons, sets those fields and moves the waypoint, then
 * continuaPaginacao turns the page through continuaNext or continuaPrev and, on its next call,
 * shows the new page's buttons through voltaBtns. Page turns chain Invoke delays that build the
 * new prefab, wire its profession script, play its clips and destroy the previous page. Other
 * paths record page completion through mostraDialogo, handle purchases that swap the demo list for
 * the full one, toggle the Vuforia AR camera and virtual touch, capture and share a screenshot,
 * and open the options/trophy view.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class TesteAnimacao : UIPage {
	public SocialLanlenor socialLanlenor;
	public GameBillingManagerTelvovo loja;
	public GameObject setaTuto;
	public GameObject openDiveSensorGO;
	public Cardboard openDiveSensor;
	public GameObject goCameraGyroiOS;
	public UIButton btnTutoSimShare;
	public UIButton btnTutoNaoShare;
	public UIButton btnTutoSimOptions;
	public UIButton btnTutoNaoOptions;
	public UIButton btnTutoFechar1;
	public UIButton btnTutoFechar2;
	public Trofeus trofeus;
	public Animation livro0;
	public Animation livroAtual;
	public Animation livroAnterior;
	public GameObject livroBalaoJogar;
	public Animation livroAtualIndice;
	public MeshRenderer paginaLivro0Direita;
	public MeshRenderer paginaLivro0Esquerda;
	/// <summary>
	/// Holds the type of the page on screen (a vSequencia entry) or "Home" on the closed book;
	/// voltaBtns sets it, and compraPadrao reads it to tell whether a purchase finished on the Buy
	/// page.
	/// </summary>
	public string estado = "Home";
	public BoxCollider oculos;
	public BoxCollider mochila;
	public BoxCollider camera;
	public GameObject cameraContainerHome;
    public GameObject cameraContainerZero;
	public GameObject cameraContainerZeroRAHome;
    public GameObject cameraContainerLivro;
	public Home home;
	public GameObject livroCollider;
	public UIButton btnNext;
	public UIButton btnPrev;
	public UIButton btnHome;
	public UIButton btnBuy;
	public UIButton btnBuyGui;
	public SpriteText txtBuyInit;
	public SpriteText txtBuyFinish;
	/// <summary>
	/// While true, the home arrow tutorial stays up; clicouItemMenuLivroAberto clears it, after
	/// which liberaClickLivro schedules the arrow to shrink again and
	/// posicionaSetaTutorialMenuTrofeu stops placing it.
	/// </summary>
	private bool bSetaHomeUmaVez = true;
	/// <summary>
	/// Used as the iTween delay before the tutorial arrow shrinks. With the usual 0.5 s grow delay
	/// and 0.5 s grow time, the arrow is fully shown from 1 s to 2 s.
	/// </summary>
	private float timeSetaTutorial = 2f;
	public UIButton btnOptions;
	public UIButton btnRA;
	public SpriteText txtRAPercent;
	public SpriteText txtStartRA;
	public UIButton btnTouch;
	public SpriteText txtTouchOff;
	public SpriteText txtTouchOn;
	public UIButton btnRARV;
	public UIButton btnPublish;
	public GameObject containerLivros;
	public SpriteText txtPaginacao;
	public SpriteText txtDesc;
	public SpriteText txtContador;
	public PackedSprite spriteContadorAntes;
	public PackedSprite spriteContadorDepois;
	/// <summary>
	/// Astronaut page counter: iniciaInteratividadeLivro resets iContador to 0 and sets maxContador
	/// to 3, which the two sprites show as 0/3.
	/// </summary>
	public int iContador;
	public int maxContador;
	/// <summary>
	/// Page types indexed by page. Both source strings start and end with a comma, so Split gives
	/// an empty entry at index 0 and at the last index. Index 0 serves as the closed-book home, and
	/// real pages run from 1 to Length-2: 1 to 42 in the full list of 44 entries, and 1 to 6 in the
	/// demo list of 8.
	/// </summary>
	public string[] vSequencia;
    /// <summary>
    /// Parallel to vSequencia and of the same length; gives the content name for each page. A story
    /// page and the game page after it share a name (index 2 Historia and index 3 Chef both use
    /// ChefBolo), which is why story pages get an extra prefix in their save keys.
    /// </summary>
    public string[] vSequenciaLoad;
	/// <summary>
	/// Full page order: story pages alternate with profession pages, Normal comes first and Final
	/// last. While Global.free is true, the demo strings below replace both lists (see
	/// splitStringFree).
	/// </summary>
	public static string sequenciaLivros = ",Normal,Historia,Chef,Historia,Mecanico,Historia,Astronauta,Historia,Dentista,Historia,Arqueologo,Historia,Chef,Historia,Mecanico,Historia,Astronauta,Historia,Dentista,Historia,Arqueologo,Historia,Chef,Historia,Mecanico,Historia,Astronauta,Historia,Dentista,Historia,Arqueologo,Historia,Chef,Historia,Mecanico,Historia,Dentista,Historia,Arqueologo,Historia,Chef,Final,";
	private string sequenciaLivrosDemo = ",Normal,Historia,Chef,Historia,Mecanico,Buy,";
	public static string sequenciaLivrosToLoad = ",Normal,ChefBolo,ChefBolo,MecanicoCarro,MecanicoCarro,Astronauta1,Astronauta1,Dentista1,Dentista1,ArqueologoDino,ArqueologoDino,ChefPeixe,ChefPeixe,MecanicoGeladeira,MecanicoGeladeira,Astronauta2,Astronauta2,Dentista2,Dentista2,ArqueologoEsfinge,ArqueologoEsfinge,ChefPizza,ChefPizza,MecanicoBike,MecanicoBike,Astronauta3,Astronauta3,Dentista3,Dentista3,ArqueologoMumia,ArqueologoMumia,ChefSteak,ChefSteak,MecanicoRelogio,MecanicoRelogio,Dentista4,Dentista4,ArqueologoVaso,ArqueologoVaso,ChefSundae,ChefSundae,Final,";
	private string sequenciaLivrosDemoToLoad = ",Normal,ChefBolo,ChefBolo,MecanicoCarro,MecanicoCarro,Buy,";
	/// <summary>
	/// When not empty, montaItens jumps to the first page whose load name equals this value and
	/// then clears it; the value "Buy" also opens the cover first.
	/// </summary>
	public static string forcaPagina = "";
	/// <summary>
	/// Fixed camera pose that Start applies when tilt control (Global.bTilt2) is off and the orbit
	/// script is disabled.
	/// </summary>
	public static Vector3 positionCameraTiltInit = new Vector3(0f, 0.06241726f, 0.1266767f);
	public static Vector3 rotationCameraTiltInit = new Vector3(28.86153f, 180f, 0f);
	/// <summary>
	/// Per-page seen flags and counts, sized from the full sequence in Start and never resized, so
	/// they also cover the shorter demo list. vJaPageCount is what gets saved; on load vJaPage is
	/// derived from it (count &gt; 0), and during play it is set directly.
	/// </summary>
	public bool[] vJaPage;
	public int[] vJaPageCount;
	/// <summary>
	/// Index into vSequencia and vSequenciaLoad of the current page; 0 is the closed book.
	/// </summary>
	public int page;
	public bool bLiberado = false;
	public bool bLivroOptions;
	public bool bDentroMochila;
	/// <summary>
	/// True while a page turn is pending: continuaPaginacao performs the turn and clears it, and
	/// its next call only shows the buttons.
	/// </summary>
	public bool bCenter = true;
	public bool bWaiPointInit = true;
	public bool bWaiPointVoltaLadoLivro = true;
	public GameObject txtTutoVR;
	public bool bTutoVR;
	/// <summary>
	/// Holds the last throwaway instance created to load a page prefab ahead of time;
	/// fDeletarMemoria destroys it five seconds later.
	/// </summary>
	private GameObject deletarGOMemoria;
	private bool bTutoNormal1x;
	public GameObject publishSomeGameObjects;
	/// <summary>
	/// Screenshot filled by GetScreenshot and passed to the share call in PostScreenshot.
	/// </summary>
	Texture2D tex;
	/// <summary>
	/// bFirstTime marks that the AR camera objects were activated, bDelayFirstTime that one second
	/// has passed since then, and the third flag that Update has made its single attempt to start
	/// the camera device.
	/// </summary>
	private bool bFirstTime;
	private bool bDelayFirstTime;
	private bool bForcaIniciarRABugOrdemInicializacao;
	/// <summary>
	/// Marks pages whose prefab has already been preloaded, so each page is preloaded at most once
	/// per session.
	/// </summary>
	private bool[] vJaPageMemoria;
	private bool bMandeiChegueiBuy;
	private int iTxtDesc;
	private string txtDescStrTemp;
	private string[] vTxtDescStr;
	private float timeRegistrado;
	public AudioSource locucao;
	public AudioClip soundClip;
	public GameObject congratsScale;
	public GameObject congratsContainer;
	public Animation congratsEn;
	public Animation congratsPt;
	public Animation congratsEs;
	public GameObject itemInseridoCongrats;
	public AstronautaScript astronauta;
	public MecanicoScript mecanico;
	public ArqueologoScript arqueologo;
	public ChefScript chef;
	public DentistaScript dentista;
	public NormalScript normal;
	public BuyScript buy;
	public HistoriaScript historia;
	public bool bPisoAlpha;
	private bool bMandeiChegueiFinal;
	/// <summary>
	/// "dir" when the pending turn goes forward and "esq" when it goes back. continuaPaginacao
	/// chooses continuaNext or continuaPrev from it, and montaItens uses it to pick the destroy
	/// delay.
	/// </summary>
	private string strContinue = "dir";
	private float timeDialogo = -1f;
	private string dialogoToShowDelay = "";
	private float incrementoAlpha = 0.002f;

	/// <summary>
	/// Enters the VR tutorial. It shows the tutorial text at full scale and the assistant balloon
	/// with its prompt, collapses this page object and the page container to zero scale, and
	/// disables the book collider. It then puts the arrow on the assistant with its local z set to
	/// 0; voltaHomeTutoVR reverses each step.
	/// </summary>
	public void escondeHomeTutoVR(){
		bTutoVR = true;
		txtTutoVR.gameObject.SetActiveRecursively(true);
        txtTutoVR.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("miraemmim").ToUpper ();
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));

		gameObject.transform.localScale = new Vector3(0,0,0);
		containerLivros.transform.localScale = new Vector3(0,0,0);
		livroCollider.SetActive(false);
		iTween.Stop(setaTuto.gameObject);
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
		setaTuto.gameObject.transform.position = home.assistente.gameObject.transform.position;
		setaTuto.gameObject.transform.localPosition = new Vector3(setaTuto.gameObject.transform.localPosition.x,setaTuto.gameObject.transform.localPosition.y,0);
	}
	/// <summary>
	/// Leaves the VR tutorial. The text shrinks over 0.5 s and escondeTxtTutoVR deactivates it at
	/// 1.2 s, after the shrink has ended. The page object and the book container grow back from 0.5
	/// s and 0.9 s.
	/// </summary>
	public void voltaHomeTutoVR(){
		bTutoVR = false;
		iTween.ScaleTo(gameObject, iTween.Hash("delay",0.5f, "time",1f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutElastic"));
		iTween.ScaleTo(containerLivros.gameObject, iTween.Hash("delay",0.9f, "time",1f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutElastic"));
		iTween.ScaleTo(txtTutoVR.gameObject, iTween.Hash("delay",0, "time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		Invoke("escondeTxtTutoVR",1.2f);
		livroCollider.SetActive(true);
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
	}
	private void escondeTxtTutoVR(){
		txtTutoVR.gameObject.SetActiveRecursively(false);
	}

	// Use this for initialization
	void Start () {
		// Start first collapses every button group, the congratulation holders and the cover to
		// zero scale or hides them, so later code can reveal each with an iTween scale animation.
		txtTutoVR.gameObject.SetActiveRecursively(false);
		livroCollider.SetActive(false);
		trofeus.containerObjeto.transform.localScale = new Vector3(0, 0, 0.01f);
		trofeus.blockLivro.gameObject.SetActive(false);
		trofeus.gameObject.SetActiveRecursively(false);
		btnNext.transform.parent.transform.localScale = Vector3.zero;
		btnPrev.transform.parent.transform.localScale = Vector3.zero;
		btnHome.transform.parent.transform.localScale = Vector3.zero;
		btnRA.transform.parent.transform.localScale = Vector3.zero;
		btnTouch.transform.parent.transform.localScale = Vector3.zero;
		txtTouchOff.gameObject.SetActive(true);
		txtTouchOn.gameObject.SetActive(false);
		btnRARV.transform.parent.transform.localScale = Vector3.zero;
		btnPublish.transform.parent.transform.localScale = Vector3.zero;
		btnBuyGui.transform.parent.transform.localScale = Vector3.zero;
		txtContador.transform.parent.transform.localScale = Vector3.zero;
		btnOptions.transform.parent.transform.localScale = Vector3.zero;
		btnBuy.transform.parent.transform.localScale = Vector3.zero;
		txtBuyFinish.gameObject.SetActive(false);
		txtDesc.transform.parent.transform.parent.transform.localScale = Vector3.zero;
		camera.transform.parent.transform.localScale = Vector3.zero;
		mochila.transform.parent.transform.localScale =  Vector3.zero;
		oculos.transform.parent.transform.localScale =  Vector3.zero;
		livro0.gameObject.transform.localScale = Vector3.zero;
		livroAtualIndice.gameObject.SetActiveRecursively(false);
		// Loop clips run on layer 0 and the entrada/saida clips on layer 1. CrossFade fades out
		// only clips of its own layer, so an entry or exit clip plays over the loop instead of
		// stopping it (see showCongrats).
		congratsEn["loop"].layer = 0;
		congratsEn["entrada"].layer = 1;
		congratsEn["saida"].layer = 1;
		congratsEs["loop"].layer = 0;
		congratsEs["entrada"].layer = 1;
		congratsEs["saida"].layer = 1;
		congratsPt["loop"].layer = 0;
		congratsPt["entrada"].layer = 1;
		congratsPt["saida"].layer = 1;
		congratsScale.gameObject.transform.localScale =  new Vector3(0f, 0f, 0.001f);
		congratsEn.gameObject.SetActiveRecursively(false);
		congratsEs.gameObject.SetActiveRecursively(false);
		congratsPt.gameObject.SetActiveRecursively(false);
        home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("Normal").ToUpper ();
		home.spriteBalaoAssistente.gameObject.SetActive(false);
		setaTuto.transform.localScale = Vector3.zero;
		page = 0;

		// detecta se banca é free ou completa
		if(Global.platform == "ios" || Global.myNameTest != ""){
			Global.free = false;
		} else {
			if(PlayerPrefs.HasKey("free")){
				if(PlayerPrefs.GetString("free") == "1"){
					Global.free = true;
				} else {
					Global.free = false;
				}
			}
		}
		Debug.Log("Global.free "+Global.free);
		// The arrays are sized from the full sequences here, before splitStringFree may switch to
		// the shorter demo lists, so they are large enough for either list.
		vSequencia = sequenciaLivros.Split (',');
		vSequenciaLoad = sequenciaLivrosToLoad.Split (',');
		vJaPage = new bool[vSequencia.Length];
		vJaPageMemoria = new bool[vSequencia.Length];
		vJaPageCount = new int[vSequencia.Length];
		for(int i = 0; i < vSequencia.Length; i++){
			// Story pages get "_Historia" before the load name because they share load names with
			// the next game page: index 2 reads "_HistoriaChefBolo" and index 3 reads "_ChefBolo".
			// setSave builds the keys the same way.
			string idLoadTemp = "_"+vSequenciaLoad[i];
			if(vSequencia[i] == "Historia"){
				idLoadTemp = "_Historia"+vSequenciaLoad[i];
			}
			if (PlayerPrefs.HasKey (idLoadTemp)) { //total de keys salvos
				vJaPageCount[i] = PlayerPrefs.GetInt(idLoadTemp);
				if (vJaPageCount[i] > 0){
					vJaPage [i] = true;
				} else {
					vJaPage [i] = false;
				}
			}  else {
				vJaPageCount[i] = 0;
				vJaPage [i] = false;
			}
			// Indices 0 to 5 are always treated as seen with a count of 1, whatever was saved. In
			// the full list these are the home slot, Normal, and the first Historia, Chef,
			// Historia and Mecanico pages.
			if(i<=5){
				vJaPageCount[i] = 1;
				vJaPage [i] = true;
			}
			vJaPageMemoria[i] = false;
		}
		splitStringFree ();
		// Settings are stored as "1"/"0" strings; a missing key leaves the Global value as it was.
		if (PlayerPrefs.HasKey ("bMusic")) {
			if(PlayerPrefs.GetString ("bMusic") == "1"){
				Global.bMusic = true;
			} else {
				Global.bMusic = false;
			}
		}
		if (PlayerPrefs.HasKey ("bEffect")) {
			if(PlayerPrefs.GetString ("bEffect") == "1"){
				Global.bEffect = true;
			} else {
				Global.bEffect = false;
			}
		}
		if (PlayerPrefs.HasKey ("bLocucao")) {
			if(PlayerPrefs.GetString ("bLocucao") == "1"){
				Global.bLocucao = true;
			} else {
				Global.bLocucao = false;
			}
		}
		if (PlayerPrefs.HasKey ("bTilt2")) {
			if(PlayerPrefs.GetString ("bTilt2") == "1"){
				Global.bTilt2 = true;
			} else {
				Global.bTilt2 = false;
			}
		}
		// With tilt off, the orbit script is disabled and the camera is placed at the fixed pose
		// from positionCameraTiltInit and rotationCameraTiltInit.
		if(!Global.bTilt2){
            home.guiFixa.mouseOrbit3D.enabled = false;
            home.guiFixa.mouseOrbit3D.gameObject.transform.localPosition = positionCameraTiltInit;
            home.guiFixa.mouseOrbit3D.gameObject.transform.localEulerAngles = rotationCameraTiltInit;
		}
		if (PlayerPrefs.HasKey ("bShare")) {
			if(PlayerPrefs.GetString ("bShare") == "1"){
				Global.bShare = true;
			} else {
				Global.bShare = false;
			}
		}

		// Each usage counter is restored only if it was saved before, otherwise its Global value
		// stays; setSave writes all of them back.
		if (PlayerPrefs.HasKey ("countPaginacao")) {
			Global.countPaginacao = PlayerPrefs.GetInt ("countPaginacao");
		}
		if (PlayerPrefs.HasKey ("countConteudoMochila")) {
			Global.countConteudoMochila = PlayerPrefs.GetInt ("countConteudoMochila");
		}
		if (PlayerPrefs.HasKey ("countFoto")) {
			Global.countFoto = PlayerPrefs.GetInt ("countFoto");
		}
		if (PlayerPrefs.HasKey ("countHotsite")) {
			Global.countHotsite = PlayerPrefs.GetInt ("countHotsite");
		}
		if (PlayerPrefs.HasKey ("countBuy")) {
			Global.countBuy = PlayerPrefs.GetInt ("countBuy");
		}
		if (PlayerPrefs.HasKey ("countBuyFinish")) {
			Global.countBuyFinish = PlayerPrefs.GetInt ("countBuyFinish");
		}
		if (PlayerPrefs.HasKey ("countBuyRestaurada")) {
			Global.countBuyRestaurada = PlayerPrefs.GetInt ("countBuyRestaurada");
		}
		if (PlayerPrefs.HasKey ("countHelp")) {
			Global.countHelp = PlayerPrefs.GetInt ("countHelp");
		}
		if (PlayerPrefs.HasKey ("countHelpVR")) {
			Global.countHelpVR = PlayerPrefs.GetInt ("countHelpVR");
		}
		if (PlayerPrefs.HasKey ("countHelpAR")) {
			Global.countHelpAR = PlayerPrefs.GetInt ("countHelpAR");
		}
		if (PlayerPrefs.HasKey ("countShareFace")) {
			Global.countShareFace = PlayerPrefs.GetInt ("countShareFace");
		}
		if (PlayerPrefs.HasKey ("countShareTwitter")) {
			Global.countShareTwitter = PlayerPrefs.GetInt ("countShareTwitter");
		}
		if (PlayerPrefs.HasKey ("countShareInsta")) {
			Global.countShareInsta = PlayerPrefs.GetInt ("countShareInsta");
		}
		if (PlayerPrefs.HasKey ("countRV")) {
			Global.countRV = PlayerPrefs.GetInt ("countRV");
		}
		if (PlayerPrefs.HasKey ("countRAFounded")) {
			Global.countRAFounded = PlayerPrefs.GetInt ("countRAFounded");
		}
		if (PlayerPrefs.HasKey ("countRA")) {
			Global.countRA = PlayerPrefs.GetInt ("countRA");
		}
		if (PlayerPrefs.HasKey ("countRVRA")) {
			Global.countRVRA = PlayerPrefs.GetInt ("countRVRA");
		}
		if (PlayerPrefs.HasKey ("countTouchEnd")) {
			Global.countTouchEnd = PlayerPrefs.GetInt ("countTouchEnd");
		}
		if (PlayerPrefs.HasKey ("countRVEnd")) {
			Global.countRVEnd = PlayerPrefs.GetInt ("countRVEnd");
		}
		if (PlayerPrefs.HasKey ("countRAEnd")) {
			Global.countRAEnd = PlayerPrefs.GetInt ("countRAEnd");
		}
		if (PlayerPrefs.HasKey ("countRVRAEnd")) {
			Global.countRVRAEnd = PlayerPrefs.GetInt ("countRVRAEnd");
		}
		if (PlayerPrefs.HasKey ("countAvaliar")) {
			Global.countAvaliar = PlayerPrefs.GetInt ("countAvaliar");
		}



		// The tap handlers are attached now, and the intro chain starts 2 s later through inicia.
		// setSave runs at once, so the unlocked first pages and the current settings are written
		// straight away.
		addEvents ();
		Invoke ("inicia", 2f);
		setSave ();
		socialLanlenor.updateServer ();
	}

	/// <summary>
	/// Writes the page counts, every setting and every counter to PlayerPrefs. The page loop runs
	/// over the current vSequenciaLoad, so while the demo list is active only its 8 entries are
	/// written, with demo names such as "_Buy". Keys are built as in Start, and booleans become
	/// "1"/"0".
	/// </summary>
	public void setSave(){
		for(int i = 0; i < vSequenciaLoad.Length; i++){
			string idLoadTemp = "_"+vSequenciaLoad[i];
			if(vSequencia[i] == "Historia"){
				idLoadTemp = "_Historia"+vSequenciaLoad[i];
			}
			PlayerPrefs.SetInt(idLoadTemp, vJaPageCount[i]);
		}
		PlayerPrefs.SetString ("free", Global.free == true ? "1" : "0");
		PlayerPrefs.SetString ("bMusic", Global.bMusic == true ? "1" : "0");
		PlayerPrefs.SetString ("bEffect", Global.bEffect == true ? "1" : "0");
		PlayerPrefs.SetString ("bLocucao", Global.bLocucao == true ? "1" : "0");
		PlayerPrefs.SetString ("bTilt2", Global.bTilt2 == true ? "1" : "0");
		PlayerPrefs.SetString ("bShare", Global.bShare == true ? "1" : "0");
		PlayerPrefs.SetInt ("countPaginacao", Global.countPaginacao);
		PlayerPrefs.SetInt ("countConteudoMochila", Global.countConteudoMochila);
		PlayerPrefs.SetInt ("countFoto", Global.countFoto);
		PlayerPrefs.SetInt ("countHotsite", Global.countHotsite);
		PlayerPrefs.SetInt ("countBuy", Global.countBuy);
		PlayerPrefs.SetInt ("countBuyFinish", Global.countBuyFinish);
		PlayerPrefs.SetInt ("countBuyRestaurada", Global.countBuyRestaurada);
		PlayerPrefs.SetInt ("countHelp", Global.countHelp);
		PlayerPrefs.SetInt ("countHelpVR", Global.countHelpVR);
		PlayerPrefs.SetInt ("countHelpAR", Global.countHelpAR);
		PlayerPrefs.SetInt ("countShareFace", Global.countShareFace);
		PlayerPrefs.SetInt ("countShareTwitter", Global.countShareTwitter);
		PlayerPrefs.SetInt ("countShareInsta", Global.countShareInsta);
		PlayerPrefs.SetInt ("countRV", Global.countRV);
		PlayerPrefs.SetInt ("countRAFounded", Global.countRAFounded);
		PlayerPrefs.SetInt ("countRA", Global.countRA);
		PlayerPrefs.SetInt ("countRVRA", Global.countRVRA);
		PlayerPrefs.SetInt ("countTouchEnd", Global.countTouchEnd);
		PlayerPrefs.SetInt ("countRVEnd", Global.countRVEnd);
		PlayerPrefs.SetInt ("countRAEnd", Global.countRAEnd);
		PlayerPrefs.SetInt ("countRVRAEnd", Global.countRVRAEnd);
		PlayerPrefs.SetInt ("countAvaliar", Global.countAvaliar);
	}

	/// <summary>
	/// Chooses the full or demo page lists from Global.free. It replaces only vSequencia and
	/// vSequenciaLoad; the progress arrays keep their full length, and indices 1 to 5 name the same
	/// pages in both lists. At index 6 the demo list has Buy where the full list has Historia.
	/// </summary>
	public void splitStringFree(){
		if(Global.free == false){
			vSequencia = sequenciaLivros.Split (',');
	        vSequenciaLoad = sequenciaLivrosToLoad.Split (',');
		} else {
			vSequencia = sequenciaLivrosDemo.Split (',');
	        vSequenciaLoad = sequenciaLivrosDemoToLoad.Split (',');
		}
	}

	/// <summary>
	/// First step of the intro chain that Start launches: inicia at 2 s, inicia2 1.1 s later, then
	/// inicia3 1.1 s after that, which calls liberaClickLivro. It fades the background music only
	/// when a "Trilha" object exists, music is playing and music is enabled, then plays the cover
	/// intro and pops the cover to full scale.
	/// </summary>
	public void inicia(){
		var oTrilha = GameObject.Find("Trilha");
		if(oTrilha && Musica.tocando && Global.bMusic){
			Musica.fadeTrilha(true);
		}
		home.playAudio ("Planta2");
		livro0.animation.Play("intro");
		iTween.ScaleTo(livro0.gameObject, iTween.Hash("delay",0f, "time",0.1f, "x",1f, "y",1f, "z",1f,"islocal",true));
		Invoke("inicia2",1.1f);
	}
	/// <summary>
	/// Turns the player mesh to face forward and moves home.objeto3D to the cameraContainerHome
	/// pose. The move takes 1.3 s and the rotation 1.5 s, so inicia3, at 1.1 s, starts while both
	/// are still easing.
	/// </summary>
	private void inicia2(){
		iTween.RotateTo(home.jogador.meshPlayer.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInOutCubic"));

		iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerHome.transform.position.x, "y",cameraContainerHome.transform.position.y, "z",cameraContainerHome.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
		iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",cameraContainerHome.transform.localEulerAngles.x, "y",cameraContainerHome.transform.localEulerAngles.y, "z",cameraContainerHome.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
		Invoke("inicia3",1.1f);
	}
	/// <summary>
	/// Ends the intro: the assistant balloon shows for about 5 s, the player plays "bye", and the
	/// home screen becomes interactive.
	/// </summary>
	private void inicia3(){
		mostraBalaoClick();
		home.jogador.charAnimation.animation.CrossFade ("bye");
		liberaClickLivro ();
	}
	public void inicia4(){
	}
	/// <summary>
	/// Destroys the preloaded throwaway instance if it still exists; only the instance held in
	/// deletarGOMemoria at that moment is affected.
	/// </summary>
	private void fDeletarMemoria(){
		if(deletarGOMemoria){
			Destroy(deletarGOMemoria);
		}
	}
	/// <summary>
	/// Makes the closed-book home screen interactive. It slides the touch/AR button group forward,
	/// plays the sound three times (now, at 0.2 s and at 0.4 s) and reveals the home buttons.
	/// Options appears except with the VR camera or in RVRA mode; Publish and the Buy GUI appear
	/// only in 3DFixo mode, and only when sharing is on or the version is free. The intro,
	/// delayVoltaOptions and voltaBtns on page 0 all call it.
	/// </summary>
	private void liberaClickLivro(){
		iTween.MoveTo(btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject, iTween.Hash("time",0.5f, "x",btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject.transform.localPosition.x, "y",btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject.transform.localPosition.y, "z",-0.0296f ,"islocal",true, "easetype","easeInOutCubic"));
		home.playAudio ("Planta1");
		Invoke ("playaudiodelay", 0.2f);
		Invoke ("playaudiodelay", 0.4f);
		if(Global.cameraType != "VR" && Global.modoConteudo != "RVRA"){
			btnOptions.collider.enabled = true;
			iTween.ScaleTo(btnOptions.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
		}
		if(Global.modoConteudo == "3DFixo" ){
			if(Global.bShare){
				iTween.Stop(btnPublish.transform.parent.gameObject);
				iTween.ScaleTo(btnPublish.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnPublish.gameObject.collider.enabled = true;
			}
			if(Global.free){
				iTween.Stop(btnBuyGui.transform.parent.gameObject);
				iTween.ScaleTo(btnBuyGui.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnBuyGui.gameObject.collider.enabled = true;
			}
		}
		iTween.ScaleTo(oculos.transform.parent.transform.gameObject, iTween.Hash("delay",0.3f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutElastic"));
		iTween.ScaleTo(mochila.transform.parent.transform.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutElastic"));
		iTween.ScaleTo(btnRA.gameObject.transform.parent.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeInBack"));
		btnRA.collider.enabled = true;
		iTween.Stop(setaTuto.gameObject);
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
		// Once the menu has been used (bSetaHomeUmaVez false), the arrow is also scheduled to
		// shrink after timeSetaTutorial seconds instead of staying up.
		if(!bSetaHomeUmaVez){
			iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",timeSetaTutorial, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
		}
		setaTuto.gameObject.transform.position = livroBalaoJogar.gameObject.transform.position;
		livroCollider.SetActive(true);

		// Preloads page 1's prefab once per session. A copy is instantiated at local x = 100 and
		// destroyed after 5 s, so Resources.Load has already loaded it when the page is first
		// built.
		if(!vJaPageMemoria[1]){
			vJaPageMemoria[1] = true;
			deletarGOMemoria = Instantiate(Resources.Load("Livros/" + vSequenciaLoad[1], typeof(GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject;
			deletarGOMemoria.transform.localPosition = new Vector3(100,0,0);
			Invoke("fDeletarMemoria", 5f);
		}

	}
	void playaudiodelay(){
		home.playAudio ("Planta1");
	}
	/// <summary>
	/// Moves and rotates the camera holder to cameraContainerZero over 2 s, starting after a 1 s
	/// delay.
	/// </summary>
	public void moveCameraInicio(){
		Invoke("moveCameraInicio2",1f);
	}
	private void moveCameraInicio2(){
		iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",2f, "x",cameraContainerZero.transform.position.x, "y",cameraContainerZero.transform.position.y, "z",cameraContainerZero.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
		iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",2f, "x",cameraContainerZero.transform.localEulerAngles.x, "y",cameraContainerZero.transform.localEulerAngles.y, "z",cameraContainerZero.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
	}
	/// <summary>
	/// Builds the page at the current index. It keeps the current page in livroAnterior for
	/// fDestroy, instantiates the new prefab under containerLivros and takes its Animation as
	/// livroAtual. Index 0 and the last index have no prefab, so livroAtual becomes null there. It
	/// then schedules the previous page's destruction and wires up the new page's script.
	/// </summary>
	private void montaItens(){
		livroAnterior = livroAtual;
		if(page >0 && page < vSequencia.Length-1){
			// forcaPagina selects the first page whose load name matches and is then cleared. For
			// "ChefBolo", indices 2 and 3 both match, and page becomes 2, the story page. If
			// nothing matches, page is unchanged and forcaPagina stays set.
			if(forcaPagina != ""){
				if (forcaPagina == "Buy"){
					abreLivro();
				}
				for(int i = 0; i < vSequenciaLoad.Length; i++){
					if(vSequenciaLoad[i] == forcaPagina && forcaPagina != "" ){
						page = i;
						forcaPagina ="";
					}
				}
			}

			// Numbered Dentista and Astronauta names share one prefab, and every story page uses
			// the Historia prefab. For example, index 9 (Dentista1) loads Livros/Dentista, and
			// index 8 (Historia, Dentista1) loads Livros/Historia; other names such as ChefBolo
			// are used as prefab names as they stand.
			string tgName = vSequenciaLoad[page];
			if(tgName == "Dentista1" || tgName == "Dentista2" || tgName == "Dentista3" || tgName == "Dentista4"){
                tgName = "Dentista";
            }
			if(tgName == "Astronauta1" || tgName == "Astronauta2" || tgName == "Astronauta3"){
                tgName = "Astronauta";
            }
			if(vSequencia[page] == "Historia"){
                tgName = "Historia";
            }

			GameObject go = Instantiate(Resources.Load("Livros/" + tgName, typeof(GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject;
			// The instance is named after the page type, and livroAtual is later taken from a
			// child Animation whose object has that same name.
			go.name = vSequencia[page];
			go.transform.parent = containerLivros.transform;
			go.transform.localPosition = new Vector3(0f,0f,0f);
			go.transform.localEulerAngles = new Vector3(0f,180f,0f);

			//personalizações manuais apenas para dentista e astronauta

		    if(tgName != "Historia"){
		        // The shared Dentista and Astronauta prefabs learn which variant to show through
		        // modoPagina, which is set to the numbered load name.
		        if(vSequenciaLoad[page] == "Dentista1" || vSequenciaLoad[page] == "Dentista2" || vSequenciaLoad[page] == "Dentista3" || vSequenciaLoad[page] == "Dentista4"){
						DentistaScript scriptDentista = go.GetComponentInChildren<DentistaScript>();
			        	scriptDentista.modoPagina = vSequenciaLoad[page];
		        }
		        if(vSequenciaLoad[page] == "Astronauta1" || vSequenciaLoad[page] == "Astronauta2" || vSequenciaLoad[page] == "Astronauta3"){
						AstronautaScript scriptAstronauta = go.GetComponentInChildren<AstronautaScript>();
			        	scriptAstronauta.modoPagina = vSequenciaLoad[page];
		        }
		    }

			
			// The last child Animation whose object name equals the page type becomes livroAtual.
			// With no match, livroAtual keeps its old value, which is the previous page.
			Animation[] vAnimation = go.GetComponentsInChildren<Animation>();
			foreach(Animation anim in vAnimation){
				if(anim.gameObject.name == vSequencia[page]){
					livroAtual = anim;
				}
			}
		} else {
			livroAtual = null;
		}
		// The previous page is destroyed after its closing animation: after 0.67 s going forward,
		// 0.65 s going back, and 0.97 s when going back to the closed book.
		if(strContinue == "dir"){
			Invoke("fDestroy", 0.67f);
		} else {
			if(page == 0){
				Invoke("fDestroy", 0.97f);
			} else {
				Invoke("fDestroy", 0.65f);
			}
		}
		iniciaInteratividadeLivro();
	}
	/// <summary>
	/// Registers each button's tap handler; onBtnRARV takes no action on a tap.
	/// </summary>
	private void addEvents(){
		btnNext.AddInputDelegate(fbtnNext);
		btnPrev.AddInputDelegate(fbtnPrev);
		btnHome.AddInputDelegate(fbtnHome);
		btnBuy.AddInputDelegate(fbtnBuy);
		btnBuyGui.AddInputDelegate(fbtnBuyGui);
		btnRA.AddInputDelegate(onBtnRA);
		btnTouch.AddInputDelegate(onBtnTouch);
		btnRARV.AddInputDelegate(onBtnRARV);
		btnOptions.AddInputDelegate(onBtnOptions);
		btnPublish.AddInputDelegate(onBtnPublish);
	}
	Vector3 oldScalePublish = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// The tap handlers in this class share a pattern. The first tap records the button's resting
	/// scale, and a tap is accepted only while the scale equals it, so taps during the 1.2x bounce
	/// are ignored. The button then bounces, and its action runs 0.5 s later through Invoke.
	/// </summary>
	private void onBtnPublish(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScalePublish.x == 0f){
					oldScalePublish = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScalePublish.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScalePublish.x*1.2f, "y", oldScalePublish.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScalePublish.x, "y", oldScalePublish.y,"easetype", "easeOutElastic"));
					Invoke("publishDelay", 0.5f);
					
				}
				break;
			}
		}
	}
	/// <summary>
	/// Records "Publish" as the origin for the age page, hides publishSomeGameObjects so they stay
	/// out of the capture, and starts the capture. GetScreenshot brings them back and opens the
	/// "Idade" page.
	/// </summary>
	void publishDelay(){
		Global.origemIdade = "Publish";
		publishSomeGameObjects.gameObject.transform.localScale = Vector3.zero;
        StartCoroutine(GetScreenshot());
	}
	private IEnumerator GetScreenshot(){
		// ReadPixels must run after the frame is rendered, hence the wait for end of frame. The
		// whole screen goes into an RGB24 texture that stays in tex until PostScreenshot shares
		// it; an earlier capture's texture is destroyed first.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		if(tex) Destroy(tex);
		tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		home.dismissAll("Idade");
		publishSomeGameObjects.gameObject.transform.localScale = Vector3.one;
	}
	/// <summary>
	/// Dismisses to the "Lixo" page and shares the screenshot, which GetScreenshot must have
	/// captured into tex beforehand.
	/// </summary>
	public void fBtnPublish() {
		home.dismissAll("Lixo");
		fBtnPublishFinish();
	}
	public void fBtnPublishFinish() {
		print("fBtnPublishFinish "+Time.timeSinceLevelLoad);
        PostScreenshot();
	}
	void PostScreenshot(){
		UM_ShareUtility.ShareMedia("Telvovo Pop-Up Book", "Telvovo Pop-Up Book", tex);
	}

	/// <summary>
	/// Same press pattern as onBtnPublish; the action, fBtnOptions, opens the age page with origin
	/// "Options".
	/// </summary>
	Vector3 oldScaleOptions = new Vector3(0f, 0f, 0f);
	private void onBtnOptions(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleOptions.x == 0f){
					oldScaleOptions = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleOptions.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleOptions.x*1.2f, "y", oldScaleOptions.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleOptions.x, "y", oldScaleOptions.y,"easetype", "easeOutElastic"));
					Invoke("fBtnOptions",0.5f);
				}
				break;
			}
		}
	}
    /// <summary>
    /// Runs 1 s after fBtnOptions3D. It points the arrow at the first trophy button only while
    /// bSetaHomeUmaVez is still set and the trophy category is not "mochila".
    /// </summary>
    void posicionaSetaTutorialMenuTrofeu(){
        if(bSetaHomeUmaVez && Trofeus.categoria != "mochila"){
            iTween.Stop(setaTuto.gameObject);
            iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
            setaTuto.gameObject.transform.position = trofeus.vBtn[0].gameObject.transform.position;
        }
    }
	/// <summary>
	/// Opens the book into the options/trophy view. Outside RA the camera holder moves and rotates
	/// to cameraContainerLivro; in RA only its position moves, to cameraContainerZero. abreLivro
	/// hides the inner page meshes, so they are re-enabled right after it, and this order matters.
	/// </summary>
	public void fBtnOptions3D() {
        Invoke("posicionaSetaTutorialMenuTrofeu",1f);
        iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
		bLivroOptions = true;
		if(Global.cameraType != "RA"){
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerLivro.transform.position.x, "y",cameraContainerLivro.transform.position.y, "z",cameraContainerLivro.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
			iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",cameraContainerLivro.transform.localEulerAngles.x, "y",cameraContainerLivro.transform.localEulerAngles.y, "z",cameraContainerLivro.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
		} else {
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerZero.transform.position.x, "y",cameraContainerZero.transform.position.y, "z",cameraContainerZero.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
		}
		abreLivro();
		paginaLivro0Direita.renderer.enabled = true;
		paginaLivro0Esquerda.renderer.enabled = true;

		trofeus.gameObject.SetActiveRecursively(true);
		trofeus.OnEnter();
	}
	/// <summary>
	/// Plays the cover opening forward and clears the home screen. Confetti stops, the inner page
	/// meshes and the page index are hidden, zoom (MouseOrbit.enableZ) is turned off and the
	/// orientation button moves to x = 0. The balloon shrinks after 1 s, and the book collider and
	/// the home buttons are removed. montaItens also calls this when forcaPagina is "Buy".
	/// </summary>
	private void abreLivro(){
		for(int i = 0; i < home.vConfeti.Length; i++){
			home.vConfeti[i].enableEmission = false;
		}
		paginaLivro0Direita.renderer.enabled = false;
		paginaLivro0Esquerda.renderer.enabled = false;
		livroAtualIndice.gameObject.SetActiveRecursively(false);
		MouseOrbit.enableZ = false;
        home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition = new Vector3 (0f, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.y, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.z);
		livro0.animation["contOpen"].speed = 1f;
		livro0.animation.Play("contOpen");
		iTween.ScaleTo(livroBalaoJogar.gameObject, iTween.Hash("delay",1, "time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInBack"));

		livroCollider.SetActive(false);
		iTween.ScaleTo(btnOptions.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(oculos.transform.parent.transform.gameObject, iTween.Hash("delay",0.3f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(mochila.transform.parent.transform.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
	}
	/// <summary>
	/// Reverses fBtnOptions3D. The camera returns to the home pose (cameraContainerZeroRAHome in
	/// RA), the orientation button goes back to x = -0.061, and the cover closes by playing
	/// contOpen backwards. After 0.8 s, delayVoltaOptions turns zoom back on, reruns
	/// liberaClickLivro and deactivates the trophies.
	/// </summary>
	public void voltaOptions(){
        iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
		bLivroOptions = false;
		if(Global.cameraType != "RA"){
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerHome.transform.position.x, "y",cameraContainerHome.transform.position.y, "z",cameraContainerHome.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
			iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",cameraContainerHome.transform.localEulerAngles.x, "y",cameraContainerHome.transform.localEulerAngles.y, "z",cameraContainerHome.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
		} else {
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerZeroRAHome.transform.position.x, "y",cameraContainerZeroRAHome.transform.position.y, "z",cameraContainerZeroRAHome.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
		}

        home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition = new Vector3 (-0.061f, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.y, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.z);
		// For backward playback, time is set to the clip length so the clip runs from its fully
		// open pose back to the start. The same pairing of speed -1 and an end time appears
		// wherever a page or the cover is reversed.
		livro0.animation["contOpen"].speed = -1f;
		livro0.animation["contOpen"].time = livro0.animation["contOpen"].length;
		livro0.animation.Play("contOpen");
		iTween.ScaleTo(livroBalaoJogar.gameObject, iTween.Hash("delay",1, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype", "easeOutBack"));
		home.playAudio("AbrePagina");
		Invoke("delayVoltaOptions", 0.8f);
	}
	void delayVoltaOptions(){
		MouseOrbit.enableZ = true;
		liberaClickLivro();
		trofeus.gameObject.SetActiveRecursively(false);
	}
	public void fBtnOptions() {
		Global.origemIdade = "Options";
		home.dismissAll("Idade");
	}
	Vector3 oldScaleRa = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Same press pattern; fBtnRADelay then chooses between the AR modes tutorial and the actual
	/// toggle.
	/// </summary>
	private void onBtnRA(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleRa.x == 0f){
					oldScaleRa = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleRa.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleRa.x*1.2f, "y", oldScaleRa.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleRa.x, "y", oldScaleRa.y,"easetype", "easeOutElastic"));
					Invoke("fBtnRADelay",0.5f);
				}
				break;
			}
		}
	}
	/// <summary>
	/// Outside RVRA and 3DFPS, a tap while AR is off ("normal", or no text before the first toggle)
	/// opens the "TutoModosRA" page instead of toggling. In those two modes, or while AR is on,
	/// fBtnRA toggles directly.
	/// </summary>
	void fBtnRADelay(){
		if(Global.modoConteudo != "RVRA" && Global.modoConteudo != "3DFPS" && (txtRAPercent.Text == "normal" || txtRAPercent.Text == "")){
			home.dismissAll("TutoModosRA");
		} else {
			fBtnRA();
		}
	}
	Vector3 oldScaleTouch = new Vector3(0f, 0f, 0f);
	private void onBtnTouch(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleTouch.x == 0f){
					oldScaleTouch = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleTouch.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleTouch.x*1.2f, "y", oldScaleTouch.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleTouch.x, "y", oldScaleTouch.y,"easetype", "easeOutElastic"));
					Invoke("touchDelay",0.5f);
					
				}
				break;
			}
		}
	}
	/// <summary>
	/// Turning virtual touch on outside RVRA goes through the "TutoModos" page; turning it off, or
	/// any change in RVRA, happens directly.
	/// </summary>
	void touchDelay(){
		if(Global.modoConteudo == "RVRA" || Global.bVirtualTouch == true){
			changeVirtualTouch ();
		} else {
			home.dismissAll("TutoModos");
		}
	}
	/// <summary>
	/// Flips Global.bVirtualTouch and swaps the on/off labels to match.
	/// </summary>
	public void changeVirtualTouch(){
		if(Global.bVirtualTouch == true){
			txtTouchOff.gameObject.SetActive(true);
			txtTouchOn.gameObject.SetActive(false);
			Global.bVirtualTouch = false;
		} else {
			txtTouchOff.gameObject.SetActive(false);
			txtTouchOn.gameObject.SetActive(true);
			Global.bVirtualTouch = true;
		}
	}
	private void onBtnRARV(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				break;
			}
		}
	}
	/// <summary>
	/// Invoked 1 s after the first fBtnRA call; from then on, Update checks whether Vuforia has a
	/// video background.
	/// </summary>
	private void delayLiberaCheckBugInitVuforia(){
		print("------------delayLiberaCheckBugInitVuforia "+Time.timeSinceLevelLoad);
		bDelayFirstTime = true;
	}
	/// <summary>
	/// Toggles the AR camera view, reading the current state from the alpha of the cubemapBranco
	/// tint. An alpha of 0.5 or more means the virtual backdrop is showing, so the camera planes
	/// are turned on and the alpha is set to 0. Below 0.5 the planes are turned off and the alpha
	/// goes back to 0.5. Calls therefore alternate: from 0.5 to "ultra" with alpha 0, then from 0
	/// to "normal" with alpha 0.5.
	/// </summary>
	public void fBtnRA(){
		// The AR camera objects are activated only on the first call. One second later,
		// bDelayFirstTime lets Update check whether Vuforia has started.
		if(!bFirstTime){
			bFirstTime = true;
			txtStartRA.gameObject.SetActive(false);
			home.guiFixa.cameraAR.transform.parent.gameObject.SetActiveRecursively(true);
			home.guiFixa.backgroundPlane.transform.parent.gameObject.SetActiveRecursively(true);
			Invoke("delayLiberaCheckBugInitVuforia",1f);
		}
		home.guiFixa.forcaAutoFocus ();
		Color corTemp = home.guiFixa.cubemapBranco.renderer.material.GetColor("_TintColor");
		Debug.Log("cor shader "+corTemp.a);
		if(corTemp.a >= 0.5f){
			txtRAPercent.Text = "ultra";
			home.guiFixa.backgroundPlane.renderer.enabled = true;
			home.guiFixa.backgroundPlaneAlpha.renderer.enabled = true;
            // The left/right planes are used in RVRA mode, or when the VR left camera covers half
            // the screen width (rect width 0.5); otherwise the single camera plane is used.
            if(Global.modoConteudo == "RVRA" || (Global.cameraType == "VR" && home.guiFixa.vrCameraL.camera.rect.width == 0.5f)){
				home.guiFixa.cameraPlaneL.enabled = true;
				home.guiFixa.cameraPlaneR.enabled = true;
				home.guiFixa.cameraPlaneAlphaL.enabled = true;
				home.guiFixa.cameraPlaneAlphaR.enabled = true;
                home.guiFixa.cameraPlane.camera.enabled = false;
                home.guiFixa.cameraPlaneAlpha.enabled = false;
			} else {
				home.guiFixa.cameraPlaneL.enabled = false;
				home.guiFixa.cameraPlaneR.enabled = false;
				home.guiFixa.cameraPlaneAlphaL.enabled = false;
				home.guiFixa.cameraPlaneAlphaR.enabled = false;
                home.guiFixa.cameraPlane.camera.enabled = true;
                home.guiFixa.cameraPlaneAlpha.enabled = true;
			}
			// The alpha overlay is reset to opaque white and faded to transparent over 0.5 s; Stop
			// cancels any fade still running from an earlier toggle.
			home.guiFixa.backgroundPlaneAlpha.renderer.material.color = new Color(1f,1f,1f,1f);
			iTween.Stop(home.guiFixa.backgroundPlaneAlpha);
			iTween.ColorTo(home.guiFixa.backgroundPlaneAlpha, iTween.Hash("time",0.5f, "a",0, "includeChildren",false));
			home.guiFixa.cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1f,1f,1f,0f));

			// The touch toggle appears only when AR turns on with the RA camera type; turning AR
			// off always hides it and disables its collider.
			if(Global.cameraType == "RA" ){
				iTween.ScaleTo(btnTouch.gameObject.transform.parent.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnTouch.collider.enabled = true;
			}
		} else {
			txtRAPercent.Text = "normal";
			home.guiFixa.backgroundPlane.renderer.enabled = false;
			home.guiFixa.backgroundPlaneAlpha.renderer.enabled = false;
			home.guiFixa.cameraPlaneL.enabled = false;
			home.guiFixa.cameraPlaneR.enabled = false;
			home.guiFixa.cameraPlaneAlphaL.enabled = false;
			home.guiFixa.cameraPlaneAlphaR.enabled = false;
            home.guiFixa.cameraPlane.camera.enabled = false;
            home.guiFixa.cameraPlaneAlpha.enabled = false;
			home.guiFixa.cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1f,1f,1f,0.5f));
			iTween.Stop(btnTouch.gameObject.transform.parent.gameObject);
			iTween.ScaleTo(btnTouch.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0, "islocal",true, "easetype","easeInBack"));
			btnTouch.collider.enabled = false;
		}
	}
	/// <summary>
	/// Second half of navigation. With bCenter set, it clears the flag and turns the page in the
	/// direction of strContinue. It then moves the waypoint to the spot of the profession whose
	/// titulo equals the new page type; the last match wins, and with no match the first
	/// profession's spot is used. With bCenter clear, it shows the buttons of the page reached.
	/// </summary>
	public void continuaPaginacao(){
		if(bCenter){
			bCenter = false;
			if(strContinue == "dir"){
				continuaNext();
			} else {
				continuaPrev();
			}
			int indexWayPoint = 0;
			for(int i = 0; i < home.jogador.profissoes.Length; i++){
				if(home.jogador.profissoes[i].titulo == vSequencia[page]){
					indexWayPoint = i;
				}
			}
			home.waypoint.localPosition = home.jogador.profissoes[indexWayPoint].vWaypoint.localPosition;
			home.waypoint.localEulerAngles = home.jogador.profissoes[indexWayPoint].vWaypoint.localEulerAngles;
		} else {
			voltaBtns();
		}
	}
	Vector3 oldScaleHome = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Same press pattern; homeDelay returns to the closed book.
	/// </summary>
	private void fbtnHome(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleHome.x == 0f){
					oldScaleHome = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleHome.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleHome.x*1.2f, "y", oldScaleHome.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleHome.x, "y", oldScaleHome.y,"easetype", "easeOutElastic"));
					Invoke("homeDelay",0.5f);
					
				}
				break;
			}
		}
	}
	/// <summary>
	/// Returns to the closed book from any page. It saves, fades the narration out over 1 s, hides
	/// all page buttons, the counter and the balloon, and closes the congratulation. Setting page
	/// to 1 before continuaPrev makes its decrement land on 0 whatever page was open: from page 17,
	/// page becomes 1, continuaPrev plays page 17's reverse clip and then reaches page 0.
	/// </summary>
	public void homeDelay(){
		setSave ();
		iTween.AudioTo(locucao.gameObject, iTween.Hash("delay",0, "volume", 0, "time", 1, "transition", "linear"));
		timeDialogo = -1f;
		bCenter = true;
		strContinue = "esq";
		MouseOrbit.enableZ = false;
		iTween.Stop(btnPrev.gameObject.transform.parent.gameObject);
		btnPrev.collider.enabled = false;
		iTween.ScaleTo(btnPrev.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.Stop(btnNext.gameObject.transform.parent.gameObject);
		btnNext.collider.enabled = false;
		iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.Stop(btnHome.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnHome.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.Stop(btnBuy.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnBuy.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(txtContador.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));

		page = 1;
		Invoke ("continuaPrev", 0.4f);
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));

		escondeCongratsBtn();
	}
    /// <summary>
    /// Starts reading from the options menu. It leaves the menu state, ends the home arrow tutorial
    /// (bSetaHomeUmaVez false) and resets the zoom FOV to 50. It then queues a forward turn from
    /// page 0, with bCenter set and the waypoint at its start, so the next continuaPaginacao call
    /// opens page 1. The camera moves to cameraContainerZero after 1 s.
    /// </summary>
    public void clicouItemMenuLivroAberto() {
		bLivroOptions = false;
		bSetaHomeUmaVez = false;
		setSave ();
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
		home.guiFixa.mouseOrbit3D.auxFOV = home.guiFixa.mouseOrbit3D.destFOV = 50;
		MouseOrbit.enableZ = true;
		strContinue = "dir";
		page = 0;
		livroCollider.SetActive(false);
		bCenter = true;
		home.waypoint.localPosition = home.waypointCenterInicio.localPosition;
		home.waypoint.localEulerAngles = home.waypointCenterInicio.localEulerAngles;
		bLiberado = true;
		bWaiPointInit = true;
		bWaiPointVoltaLadoLivro = false;
		moveCameraInicio();
		voltaBalaoScale ();

		iTween.ScaleTo(btnOptions.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(oculos.transform.parent.transform.gameObject, iTween.Hash("delay",0.3f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(mochila.transform.parent.transform.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
	}
	Vector3 oldScaleNext = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Same press pattern; nextDelay closes the description box, fades the narration and then calls
	/// fNext.
	/// </summary>
	private void fbtnNext(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleNext.x == 0f){
					oldScaleNext = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleNext.x){
					// FIRE BUG
					btnHome.transform.parent.transform.localScale = new Vector3(btnHome.transform.parent.transform.localScale.x+0.001f,btnHome.transform.parent.transform.localScale.y,btnHome.transform.parent.transform.localScale.z);

					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleNext.x*1.2f, "y", oldScaleNext.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleNext.x, "y", oldScaleNext.y,"easetype", "easeOutElastic"));
					Invoke("nextDelay",0.5f);
				}
				break;
			}
		}
	}
	void nextDelay(){
		timeDialogo = -1f;
		iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));
		iTween.AudioTo(locucao.gameObject, iTween.Hash("delay",0, "volume", 0, "time", 1, "transition", "linear"));
		fNext();
	}
	/// <summary>
	/// First half of a forward step: it hides all page buttons and sets bCenter. On page 0 it turns
	/// at once with continuaNext. On the last real page (Length-2: 42 in the full list, 6 in the
	/// demo list) it wraps to the closed book by setting page to 1 and calling continuaPrev. Any
	/// other page only sets the direction to "dir" and sends the waypoint to the center, and the
	/// turn waits for continuaPaginacao.
	/// </summary>
	public void fNext(){
		bCenter = true;
		iTween.Stop(btnPrev.gameObject.transform.parent.gameObject);
		btnPrev.collider.enabled = false;
		iTween.ScaleTo(btnPrev.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.Stop(btnNext.gameObject.transform.parent.gameObject);
		btnNext.collider.enabled = false;
		iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));

		iTween.Stop(btnHome.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnHome.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		btnHome.collider.enabled = false;
		iTween.Stop(btnBuy.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnBuy.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(txtContador.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));

		if(page == 0 || page >= vSequencia.Length-2){
			if(page >= vSequencia.Length-2){
				page = 1;
				strContinue = "esq";
				continuaPrev();
			}else{
                home.jogador.mudaTelvovo();
				continuaNext();
			}
		} else {
			strContinue = "dir";
			home.waypoint.localPosition = home.waypointCenter.localPosition;
			home.waypoint.localEulerAngles = home.waypointCenter.localEulerAngles;
		}
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));
		
		escondeCongratsBtn();
	}
	/// <summary>
	/// Turns forward. It stops the current page's interactions and sets its clips back to forward
	/// speed, since continuaPrev may have left them at -1. From page 0 it clears the home screen,
	/// moves the camera to cameraContainerZero and plays the index closing. From any later page it
	/// plays that page's contClose, which needs livroAtual to be set.
	/// </summary>
	void continuaNext(){
		iniciaInteratividadeLivroSaida();

		if(livroAtual){
			livroAtual.animation["contOpen"].speed = 1f;
			livroAtual.animation["contClose"].speed = 1f;
		}
		if(page == 0){
			iTween.ScaleTo(btnOptions.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
			iTween.ScaleTo(oculos.transform.parent.transform.gameObject, iTween.Hash("delay",0.3f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
			iTween.ScaleTo(mochila.transform.parent.transform.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",0f, "y",0f, "z",0f, "islocal",true, "easetype","easeInBack"));
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",2f, "x",cameraContainerZero.transform.position.x, "y",cameraContainerZero.transform.position.y, "z",cameraContainerZero.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
			iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",2f, "x",cameraContainerZero.transform.localEulerAngles.x, "y",cameraContainerZero.transform.localEulerAngles.y, "z",cameraContainerZero.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
			home.waypoint.localPosition = home.waypointCenter.localPosition;
			home.waypoint.localEulerAngles = home.waypointCenter.localEulerAngles;
			bLiberado = true;
			livroAtualIndice.gameObject.SetActiveRecursively(true);
			livroAtualIndice.animation.Play("contClose");
			paginaLivro0Direita.renderer.enabled = false;
			paginaLivro0Esquerda.renderer.enabled = false;
            trofeus.scaleZeroPaginas();
			// trofeu paginas
		} else if(page > 0) {
			livroAtual.animation.Play("contClose");
		}
		// page is incremented before the new page is built. For page 1, montaItens runs at once
		// and animPagina is invoked afterwards; later pages invoke montaItens at 0.01 s and
		// animPagina at 0.02 s. In both cases animPagina plays the livroAtual that montaItens set.
		page++;
		// fire bug
		if(page == 1){
			montaItens();
			Invoke("animPagina",0f);
		} else {
			Invoke("montaItens",0.01f);
			Invoke("animPagina",0.02f);
		}
	}
	/// <summary>
	/// Opens the page just built; at index 0 or at the last index livroAtual is null and nothing
	/// plays.
	/// </summary>
	void animPagina(){
		if(livroAtual){
			livroAtual.animation.Play("contOpen");
			home.playAudio("AbrePagina");
		}
	}
	Vector3 oldScalePrev = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Same press pattern; prevDelay performs the first half of a backward step.
	/// </summary>
	private void fbtnPrev(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScalePrev.x == 0f){
					oldScalePrev = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScalePrev.x){
					// FIRE BUG
					btnHome.transform.parent.transform.localScale = new Vector3(btnHome.transform.parent.transform.localScale.x+0.001f,btnHome.transform.parent.transform.localScale.y,btnHome.transform.parent.transform.localScale.z);

					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScalePrev.x*1.2f, "y", oldScalePrev.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScalePrev.x, "y", oldScalePrev.y,"easetype", "easeOutElastic"));
					Invoke("prevDelay",0.5f);
				}
				break;
			}
		}
	}
	/// <summary>
	/// Mirror of fNext for going back. From page 1, or from an index at or past the last entry, it
	/// turns back at once with continuaPrev. From any other page it sets the direction to "esq" and
	/// sends the waypoint to the center, leaving the turn to continuaPaginacao.
	/// </summary>
	void prevDelay(){
		timeDialogo = -1f;
		iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));
		iTween.AudioTo(locucao.gameObject, iTween.Hash("delay",0, "volume", 0, "time", 1, "transition", "linear"));
		bCenter = true;
		iTween.Stop(btnPrev.gameObject.transform.parent.gameObject);
		btnPrev.collider.enabled = false;
		iTween.ScaleTo(btnPrev.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.Stop(btnNext.gameObject.transform.parent.gameObject);
		btnNext.collider.enabled = false;
		iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));

		iTween.Stop(btnHome.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnHome.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		btnHome.collider.enabled = false;
		iTween.Stop(btnBuy.gameObject.transform.parent.gameObject);
		iTween.ScaleTo(btnBuy.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		iTween.ScaleTo(txtContador.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0, "y",0, "z",0,"islocal",true, "easetype","easeInBack"));
		
		if(page == 1 || page >= vSequencia.Length-1){
			continuaPrev();
		} else {
			strContinue = "esq";
			home.waypoint.localPosition = home.waypointCenter.localPosition;
			home.waypoint.localEulerAngles = home.waypointCenter.localEulerAngles;
		}
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));
		
		escondeCongratsBtn();
	}
	void delayTocaAbrePagina(){
		home.playAudio("AbrePagina");
	}
	/// <summary>
	/// Turns back. It stops the page's interactions, plays the page's contOpen backwards from its
	/// end with both clips at -1, and plays the page sound 0.6 s later. If page reaches 0, the
	/// full/demo lists are chosen again and the FOV is reset to 50. The camera also returns home
	/// (the RA home pose in RA), the waypoint goes to its start, and bCenter is cleared so the next
	/// continuaPaginacao call only restores buttons.
	/// </summary>
	void continuaPrev(){
		iniciaInteratividadeLivroSaida();
		// animacao
		if(livroAtual){
			livroAtual.animation["contOpen"].speed = -1f;
			livroAtual.animation["contClose"].speed = -1f;
			livroAtual.animation["contOpen"].time = livroAtual.animation["contOpen"].length;
			livroAtual.animation.Play("contOpen");
			Invoke("delayTocaAbrePagina",0.6f);
		}
		page--;
		if(page == 0){
			splitStringFree ();
			home.guiFixa.mouseOrbit3D.auxFOV = home.guiFixa.mouseOrbit3D.destFOV = 50;
			bLivroOptions = false;
			if(Global.cameraType != "RA"){
				iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerHome.transform.position.x, "y",cameraContainerHome.transform.position.y, "z",cameraContainerHome.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
				iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",cameraContainerHome.transform.localEulerAngles.x, "y",cameraContainerHome.transform.localEulerAngles.y, "z",cameraContainerHome.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
			} else {
				iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.3f, "x",cameraContainerZeroRAHome.transform.position.x, "y",cameraContainerZeroRAHome.transform.position.y, "z",cameraContainerZeroRAHome.transform.position.z,"islocal",true, "easetype", "easeInOutCubic"));
				iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay",0f, "time",1.5f, "x",cameraContainerZeroRAHome.transform.localEulerAngles.x, "y",cameraContainerZeroRAHome.transform.localEulerAngles.y, "z",cameraContainerZeroRAHome.transform.localEulerAngles.z,"islocal",true, "easetype", "easeInOutCubic"));
			}
			bWaiPointInit = true;
			bWaiPointVoltaLadoLivro = true;
			bCenter = false;
			home.waypoint.localPosition = home.waypointCenterInicio.localPosition;
			home.waypoint.localEulerAngles = home.waypointCenterInicio.localEulerAngles;
		}
		// fire bug
		if(page == 0){
			// The page reached is built 0.326 s later when the book closes, and 0.67 s later
			// otherwise.
			Invoke("delayPrevCont",0.326f);
		} else {
			Invoke("delayPrevCont",0.67f);
		}
	}
	/// <summary>
	/// Builds the page reached. For page 0 the cover closes 0.31 s later. Otherwise the new page's
	/// contClose plays backwards from its end, so the page appears to open; at an index of Length-2
	/// or more, the cover's contClose is also played backwards.
	/// </summary>
	void delayPrevCont(){
		montaItens();
		// fire bug
		if(page == 0){
			Invoke("delayFechaLivro0",0.31f);
		} else {
			if(page >= vSequencia.Length-2){
				livro0.animation["contClose"].speed = -1f;
				livro0.animation["contClose"].time = livro0.animation["contClose"].length;
				livro0.animation.Play("contClose");
				iTween.ScaleTo(livroBalaoJogar.gameObject, iTween.Hash("delay",1, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype", "easeInBack"));
			}
			delayPlayNovoLivroInseridoReverse();
		}
	}
	/// <summary>
	/// Plays the new page's closing clip backwards from its end, which shows it opening. Both clips
	/// stay at speed -1 until continuaNext resets them.
	/// </summary>
	void delayPlayNovoLivroInseridoReverse(){
		livroAtual.animation["contOpen"].speed = -1f;
		livroAtual.animation["contClose"].speed = -1f;
		livroAtual.animation["contClose"].time = livroAtual.animation["contClose"].length;
		livroAtual.animation.Play("contClose");
	}
	/// <summary>
	/// Closes the cover by playing contOpen backwards, puts the orientation button back at x =
	/// -0.061, and brings the balloon back after 1 s.
	/// </summary>
	void delayFechaLivro0(){
		home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition = new Vector3 (-0.061f, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.y, home.guiFixa.orientacaoBtn.transform.parent.transform.localPosition.z);
		livro0.animation["contOpen"].speed = -1f;
		livro0.animation["contOpen"].time = livro0.animation["contOpen"].length;
		livro0.animation.Play("contOpen");
		iTween.ScaleTo(livroBalaoJogar.gameObject, iTween.Hash("delay",1, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype", "easeInBack"));
	}
	/// <summary>
	/// Destroys the parent of the previous page's Animation object, which removes that page with
	/// its children, and hides the page index object.
	/// </summary>
	void fDestroy(){
		if(livroAnterior){
			Destroy(livroAnterior.gameObject.transform.parent.gameObject);
		}
		if(livroAtualIndice){
			livroAtualIndice.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Replays the first-page tutorial. The arrow shows on Next from 1 s to 2 s, and the balloon
	/// shows from 1 s until it starts shrinking at 5 s. The player plays "roupa", and when
	/// narration is on and the clip exists, the narration named after the current page type plays.
	/// </summary>
	public void voltaTutoNormal(){
		iTween.Stop(setaTuto.gameObject);
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
		iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",timeSetaTutorial, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
		setaTuto.gameObject.transform.position = btnNext.gameObject.transform.position;
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",1f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeOutBack", "isLocal", true));
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		home.jogador.charAnimation.animation.CrossFade ("roupa");

		if(Global.bLocucao){
			soundClip = (AudioClip)Resources.Load("Loc/"+Global.language+"/"+vSequencia[page],typeof(AudioClip));
			if(soundClip){
				locucao.volume = 1;
				locucao.clip = soundClip;
				locucao.Play();
			}
		}

		
	}
	/// <summary>
	/// Finishes a page turn. It moves the touch/AR group back and restores the RA button; the rest
	/// is skipped while Global.bMochila is set. That rest sets the balloon text and narration,
	/// marks story and Normal pages as seen, and reveals the navigation buttons allowed on this
	/// page.
	/// </summary>
	public void voltaBtns(){
		iTween.MoveTo(btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject, iTween.Hash("time",0.5f, "x",btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject.transform.localPosition.x, "y",btnTouch.gameObject.transform.parent.transform.parent.transform.gameObject.transform.localPosition.y, "z",-0.03911561f ,"islocal",true, "easetype","easeInOutCubic"));
		iTween.ScaleTo(btnRA.gameObject.transform.parent.transform.parent.gameObject, iTween.Hash("delay",0f, "time",0.3f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
		if(!Global.bMochila){
			string idFire = "";
			// idFire picks the balloon text. On the last real page it is "Free" or "Final" by
			// purchase state, on a story page "Historia", and otherwise the load name; page 3 of
			// the full list (Chef, ChefBolo) shows the "ChefBolo" text.
			if(page == vSequencia.Length-2){
				if(Global.free){
					idFire = "Free";
				} else {
					idFire = "Final";
				}
			} else {
				idFire = vSequenciaLoad[page];
			}
			Global.countPaginacao++;
			if(page > 0){
				// Story pages load narration by load name and other pages by page type: page 2
				// (Historia, ChefBolo) plays Loc/<language>/ChefBolo, while page 3 plays
				// Loc/<language>/Chef.
				estado = vSequencia[page];
				if(vSequencia[page] == "Historia"){
					iTween.Stop(setaTuto.gameObject);
					iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
					iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",timeSetaTutorial, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
					setaTuto.gameObject.transform.position = btnNext.gameObject.transform.position;
					// The first visit to a story page (and to a Normal page below) sets its count
					// to 1 and saves at once; game pages are marked only by mostraDialogo when
					// they are finished.
					if(!vJaPage[page]){
						vJaPageCount[page] = 1;
						setSave();
					}
					vJaPage[page] = true;
					idFire = "Historia";
					if(Global.bLocucao){
						soundClip = (AudioClip)Resources.Load("Loc/"+Global.language+"/"+vSequenciaLoad[page],typeof(AudioClip));
						if(soundClip){
							locucao.volume = 1;
							locucao.clip = soundClip;
							locucao.Play();
						}
					}
				} else {
					if(vSequencia[page] == "Normal"){
						if(!vJaPage[page]){
							vJaPageCount[page] = 1;
							setSave();
						}
						vJaPage[page] = true;
						iTween.Stop(setaTuto.gameObject);
						iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
						iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",timeSetaTutorial, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
						setaTuto.gameObject.transform.position = btnNext.gameObject.transform.position;

						iTween.Stop(home.balaoAssistente);
						iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",1f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeOutBack", "isLocal", true));
						iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
					} else if(vSequencia[page] == "Buy"){
						if(!bMandeiChegueiBuy){
							bMandeiChegueiBuy = true;
						}
					}
					if(Global.bLocucao){
						soundClip = (AudioClip)Resources.Load("Loc/"+Global.language+"/"+vSequencia[page],typeof(AudioClip));
						if(soundClip){
							locucao.volume = 1;
							locucao.clip = soundClip;
							locucao.Play();
						}
					}
				}
				if(vSequencia[page] == "Astronauta"){
					home.spriteBalaoAssistente.gameObject.SetActive(true);
					home.spriteBalaoAssistente.PlayAnim(vSequenciaLoad[page]);
				} else {
					home.spriteBalaoAssistente.gameObject.SetActive(false);
				}

				home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina(idFire).ToUpper ();
			} else {
				// Page 0 means the book has closed: liberaClickLivro makes the home screen
				// interactive again, and the description box closes.
				estado = "Home";
				Invoke("liberaClickLivro",0f);
				timeDialogo = -1f;
				iTween.ScaleTo(txtDesc.transform.parent.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype","easeInBack"));
				if(Global.bLocucao){
					soundClip = (AudioClip)Resources.Load("Loc/"+Global.language+"/"+vSequenciaLoad[page],typeof(AudioClip));
					if(soundClip){
						locucao.volume = 1;
						locucao.clip = soundClip;
						locucao.Play();
					}
				}
			}
			// The "bye" animation plays when arriving at the first page or the last real page.
			if(page == 1 || page == vSequencia.Length-2){
				home.jogador.charAnimation.animation.CrossFade ("bye");
			}

			if(page > 0 && page < vSequencia.Length-1 && vSequencia[page] != "Normal"){
				iTween.Stop(home.balaoAssistente);
				iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",1f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeOutBack", "isLocal", true));
				iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
			}

			if(page > 0 && page < vSequencia.Length-2){
				// Next appears on pages 1 to Length-3 only if the page is the first,
				// GlobalTelvovo.bProgressao is set, the page was finished before, or it is a story
				// page. A game page otherwise keeps Next hidden until mostraDialogo enables it.
				// The closing page never gets Next here.
				if(page <= 1 || GlobalTelvovo.bProgressao || vJaPage[page] || vSequencia[page] == "Historia"){
					iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
					btnNext.collider.enabled = true;
				}
			}
			// Home shows on every page from 1 on, but Prev only from page 2, because going back
			// from page 1 reaches page 0, as Home does.
			if(page > 0){
				iTween.ScaleTo(btnHome.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.2f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnHome.collider.enabled = true;
			}
			if(page > 1){
				iTween.ScaleTo(btnPrev.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.4f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnPrev.collider.enabled = true;
			}
			// The in-book Buy button appears only in the free version, on the last real page, and
			// only when that page is not Final; in the demo list this is the Buy page at index 6.
			if(Global.free && page == vSequencia.Length-2 && vSequencia[page] != "Final"){
				btnBuy.gameObject.SetActiveRecursively(true);
				txtBuyFinish.gameObject.SetActive(false);
				iTween.ScaleTo(btnBuy.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
			}
			iniciaInteratividadeLivroFinal();
			// 1.6 s after the buttons appear, the next page's prefab is preloaded.
			Invoke ("insereProximoItemMemoria",1.6f);
		}
	}
	/// <summary>
	/// Preloads the prefab of page+1 once, mapping numbered Dentista and Astronauta names as
	/// montaItens does, and skips Normal pages; story pages are loaded by their load name here. The
	/// bound page &lt; Length-3 stops before the closing entries: with 44 entries, page 40 is the
	/// last to preload (index 41). The copy sits at x = 100.2 and is destroyed after 5 s.
	/// </summary>
	void insereProximoItemMemoria(){
		if(page < vSequencia.Length-3 && !vJaPageMemoria[page+1]){
			vJaPageMemoria[page+1] = true;
			if(vSequencia[page+1] != "Normal"){
                string tgName = vSequenciaLoad[page+1];
                if(tgName == "Dentista1" || tgName == "Dentista2" || tgName == "Dentista3" || tgName == "Dentista4"){
                    tgName = "Dentista";
                }
                if(tgName == "Astronauta1" || tgName == "Astronauta2" || tgName == "Astronauta3"){
                    tgName = "Astronauta";
                }

				deletarGOMemoria = Instantiate(Resources.Load("Livros/" + tgName, typeof(GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject;
				deletarGOMemoria.transform.localPosition = new Vector3(100.2f,0,0);
				Invoke("fDeletarMemoria", 5f);
			}
		}
	}
	/// <summary>
	/// In 3DFPS and RVRA, a feedback panel scales in over 0.5 s and starts shrinking at 5 s.
	/// Otherwise the store rating page opens on Android or iOS, and other platforms do nothing.
	/// </summary>
	public void avaliarFinal(){
		if(Global.modoConteudo == "3DFPS" || Global.modoConteudo == "RVRA"){
			home.guiFixa.feedbackSairRV.gameObject.SetActiveRecursively(true);
			home.guiFixa.feedbackSairRV.gameObject.transform.localScale = Vector3.zero;
			iTween.Stop(home.guiFixa.feedbackSairRV);
			iTween.ScaleTo(home.guiFixa.feedbackSairRV, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));
			iTween.ScaleTo(home.guiFixa.feedbackSairRV, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		} else {
			if(Global.platform == "android"){
				AndroidNativeUtility.OpenAppRatingPage("market://details?id=com.zenrevex.telvovo");
			} else if(Global.platform == "ios"){
				IOSNativeUtility.RedirectToAppStoreRatingPage();
			}
		}
	}
	Vector3 oldScaleBuyGui = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// The in-book Buy button has no press animation. In 3DFPS and RVRA it shows the same feedback
	/// panel as avaliarFinal; otherwise it opens the age page with origin "Buy".
	/// </summary>
	private void fbtnBuy(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if(Global.modoConteudo == "3DFPS" || Global.modoConteudo == "RVRA"){
					home.guiFixa.feedbackSairRV.gameObject.SetActiveRecursively(true);
					home.guiFixa.feedbackSairRV.gameObject.transform.localScale =  Vector3.zero;
					iTween.Stop(home.guiFixa.feedbackSairRV);
					iTween.ScaleTo(home.guiFixa.feedbackSairRV, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));
					iTween.ScaleTo(home.guiFixa.feedbackSairRV, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
				} else {
					Global.origemIdade = "Buy";
                    home.dismissAll("Idade");
				}

				break;
			}
		}
	}
	/// <summary>
	/// Same press pattern; buyGuiDelay opens the age page with origin "BuyGui".
	/// </summary>
	private void fbtnBuyGui(ref POINTER_INFO prt){
		switch( prt.evt )
		{
			case POINTER_INFO.INPUT_EVENT.TAP:
			{
				if (oldScaleBuyGui.x == 0f){
					oldScaleBuyGui = prt.targetObj.gameObject.transform.localScale;
				}
				if (prt.targetObj.gameObject.transform.localScale.x == oldScaleBuyGui.x){
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "x", oldScaleBuyGui.x*1.2f, "y", oldScaleBuyGui.y*1.2f,"easetype", "easeOutElastic"));
					iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time",0.5f, "delay", 0.1f,"x", oldScaleBuyGui.x, "y", oldScaleBuyGui.y,"easetype", "easeOutElastic"));
					Invoke("buyGuiDelay",0.5f);
				}
				break;
			}
		}
	}
	void buyGuiDelay(){
		Global.origemIdade = "BuyGui";
        home.dismissAll("Idade");
	}
	/// <summary>
	/// Both methods start the purchase of "capitulo1". comprarDeIdade also counts the attempt and,
	/// if a Buy page script is set, switches its indicator from error to ok.
	/// </summary>
	public void comprarOptions(){
		loja.purchase ("capitulo1");
	}
	public void comprarDeIdade(){
		Global.countBuy++;
        if(buy){
            buy.internetError.gameObject.SetActiveRecursively(false);
            buy.internetOk.gameObject.SetActiveRecursively(true);
        }
		loja.purchase ("capitulo1");
	}
	
	/// <summary>
	/// Restored and completed purchases count and report their own analytics events, then take the
	/// same path through compraPadrao.
	/// </summary>
	public void compraRestaurada() {
		Global.countBuyRestaurada++;
		Global.analytics ("/BuyRestaurada");
		compraPadrao ();
	}
	public void compraOk() {
		Global.countBuyFinish++;
		Global.analytics ("/Buy");
		compraPadrao();
	}
	void mostraLixo() {
		home.dismissAll("Lixo");
	}

	/// <summary>
	/// Unlocks the full version. It removes the Buy GUI button, clears Global.free, saves that, and
	/// switches to the full page lists. On the Buy page voltaCompra continues the book; elsewhere
	/// confetti, the "muitobem" text, the celebration and its sound play in place.
	/// </summary>
	void compraPadrao(){
		btnBuyGui.gameObject.collider.enabled = false;
		btnBuyGui.gameObject.SetActiveRecursively (false);
		Global.free = false;
		setSave ();

		splitStringFree ();
		if(estado == "Buy"){
			voltaCompra ();
		} else {
			for(int i = 0; i < home.vConfeti.Length; i++){
				home.vConfeti[i].enableEmission = true;
			}
			home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("muitobem").ToUpper ();
			home.jogador.charAnimation.animation.CrossFade ("comemorando");
			home.playAudioCongratulations ();
		}
	}
	/// <summary>
	/// Turns the Buy page into its success state: the BuyEnd narration plays, the congratulation
	/// shows, the Buy button is disabled with its text swapped, and the Buy page groups switch from
	/// before to after.
	/// </summary>
	public void voltaCompra(){
		if(Global.bLocucao){
			soundClip = (AudioClip)Resources.Load("Loc/"+Global.language+"/BuyEnd",typeof(AudioClip));
			if(soundClip){
				locucao.volume = 1;
				locucao.clip = soundClip;
				locucao.Play();
			}
		}
		showCongrats ();
		btnBuy.gameObject.collider.enabled = false;
		txtBuyInit.gameObject.SetActive(false);
		txtBuyFinish.gameObject.SetActive(true);
        if(buy){
            buy.grupoAntes.gameObject.SetActiveRecursively(false);
            buy.grupoDepois.gameObject.SetActiveRecursively(true);
        }
		//fire bug
		page--;
		// page was decremented just above so that the next forward step lands on the same index in
		// the full list. On the demo Buy page (6), page becomes 5; Next from 5 then turns to 6,
		// which montaItens now builds from the full list (Historia). The preload here also reads
		// index 6 of the full list.
		insereProximoItemMemoria ();
		home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("muitobem").ToUpper ();
		home.jogador.charAnimation.animation.CrossFade ("comemorando");
		home.playAudioCongratulations ();
		iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("delay",0.1f, "time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
		btnNext.collider.enabled = true;
	}
	/// <summary>
	/// Starts the confetti and shows the congratulation for the current language: "eng", "esp", or
	/// the Pt version for anything else. The loop starts on layer 0 and the entry plays over it on
	/// layer 1, then the holder scales in over 0.5 s.
	/// </summary>
	private void showCongrats(){
		for(int i = 0; i < home.vConfeti.Length; i++){
			home.vConfeti[i].enableEmission = true;
		}
		congratsEn.gameObject.SetActiveRecursively(false);
		congratsEs.gameObject.SetActiveRecursively(false);
		congratsPt.gameObject.SetActiveRecursively(false);
		if(Global.language == "eng"){
			congratsEn.gameObject.SetActiveRecursively(true);
			congratsEn.animation.CrossFade("loop");
			congratsEn.animation.CrossFade("entrada");

		} else if(Global.language == "esp"){
			congratsEs.gameObject.SetActiveRecursively(true);
			congratsEs.animation.CrossFade("loop");
			congratsEs.animation.CrossFade("entrada");
		} else {
			congratsPt.gameObject.SetActiveRecursively(true);
			congratsPt.animation.CrossFade("loop");
			congratsPt.animation.CrossFade("entrada");
		}
		iTween.ScaleTo(congratsScale.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));
	}
	/// <summary>
	/// Plays the exit clip of the current language's congratulation, shrinks the profession reward
	/// and stops the confetti; 1 s later escondeCongrats clears the rest. Only the first live
	/// script is handled, in the order arqueologo, astronauta, chef, mecanico, dentista. These
	/// fields are never cleared when pages change, and a destroyed Unity object tests false.
	/// </summary>
	public void escondeCongratsBtn(){
		if(Global.language == "eng"){
			if(congratsEn){
				congratsEn.animation.CrossFade("saida");
			}
		} else if(Global.language == "esp"){
			if(congratsEs){
				congratsEs.animation.CrossFade("saida");
			}
		} else {
			if(congratsPt){
				congratsPt.animation.CrossFade("saida");
			}
		}
		if(arqueologo){
			iTween.ScaleTo(arqueologo.objScale.transform.parent.transform.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		} else if (astronauta){
			iTween.ScaleTo(astronauta.et[astronauta.randomET].gameObject.transform.parent.transform.parent.transform.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		} else if(chef){
			iTween.ScaleTo(chef.objCongrats.gameObject, iTween.Hash("delay",0f, "time",0.3f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		} else if(mecanico){
			iTween.ScaleTo(mecanico.objScale.transform.parent.transform.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		} else if(dentista && itemInseridoCongrats){
			iTween.ScaleTo(itemInseridoCongrats.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		}
		for(int i = 0; i < home.vConfeti.Length; i++){
			home.vConfeti[i].enableEmission = false;
		}
		Invoke("escondeCongrats",1f);
	}
	/// <summary>
	/// Deactivates all three congratulations and shrinks the holder after 1 s. It also destroys
	/// every object named PivotObjCongrats under congratsContainer, the name mostraDialogo gives
	/// the dentist reward.
	/// </summary>
	void escondeCongrats(){
		congratsEn.gameObject.SetActiveRecursively(false);
		congratsEs.gameObject.SetActiveRecursively(false);
		congratsPt.gameObject.SetActiveRecursively(false);
		iTween.Stop(congratsScale.gameObject);
		iTween.ScaleTo(congratsScale.gameObject, iTween.Hash("delay",1f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeOutBack", "isLocal", true));

		Transform[] vGrupoObjCongrats = congratsContainer.gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform tr in vGrupoObjCongrats){
			if(tr.gameObject.name == "PivotObjCongrats"){
				Destroy(tr.gameObject);
			}
		}
	}

	/// <summary>
	/// Takes a result id. Every id shows the "muitobem" balloon for about 2 s and the celebration,
	/// and returns the player to idle at 2.5 s unless walking. Only the five completion ids count
	/// as finishing the page: they raise its count, add one to a per-mode end counter, save, and
	/// mark the page seen.
	/// </summary>
	public void mostraDialogo(string str){
		dialogoToShowDelay = str;
		home.txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("muitobem").ToUpper ();
		home.jogador.charAnimation.animation.CrossFade ("comemorando");
		home.spriteBalaoAssistente.gameObject.SetActive(false);
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",2f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
		if(str == "dentista" || str == "sujeira" || str == "astronauta" || str == "mecanico" || str == "arqueologo"){
			vJaPageCount[page]++;
			// The counter is chosen by camera type first: "3D" counts a touch finish and "VR" a VR
			// finish. Other camera types fall back to modoConteudo: "RA" counts an AR finish, and
			// anything else an RVRA finish.
			if(Global.cameraType == "3D"){
				Global.countTouchEnd++;
			} else if(Global.cameraType == "VR"){
				Global.countRVEnd++;
			} else if(Global.modoConteudo == "RA"){
				Global.countRAEnd++;
			} else {
				Global.countRVRAEnd++;
			}
			setSave();
			vJaPage[page] = true;
			// On pages 1 to Length-3, finishing also reveals Next with the arrow and shows a
			// congratulation; the dentist jaw pivots swing back to 0. After 2 s, mudaCongrats
			// moves the reward into the congratulation holder.
			if(page > 0 && page < vSequencia.Length-2){
				iTween.ScaleTo(btnNext.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
				btnNext.collider.enabled = true;

				// fire setaTuto
				iTween.Stop(setaTuto.gameObject);
				iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",0.5f, "time",0.5f, "x",1f, "y",1f, "z",1f,"islocal",true, "easetype","easeOutBack"));
				iTween.ScaleTo(setaTuto.gameObject, iTween.Hash("delay",timeSetaTutorial, "time",0.5f, "x",0, "y",0, "z",0 , "easetype","easeInBack", "isLocal", true));
				setaTuto.gameObject.transform.position = btnNext.gameObject.transform.position;

				showCongrats();
				if(str == "dentista"){
                    iTween.RotateTo(dentista.bocaPivotBaixoEsq.gameObject, iTween.Hash("time",2.5f, "y",0f, "islocal",true, "easetype","easeOutElastic"));
                    iTween.RotateTo(dentista.bocaPivotBaixoDir.gameObject, iTween.Hash("time",2.5f, "y",0f, "islocal",true, "easetype","easeOutElastic"));
                }
				Invoke("mudaCongrats",2f);
				// While a dentist script is live, the reward comes from the Mochila resources
				// named after the load name (Dentista2 loads Mochila/Dentista2). It is named
				// PivotObjCongrats so escondeCongrats finds and destroys it.
				if(dentista){
					itemInseridoCongrats = Instantiate(Resources.Load("Mochila/" + vSequenciaLoad[page], typeof(GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject;
					itemInseridoCongrats.name = "PivotObjCongrats";
					itemInseridoCongrats.transform.parent = congratsContainer.gameObject.transform;
					itemInseridoCongrats.transform.localPosition = new Vector3(0f,0f,0f);
					itemInseridoCongrats.transform.localEulerAngles = new Vector3(0f,0f,0f);
					itemInseridoCongrats.transform.localScale = new Vector3(1f,1f,1f);
				}

			}
		}
		Invoke ("voltaBalao", 2.5f);
		
	}
	/// <summary>
	/// Takes the reward object of the first live profession script, reparents it under
	/// congratsContainer and moves it to the holder's local origin over 0.7 s; the ArqueologoDino
	/// reward is also scaled to 1.3. Once reparented, it is no longer a child of the page, so
	/// fDestroy removing the page leaves it in place.
	/// </summary>
	void mudaCongrats(){
		if(arqueologo){
			GameObject movTemp = arqueologo.objScale.transform.parent.transform.gameObject;
			arqueologo.objScale.transform.parent.transform.parent = congratsContainer.gameObject.transform;
			iTween.MoveTo(movTemp.gameObject, iTween.Hash("delay",0f, "time",0.7f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInOutCubic"));
			if(vSequenciaLoad[page] == "ArqueologoDino"){
				iTween.ScaleTo(movTemp.gameObject, iTween.Hash("delay",0f, "time",0.5f, "x",1.3f, "y",1.3f, "z",1.3f, "easetype", "easeInBack", "isLocal", true));
			}
		} else if (astronauta){
			GameObject movTemp = astronauta.et[astronauta.randomET].gameObject.transform.parent.transform.parent.transform.gameObject;
			astronauta.et[astronauta.randomET].gameObject.transform.parent.transform.parent.transform.parent = congratsContainer.gameObject.transform;
			iTween.MoveTo(movTemp.gameObject, iTween.Hash("delay",0f, "time",0.7f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInOutCubic"));
		} else if (chef){
			chef.objToChangeParentStart.transform.parent = chef.objCongrats.gameObject.transform;
			GameObject movTemp = chef.objCongrats.gameObject;
			chef.objCongrats.gameObject.transform.parent = congratsContainer.gameObject.transform;
			iTween.MoveTo(movTemp.gameObject, iTween.Hash("delay",0f, "time",0.7f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInOutCubic"));
		} else if (mecanico){
			GameObject movTemp = mecanico.objScale.transform.parent.transform.gameObject;
			mecanico.objScale.transform.parent.transform.parent = congratsContainer.gameObject.transform;
			iTween.MoveTo(movTemp.gameObject, iTween.Hash("delay",0f, "time",0.7f, "x",0f, "y",0f, "z",0f,"islocal",true, "easetype", "easeInOutCubic"));
		}
	}
	/// <summary>
	/// Shows the balloon now and starts shrinking it at 5 s; voltaBalaoScale below shrinks it at
	/// once.
	/// </summary>
	public void mostraBalaoClick(){
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",1, "y",1, "z",1, "easetype", "easeInBack", "isLocal", true));
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",5f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
	}
	public void voltaBalaoScale(){
		iTween.Stop(home.balaoAssistente);
		iTween.ScaleTo(home.balaoAssistente, iTween.Hash("delay",0f, "time",0.5f, "x",0, "y",0, "z",0, "easetype", "easeInBack", "isLocal", true));
	}
	/// <summary>
	/// Returns the player to idle after a celebration unless the player is walking.
	/// </summary>
	void voltaBalao(){
		if(!home.jogador.walking){
			home.jogador.charAnimation.animation.CrossFade ("idle");
		}
	}

	/// <summary>
	/// Single attempt to get the AR camera running. After fBtnRA's first call and its 1 s delay, if
	/// Vuforia still reports no video background, the camera device is started once; the flag stops
	/// any repeat whatever the result.
	/// </summary>
	void Update () {
		if(bFirstTime && bDelayFirstTime && !bForcaIniciarRABugOrdemInicializacao && !VuforiaRenderer.Instance.IsVideoBackgroundInfoAvailable()){
			print("------------antes forcaStartVuforia videoBGAvailable:"+VuforiaRenderer.Instance.IsVideoBackgroundInfoAvailable()+" "+Time.timeSinceLevelLoad);
			bForcaIniciarRABugOrdemInicializacao = true;
			CameraDevice.Instance.Start();
			print("------------depois forcaStartVuforia videoBGAvailable:"+VuforiaRenderer.Instance.IsVideoBackgroundInfoAvailable()+" "+Time.timeSinceLevelLoad);
		}
	}
	/// <summary>
	/// Connects the page just built to its script, chosen by page type. Profession scripts receive
	/// home (chef receives this object) and startPage is called; the astronaut page also resets the
	/// counter to 0/3. Buy and Final request download numbers and wait for OnGetUserInfo. Story
	/// pages receive their load name and the next page's type (index 2 gets ChefBolo and Chef).
	/// </summary>
	void iniciaInteratividadeLivro(){
		if(vSequencia[page] == "Astronauta"){
			astronauta = livroAtual.gameObject.GetComponent<AstronautaScript>();
			astronauta.home = home;
			astronauta.startPage();
			maxContador = 3;
			txtContador.Text = "/";
			spriteContadorAntes.PlayAnim(""+0);
			spriteContadorDepois.PlayAnim(""+maxContador);
			iContador = 0;
			iTween.ScaleTo(txtContador.gameObject.transform.parent.gameObject, iTween.Hash("time",0.5f, "x",1f, "y",1f, "z",1f, "islocal",true, "easetype","easeOutBack"));
		} else if(vSequencia[page] == "Mecanico"){
			mecanico = livroAtual.gameObject.GetComponent<MecanicoScript>();
			mecanico.home = home;
			mecanico.startPage();
		} else if(vSequencia[page] == "Arqueologo"){
			arqueologo = livroAtual.gameObject.GetComponent<ArqueologoScript>();
			arqueologo.home = home;
			arqueologo.startPage();
		} else if(vSequencia[page] == "Chef"){
			chef = livroAtual.gameObject.GetComponent<ChefScript>();
			chef.testeAnimacao = this;
			chef.startPage();
		} else if(vSequencia[page] == "Dentista"){
			dentista = livroAtual.gameObject.GetComponent<DentistaScript>();
			dentista.home = home;
			dentista.startPage();
		} else if(vSequencia[page] == "Normal"){
			normal = livroAtual.gameObject.GetComponent<NormalScript>();
		} else if(vSequencia[page] == "Buy" || vSequencia[page] == "Final"){
			buy = livroAtual.gameObject.GetComponent<BuyScript>();
			buy.testeAnimacao = this;
			socialLanlenor.getDownloads();
			// OnGetUserInfoGetDownloads unsubscribes itself when it runs, so each registration
			// yields one update.
			socialLanlenor.OnGetUserInfo += OnGetUserInfoGetDownloads;
		} else if(vSequencia[page] == "Historia"){
			historia = livroAtual.gameObject.GetComponent<HistoriaScript>();
			if(historia){
				historia.setConteudo (vSequenciaLoad[page], vSequencia[page+1]);
			}
		}
		bPisoAlpha = false;
	}
	/// <summary>
	/// Shows the download progress on the Buy/Final page: zero downloads shows the error indicator,
	/// and any other value shows the ok indicator with the current and target counts.
	/// </summary>
	void OnGetUserInfoGetDownloads() {
		socialLanlenor.OnGetUserInfo -= OnGetUserInfoGetDownloads;
		Debug.Log("!!!!!!!!!!!!!callback OnGetUserInfoGetDownloads "+gameObject.name);
		if(Global.downloads == 0){
			buy.internetCarregando.gameObject.SetActiveRecursively(false);
			buy.internetError.gameObject.SetActiveRecursively(true);
		} else {
			buy.internetCarregando.gameObject.SetActiveRecursively(false);
			buy.internetError.gameObject.SetActiveRecursively(false);
			buy.internetOk.gameObject.SetActiveRecursively(true);
			buy.txtCountAntes.Text = ""+Global.downloads;
			buy.txtCountDepos.Text = ""+Global.downloadsObjetivo;
		}
	}
	/// <summary>
	/// On Final a congratulation plays with celebration and sound. On Normal, Buy, Final and
	/// Astronauta pages, the page's PingPong and AutoRotate components are switched on here, after
	/// the page has opened.
	/// </summary>
	void iniciaInteratividadeLivroFinal(){
		if(vSequencia[page] == "Final"){
			showCongrats();
			home.jogador.charAnimation.animation.CrossFade ("comemorando");
			home.playAudioCongratulations ();
			if(!bMandeiChegueiFinal){
				bMandeiChegueiFinal = true;
			}
		}
		// pingpong
		if(livroAtual){
			if(vSequencia[page] == "Normal" || vSequencia[page] == "Buy" || vSequencia[page] == "Final" || vSequencia[page] == "Astronauta"){
				PingPong[] vPiscando = livroAtual.GetComponentsInChildren<PingPong>();
				foreach(PingPong p in vPiscando){
					p.enabled = true;
				}
				AutoRotate[] vRotate = livroAtual.GetComponentsInChildren<AutoRotate>();
				foreach(AutoRotate a in vRotate){
					a.enabled = true;
				}
			}
		}
	}
	/// <summary>
	/// Called before a turn changes page: live arqueologo and mecanico scripts start their exit,
	/// and when the current page is an Astronauta page its script's saiPagina runs.
	/// </summary>
	void iniciaInteratividadeLivroSaida(){
		if(arqueologo){
			arqueologo.iniciaSaida();
		}
		if(mecanico){
			mecanico.iniciaSaida();
		}
		if(vSequencia[page] == "Astronauta"){
			astronauta.saiPagina();
		}
	}

}
