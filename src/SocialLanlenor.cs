/*
 * Sets up app-wide state and handles back and quit. Awake stores device info in Global; in
 * "LoadingInicial" it points Global.destScene at the home scene and loads "Loading", which loads
 * it next. updateServer and getDownloads post stats through ServerConnection coroutines. Their
 * callbacks split the reply on '&' and treat "1" in the first field as success. Update turns
 * Escape into step-by-step back navigation, and the exit buttons confirm quitting.
 */
using UnityEngine;

public class SocialLanlenor: UIPage {
    public Home home;

    public UIPanelManager pagesManager;
    public UIButton btnSairSim;
	public UIButton btnSairNao;
    public SpriteText feedback;

    public delegate void RetrieveDataDelegate();
    /// <summary>
    /// Raised at the end of statsCallbackDownloads, whether or not the reply succeeded.
    /// </summary>
    public event RetrieveDataDelegate OnGetUserInfo;

    void Awake () {
        getPlataforma();
        if(Application.loadedLevelName == "LoadingInicial"){
            Global.destScene = Global.homeCenaProjeto;
            Application.LoadLevel("Loading");
        }
     }
    
    void getPlataforma(){
		// Device fields are filled only outside the editor; platform is "android" in both cases.
		if(!Application.isEditor){
			Global.myId = SystemInfo.deviceUniqueIdentifier;
			Global.myName = SystemInfo.deviceName;
			Global.myModel = SystemInfo.deviceModel;
			Global.mygraphicName = SystemInfo.graphicsDeviceName;
			Global.myOS = SystemInfo.operatingSystem;
			Global.myAccel = SystemInfo.supportsAccelerometer ? "1" : "0";
			Global.myGyro = SystemInfo.supportsGyroscope ? "1" : "0";
			Global.platform = "android";
            Global.versao = Global.versaoandroid;
        }

		if(Application.isEditor){
			Global.platform = "android";
		}
    }

    // Use this for initialization
    void Start () {
		SA_Singleton<ImmersiveMode>.instance.EnableImmersiveMode();
		      
		iPhoneSettings.screenCanDarken = false;
		      
		// Keeps the screen on during AR.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The exit buttons are wired only in the home scene. Both share OnBtnSair and are told
        // apart by object name.
        if (Application.loadedLevelName == Global.homeCenaProjeto) {
			if(btnSairSim){
				btnSairSim.AddInputDelegate(OnBtnSair);
			}
			if(btnSairNao){
				btnSairNao.AddInputDelegate(OnBtnSair);
			}

        }

        Global.analytics("/Loading");

        Application.runInBackground = true;

    }

    public void updateServer(){
		// The first report uses "insert". After a reply starting with "1", onlineBD is true and
		// later reports use "update".
		if(!Global.onlineBD){
			StartCoroutine(ServerConnection.PostStats("insert", statsCallbackInsertBD));
		}else{
			StartCoroutine(ServerConnection.PostStats("update", statsCallbackInsertBD));
		}
	}
	
	private void statsCallbackInsertBD(string resultado, string erro){
		Debug.Log("statsCallback ok resultado:"+resultado +" erro:"+erro+".");
		if(erro == null){
			string[] strList = resultado.Split('&');
			if(strList[0] == "1"){
				Global.onlineBD = true;
			}else{
				Debug.Log("retornou ok porem com erro erro");	
			}
		}else{
			Debug.Log("!!!!!!!!erro insertBD: "+erro);	
		}
	}
	
	public void getDownloads(){
		Debug.Log("!!!!!!!!!!!!!!!!! getDownloads");
		// Readers see 0 until a successful reply arrives.
		Global.downloads = 0;
		StartCoroutine(ServerConnection.PostStats("downloads", statsCallbackDownloads));
	}
	
	private void statsCallbackDownloads(string resultado, string erro){
		Debug.Log("statsCallbackDownloads retornou ok "+ resultado +" erro "+erro);
		if(erro == null){
			// For "1&x&120&500", downloads becomes 120 and downloadsObjetivo 500; field 1 is not
			// read. A reply with fewer than four fields throws before the event is raised.
			string[] strList = resultado.Split('&');
			if(strList[0] == "1"){
				Global.downloads = int.Parse(strList[2]);
				Global.downloadsObjetivo = int.Parse(strList[3]);
			}else{
				Debug.Log("retornou ok porem com erro erro");	
			}
		}else{
			Debug.Log("!!!!!!!!erro insertBD: "+erro);	
		}
		if(OnGetUserInfo != null) OnGetUserInfo();
	}



	/// <summary>
	/// Panel to bring back after "no"; set when Escape opens "0Sair".
	/// </summary>
	private string painelAntigoSair = "Lixo";
	/// <summary>
	/// Rest scale of the first tapped exit button, captured once; zero means not yet captured. Both
	/// buttons share it.
	/// </summary>
	private Vector3 oldScaleSair = new Vector3(0,0,0);
	private void OnBtnSair(ref POINTER_INFO prt){
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if(oldScaleSair.x == 0){
				oldScaleSair = prt.targetObj.gameObject.transform.localScale;
			}

			// Taps count only while the button is at rest scale, so taps during the bounce are
			// ignored.
			if(prt.targetObj.gameObject.transform.localScale.x == oldScaleSair.x){
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleSair.x*1.2f, "y", oldScaleSair.y*1.2f , "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", .1f, "x", oldScaleSair.x, "y", oldScaleSair.y , "easetype", "easeOutElastic"));
				// "2BtnSIM" quits after the 0.5 s bounce; the other button returns to the previous
				// panel.
				if(prt.targetObj.gameObject.name == "2BtnSIM"){
					Invoke("onBtnSimDelay",0.5f);
				}else{
					Invoke("onBtnNaoDelay",0.5f);
				}
			}
			
			
		}
	}
	
	private void onBtnSimDelay(){
		Application.Quit();	
	}
	
	private void onBtnNaoDelay(){
		pagesManager.BringIn(painelAntigoSair);
	}





    void Update () {
		
		// In the home scene, Escape does the first step that applies: send any panel other than
		// "Lixo" to "Lixo"; leave 3D content modes; leave the backpack; leave book options; at
		// "Home", open the "0Sair" confirm; go home if the home button is fully shown; otherwise
		// nothing, since a transition is running. In any other scene Escape quits.
		if (Input.GetKeyDown(KeyCode.Escape)){

            if (Application.loadedLevelName == Global.homeCenaProjeto)
            {
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!quit homeEstado:"+home.testeAnimacao.estado +" bDentroMochila:"+home.testeAnimacao.bDentroMochila+" bLivroOptions:"+home.testeAnimacao.bLivroOptions+" homescalex:"+home.testeAnimacao.btnHome.gameObject.transform.parent.gameObject.transform.localScale.x);
                if (pagesManager.CurrentPanel.name != "Lixo"){
                    pagesManager.BringIn("Lixo");
                }else if (Global.modoConteudo == "3DFPS" || Global.modoConteudo == "3DOrbit" || Global.modoConteudo == "RVRA" ){
                    home.guiFixa.voltarDelay();
                }else if (home.testeAnimacao.bDentroMochila){
                    home.testeAnimacao.trofeus.voltarOrbitDelay();
                }else if (home.testeAnimacao.bLivroOptions){
                	home.testeAnimacao.trofeus.voltarDelay();
			    }else if (home.testeAnimacao.estado == "Home"){
					painelAntigoSair = pagesManager.CurrentPanel.name;
					pagesManager.BringIn("0Sair");
				}else if (home.testeAnimacao.btnHome.gameObject.transform.parent.gameObject.transform.localScale.x == 1){
				
					home.testeAnimacao.homeDelay();
				}else{
				
					Debug.Log("!!!! exit esq no meio de alguma transicao");
				}
            }else{
                Application.Quit();
            }
		}
		
	}
}
