/*\
|*|
|*|  GuiFixaTelvovo
|*|
|*|  Interface da tela de produto do Telvovo 
|*|
\*/

using UnityEngine;
using System.Collections;

/// <summary>
/// Switches the product screen among five content modes named by the values it writes to
/// Global.modoConteudo: "3DFixo", "3DOrbit", "3DFPS", "RA" and "RVRA". Each switch also writes
/// Global.cameraType, picks the camera/aim pair used for raycasting, and turns cameras, planes and
/// buttons on or off. Update drives two dwell timers. One is fed by colidiu3DRA reports (touch).
/// The other comes from the gaze raycast in mouseOn3D, which runs only when cameraType is not "3D"
/// and after habilitaBtn has released bLiberadoDelay.
/// </summary>
public class GuiFixaTelvovo : MonoBehaviour
{
    public UIPanelManager pagesManager;						// defines the main UI panel manager
    public Home home;
    public Trofeus trofeus;
    /// <summary>
    /// Hidden at the start of OnEnter and of every mode-switch method.
    /// </summary>
    public GameObject feedbackSairRV;
    /// <summary>
    /// The orientation button, its text and the countdown sprite (these three fields) make up the
    /// recenter sequence that starts in fOrientacao.
    /// </summary>
    public UIButton orientacaoBtn;
    public GameObject orientacaoTxt;
    public PackedSprite orientacaoContador;
    public InputVirtualButton inputVirtualButton;
    public GameObject tarjas;

    public GameObject skybox;
    public GameObject skybox3D;

    /// <summary>
    /// Background colliders; a hit whose name is "BGColisaoMira" moves the cursor but never starts
    /// an activation. Shown in 3D, RA and RVRA modes unless Global.bMochila is true, and always
    /// shown in 3DFPS.
    /// </summary>
    public GameObject ColidersBGMira;
    public RAShowTag raShowTag;
    public UIButton btnVoltar;
    public UIButton btnVRTelas;
    public SpriteText textoVRTelas;
    public UIButton btnVoltarRetratil;
    public UIButton btn1CameraVR;
    public GameObject spriteVRActive;

    /// <summary>
    /// cameraToRaycast and miraToRaycast are the pair mouseOn3D actually casts with: the ray starts
    /// at the camera and points at the aim object. The mode methods reassign them from the 3D, RA
    /// and RV variants below, except goToRVRA, which starts the ray from cameraARL.
    /// </summary>
    public GameObject miraToRaycast;
    public GameObject miraToRaycast3D;
    public GameObject miraToRaycastRA;
    public GameObject miraToRaycastRV;
    public GameObject cameraToRaycast;
    public GameObject cameraToRaycast3D;
    public GameObject cameraToRaycastRA;
    public GameObject cameraToRaycastRV;
    /// <summary>
    /// Turned to face the first touched virtual button in RA mode; active only while a tile is
    /// being clicked.
    /// </summary>
    public GameObject objLookAtMiraLonge;
    /// <summary>
    /// Gaze dwell time in seconds on the current target. mouseOn3D raises it while a target is held
    /// and lowers it toward 0 otherwise.
    /// </summary>
    private float tempoAcumulado = 0;
    /// <summary>
    /// Dwell thresholds: a 3D object activates after more than 1 s, an interface button after more
    /// than 2 s.
    /// </summary>
    private float tempoAcumuladoTotalObj3D = 1.0f;
    private float tempoAcumuladoTotalInterface3D = 2.0f;
    /// <summary>
    /// Holds the threshold of whichever kind of target was hit last, and serves as the full range
    /// of the 19-frame ring animation in mouseOn3D.
    /// </summary>
    private float tempoAcumuladoParaAnimacao = 0;

    public PackedSprite miraAnim;
    public PackedSprite mira;
    /// <summary>
    /// Gate for mouseOn3D. habilitaBtn sets it 1 s after OnEnter. It is cleared for 0.1 s after a
    /// 3D activation and for 0.5 s after a button activation, so one long stare cannot fire twice
    /// in a row.
    /// </summary>
    private bool bLiberadoDelay = false;
    public PackedSprite miraAnimToque;
    /// <summary>
    /// quem is the target name from the last frame, quemOld is the last non-empty target, and
    /// quemAtivado is the 3D object already activated. quemAtivado blocks a repeat until the gaze
    /// leaves or changes target.
    /// </summary>
    public string quem = string.Empty, quemOld = string.Empty, quemAtivado = string.Empty;
    /// <summary>
    /// GameObject of the latest gaze hit; read by the activation step at the end of mouseOn3D.
    /// </summary>
    private GameObject objColidiu;

    //Planos 3D
    public VideoTextureBehaviour backgroundPlane;
    public GameObject backgroundPlaneAlpha;
    public GameObject cubemapBranco;
    public Camera cameraPlane;
    public Camera cameraPlaneAlpha;
    public Camera cameraPlaneL;
    public Camera cameraPlaneAlphaL;
    public Camera cameraPlaneR;
    public Camera cameraPlaneAlphaR;

    //Cameras do 3D
    public Camera guiCameraL;

    public Camera vrCameraL;
    public Camera vrCameraLMira;
    public Camera vrCameraR;
    public Camera vrCameraRMira;

    public Camera camera3D;
    public Camera camera3DMira;
    public Camera camera3DR;
    public GameObject cameras3DPai;

    public GameObject objeto3D;

    //Cameras do RA
    public Camera cameraAR;
    public Camera cameraARMira;
    public Camera cameraARL;
    public Camera cameraARMiraL;
    public Camera cameraARR;
    public Camera cameraARMiraR;

    public GameObject alinhaRVRA;

    public MouseOrbit mouseOrbit3D;
    public MouseOrbitVR mouseOrbitVR;
    public Vuforia.DefaultTrackableEventHandler trackable;
    public Vuforia.DefaultTrackableEventHandler trackable2;
    public Vuforia.ImageTargetBehaviour imageTargetBehaviour;
    public bool bCameraVR1Camera = false;
    public bool bAlgumaTagNaTela = false;
    public float frameColidiu = 0;
    public float[] vFrameColidiu;
    public GameObject[] goObjParaColidir;

    /// <summary>
    /// Time.timeSinceLevelLoad of the latest colidiu3DRA report for goPeguei; 0 means no touch
    /// dwell is running. Update grows the touch timer while this stamp is less than 0.5 s old.
    /// </summary>
    float fObjeto3DGeral = 0;
    /// <summary>
    /// Touch dwell in seconds, kept within 0..1 by Update; it fires just above 1.
    /// </summary>
    float tempoAcumulado3DGeral = 0;
    /// <summary>
    /// Object whose touch dwell is running; replaced only when fObjeto3DGeral is 0.
    /// </summary>
    GameObject goPeguei = null;
    /// <summary>
    /// Set once a dwell on "Jogador" has fired, so it does not fire again until the timer drains
    /// below zero.
    /// </summary>
    bool bPegueiJogador = false;
    float auxX, auxY, auxZ;
    public float diferencaZCamera = 0;
    float vDistancia = 0;
    public float vDistanciaMinima = 0;
    /// <summary>
    /// Set during a virtual-button scan when a touched tile above iCountVirtualButton was found
    /// this frame.
    /// </summary>
    bool bCountVirtualButton = false;
    // ++++++++++++++++++++++++++++++++++++++++++++++
    // Utilizados para voltar a interface
    // ++++++++++++++++++++++++++++++++++++++++++++++
    Vector3 oldScaleOrientacao = new Vector3(0, 0, 0);
    /// <summary>
    /// Resting scale of each button, captured on its first release; an x of 0 means not yet
    /// captured.
    /// </summary>
    Vector3 oldScaleVRTelas = new Vector3(0, 0, 0);
    Vector3 oldScaleVoltar = new Vector3(0, 0, 0);
    Vector3 oldScaleVoltarRetratil = new Vector3(0, 0, 0);
    /// <summary>
    /// Name of the object the touch timer was started for. A different name restarts the timer at
    /// 0.
    /// </summary>
    string namePegueiOldEF = string.Empty;
    /// <summary>
    /// Index of the virtual button last aimed at, or -1 when none. Each scan takes the first
    /// touched index above it. With tiles 2 and 5 held, successive frames give 2, 5, then -1 (none
    /// above 5), then 2 again.
    /// </summary>
    int iCountVirtualButton = -1;
    public string destinoFPS = "ProdutoPFS";

    // initialization
    void Start()
    {
        // addEvents is only called here, while OnEnter holds the part of setup that resets the
        // screen state.
        addEvents();
        OnEnter();
    }

    /// <summary>
    /// Resets to plain 3D: hides the orientation UI and back-button group and writes "3DFixo"/"3D".
    /// With cameraType "3D", Update never calls mouseOn3D, so gaze input stays off until a VR or AR
    /// mode is chosen.
    /// </summary>
    public void OnEnter()
    {
        feedbackSairRV.gameObject.SetActiveRecursively(false);
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        orientacaoTxt.gameObject.SetActiveRecursively(false);
        orientacaoContador.gameObject.SetActiveRecursively(false);

        Global.modoConteudo = "3DFixo";
        Global.cameraType = "3D";
        tarjas.gameObject.SetActiveRecursively(false);
        // bLiberadoDelay stays false for this first second, so even a quick switch to VR cannot
        // trigger gaze activations right away.
        Invoke("habilitaBtn", 1);

        miraAnim.gameObject.SetActive(false);
        home.txtOculosVROff.gameObject.SetActive(true);
        home.txtOculosVROn.gameObject.SetActive(false);

        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
    }

    void addEvents()
    {
        btnVoltar.AddInputDelegate(fVoltar);
        btnVRTelas.AddInputDelegate(fVRTelas);
        btnVoltarRetratil.AddInputDelegate(fVoltarRetratil);
        orientacaoBtn.AddInputDelegate(fOrientacao);
    }

    /// <summary>
    /// Release handler for the orientation button; shares the pulse-then-act pattern with fVRTelas,
    /// fVoltar and fVoltarRetratil.
    /// </summary>
    void fOrientacao(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // Efeito de click
            if (oldScaleOrientacao.x == 0)
            {
                // Captured only once, so later releases compare against the first resting scale
                // seen.
                oldScaleOrientacao = prt.targetObj.gameObject.transform.localScale;
            }

            // Acts only while the button is exactly at rest. A release during the pulse finds a
            // scale between 1× and 1.2× and is ignored, which stops double taps from queuing the
            // action twice.
            if (prt.targetObj.gameObject.transform.localScale.x == oldScaleOrientacao.x)
            {
                // First tween grows the button to 1.2× its rest scale over 0.5 s; the second,
                // starting 0.1 s later, brings it back to the stored scale.
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "x", oldScaleOrientacao.x * 1.2f, "y", oldScaleOrientacao.y * 1.2f, "easetype", "easeOutElastic"));
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "delay", .1f, "x", oldScaleOrientacao.x, "y", oldScaleOrientacao.y, "easetype", "easeOutElastic"));

                // The action waits 0.5 s, the length of the pulse.
                Invoke("orientacaoDelay", 0.5f);
            }
        }
    }

    /// <summary>
    /// Starts a timed chain. The text shows at once. Counter "3" appears after 2 s, then "2" and
    /// "1" at 1 s steps. At 5 s home.resetaOrientacao recenters the view, and at 6 s the button may
    /// return. Each step plays a sound.
    /// </summary>
    void orientacaoDelay()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        orientacaoTxt.gameObject.SetActiveRecursively(true);
        home.playAudio("MouseOver");
        Invoke("chamaContadorOrientacao3", 2f);
    }

    void chamaContadorOrientacao3()
    {
        orientacaoContador.gameObject.SetActiveRecursively(true);
        orientacaoContador.PlayAnim("3");
        home.playAudio("MouseOver");
        Invoke("chamaContadorOrientacao2", 1f);
    }

    void chamaContadorOrientacao2()
    {
        orientacaoContador.PlayAnim("2");
        home.playAudio("MouseOver");
        Invoke("chamaContadorOrientacao1", 1f);
    }

    void chamaContadorOrientacao1()
    {
        orientacaoContador.PlayAnim("1");
        home.playAudio("MouseOver");
        Invoke("chamaContadorOrientacao0", 1f);
    }

    /// <summary>
    /// Last step of the countdown: hides counter and text, then recenters through home.
    /// </summary>
    void chamaContadorOrientacao0()
    {
        orientacaoContador.gameObject.SetActiveRecursively(false);
        orientacaoTxt.gameObject.SetActiveRecursively(false);
        home.resetaOrientacao();
        home.playAudio("Mola");
        Invoke("chamaContadorOrientacaoVoltaBtn", 1.0f);
    }

    /// <summary>
    /// The button returns only if the screen is still in "3DFPS", so leaving first-person VR during
    /// the countdown keeps it hidden.
    /// </summary>
    void chamaContadorOrientacaoVoltaBtn()
    {
        if (Global.modoConteudo == "3DFPS")
            orientacaoBtn.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Undoes AR mode: disables all six AR cameras and the six plane cameras, makes the video
    /// planes invisible and transparent, hides the tarjas, resets the VR eye culling masks, hides
    /// virtual buttons, and collapses the RARV and touch buttons. Mode methods call it when
    /// Global.bCancelaRA is true.
    /// </summary>
    void cancelRA()
    {
        // Cursor group is returned to the 0.3 scale also used by goToRVRA; goToRA uses 0.5.
        mira.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        cameraAR.enabled = false;
        cameraARMira.enabled = false;
        cameraARL.enabled = false;
        cameraARR.enabled = false;
        cameraARMiraL.enabled = false;
        cameraARMiraR.enabled = false;

        backgroundPlane.renderer.enabled = false;
        backgroundPlaneAlpha.renderer.enabled = false;
        backgroundPlaneAlpha.renderer.material.color = new Color(1, 1, 1, 0);

        cameraPlane.camera.enabled = false;
        cameraPlaneAlpha.enabled = false;
        cameraPlaneL.enabled = false;
        cameraPlaneR.enabled = false;
        cameraPlaneAlphaL.enabled = false;
        cameraPlaneAlphaR.enabled = false;

        tarjas.gameObject.SetActiveRecursively(false);

        vrCameraL.camera.cullingMask = 137728;
        vrCameraR.camera.cullingMask = 137728;

        // Clears every tile counter and hides its renderer, first forcing alpha to 0 on any
        // visible one. vTiles must have at least as many entries as vbs.
        for (int i = 0; i < inputVirtualButton.vbs.Length; i++)
        {
            inputVirtualButton.vTiles[i] = 0;
            if (inputVirtualButton.vbs[i].gameObject.renderer.material.color.a > 0)
            {
                inputVirtualButton.vbs[i].gameObject.renderer.material.color = new Color(1, 1, 1, 0);
            }
            inputVirtualButton.vbs[i].gameObject.renderer.enabled = false;
        }

        home.testeAnimacao.btnRARV.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        // The white cubemap gets a half-transparent tint here, while both AR entries set its alpha
        // to 0.
        cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.5f));

        // The touch button shrinks to zero scale and its collider is disabled, so it cannot be hit
        // while invisible.
        iTween.ScaleTo(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject,
            iTween.Hash("delay", 0f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnTouch.collider.enabled = false;
    }

    /// <summary>
    /// Switches to plain 3D ("3DFixo"). home.objeto3D goes to the book container at Home with book
    /// options open, to the Home container at Home otherwise, and to the zero container in any
    /// other state.
    /// </summary>
    public void fConteudo3D()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        feedbackSairRV.gameObject.SetActiveRecursively(false);
        if (home.testeAnimacao.estado == "Home")
        {
            if (home.testeAnimacao.bLivroOptions == true)
            {
                home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerLivro.transform.position;
                home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles;
            }
            else
            {
                home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerHome.transform.position;
                home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerHome.transform.localEulerAngles;
            }
        }
        else
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZero.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZero.transform.localEulerAngles;
        }

        Global.modoConteudo = "3DFixo";
        Global.cameraType = "3D";
        // The 3D raycast pair is chosen, but with cameraType "3D" Update skips mouseOn3D, so this
        // pair waits unused until a later switch to orbit VR.
        cameraToRaycast = camera3D.gameObject;
        miraToRaycast = miraToRaycast3D.gameObject;
        if (Global.bMochila == false)
        {
            // Cursor group hidden unless bMochila; the cursor sprites themselves are all
            // deactivated at the end of this method in either case.
            mira.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
        }
        cameras3DPai.gameObject.SetActiveRecursively(true);
        // camera3D and its aim camera take the whole screen and the right-eye camera is off.
        camera3D.camera.rect = new Rect(0f, 0f, 1f, 1f);
        camera3DMira.camera.rect = new Rect(0f, 0f, 1f, 1f);
        camera3DR.gameObject.SetActiveRecursively(false);
        vrCameraL.gameObject.SetActiveRecursively(false);
        vrCameraR.gameObject.SetActiveRecursively(false);
        // The VR eye cameras are preset to half width and 110° FOV. fConteudo3DFPS and
        // fConteudo3DVR test whether vrCameraL's rect width is 0.5, so the next VR entry starts in
        // the split glasses layout.
        vrCameraL.camera.fieldOfView = 110;
        vrCameraLMira.camera.fieldOfView = 110;
        vrCameraL.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
        vrCameraLMira.camera.rect = new Rect(0f, 0f, 0.5f, 1f);

        // With Global.bTilt2, orbit control stays on. Otherwise it is disabled and the camera
        // returns to the initial tilt pose and orbit targets stored as statics on TesteAnimacao
        // and MouseOrbit.
        if (Global.bTilt2 == true)
        {
            mouseOrbit3D.enabled = true;
        }
        else
        {
            mouseOrbit3D.enabled = false;
            mouseOrbit3D.gameObject.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
            mouseOrbit3D.gameObject.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
            mouseOrbit3D.destX = MouseOrbit.destXInicio;
            mouseOrbit3D.destY = MouseOrbit.destYInicio;
        }

        mouseOrbitVR.enabled = false;
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
        // The dive sensor is optional; the implicit Unity bool check skips it when it is not
        // assigned.
        if (home.testeAnimacao.openDiveSensor)
        {
            home.testeAnimacao.openDiveSensor.enabled = false;
        }

        home.txtOculosVROff.gameObject.SetActive(true);
        home.txtOculosVROn.gameObject.SetActive(false);
        if (Global.bMochila == true)
        {
            ColidersBGMira.gameObject.SetActiveRecursively(false);
        }
        else
        {
            ColidersBGMira.gameObject.SetActiveRecursively(true);
        }

        // Set by voltarDelay before calling here, which is how leaving a VR mode also tears down
        // AR cameras.
        if (Global.bCancelaRA == true)
        {
            cancelRA();
        }
        // The options button returns only at Home when book options are closed.
        if (home.testeAnimacao.estado == "Home" && home.testeAnimacao.bLivroOptions == false)
        {
            home.testeAnimacao.btnOptions.collider.enabled = true;
            home.testeAnimacao.btnOptions.gameObject.transform.parent.transform.localScale = new Vector3(1, 1, 1);
        }
        if (Global.bShare == true)
        {
            // Stopping tweens on the publish button first keeps a pending shrink from an earlier
            // mode switch from running over this grow. The button grows only when Global.bShare is
            // true; Buy follows Global.free the same way.
            iTween.Stop(home.testeAnimacao.btnPublish.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnPublish.transform.parent.gameObject,
                iTween.Hash("delay", .4f, "time", .5f,
                 "x", 1f, "y", 1f, "z", 1f, "islocal", true,
                 "easetype", "easeOutBack"));
            home.testeAnimacao.btnPublish.gameObject.collider.enabled = true;
        }
        if (Global.free == true)
        {
            iTween.Stop(home.testeAnimacao.btnBuyGui.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnBuyGui.gameObject.transform.parent.gameObject,
                iTween.Hash("delay", .4f, "time", .5f,
                 "x", 1f, "y", 1f, "z", 1f, "islocal", true,
                 "easetype", "easeOutBack"));
            home.testeAnimacao.btnBuyGui.gameObject.collider.enabled = true;
        }
        miraAnim.gameObject.SetActive(false);
        miraAnimToque.gameObject.SetActive(false);
        mira.gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches to orbit VR ("3DOrbit"): rendering stays on camera3D with the 3D raycast pair,
    /// MouseOrbitVR and the dive sensor take over, the back button appears, and options, publish
    /// and buy collapse.
    /// </summary>
    public void fConteudo3DVR()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        
        feedbackSairRV.gameObject.SetActiveRecursively(false);
        Global.modoConteudo = "3DOrbit";
        Global.cameraType = "VR";
        cameraToRaycast = camera3D.gameObject;
        miraToRaycast = miraToRaycast3D.gameObject;
        mira.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        cameras3DPai.gameObject.SetActiveRecursively(true);
        // vrCameraL's viewport width is the stored state of the glasses toggle that VRTelasDelay
        // flips. A width of 0.5 gives a split view with camera3DR on at 110°; any other width
        // gives a single full-screen view at 70°.
        if (vrCameraL.camera.rect.width == 0.5f) // Controle de olho mudando
        {
            camera3D.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
            camera3DMira.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
            camera3DR.gameObject.SetActiveRecursively(true);
            vrCameraL.camera.fieldOfView = 110;
            vrCameraLMira.camera.fieldOfView = 110;
        }
        else
        {
            camera3D.camera.rect = new Rect(0f, 0f, 1f, 1f);
            camera3DMira.camera.rect = new Rect(0f, 0f, 1f, 1f);
            camera3DR.gameObject.SetActiveRecursively(false);
            vrCameraL.camera.fieldOfView = 70;
            vrCameraLMira.camera.fieldOfView = 70;
        }
        // The first-person VR eye cameras stay off in orbit mode; camera3D and camera3DR render
        // both eyes instead.
        vrCameraL.gameObject.SetActiveRecursively(false);
        vrCameraR.gameObject.SetActiveRecursively(false);
        mouseOrbit3D.enabled = false;
        mouseOrbitVR.enabled = true;
        if (home.testeAnimacao.openDiveSensor)
        {
            home.testeAnimacao.openDiveSensor.enabled = true;
        }
        home.txtOculosVROff.gameObject.SetActive(false);
        home.txtOculosVROn.gameObject.SetActive(true);
        ColidersBGMira.gameObject.SetActiveRecursively(false);
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(true);

        if (Global.bCancelaRA == true)
        {
            cancelRA();
        }
        
        home.testeAnimacao.btnOptions.collider.enabled = false;
        home.testeAnimacao.btnOptions.gameObject.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        iTween.Stop(home.testeAnimacao.btnPublish.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnPublish.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnPublish.gameObject.collider.enabled = false;
        iTween.Stop(home.testeAnimacao.btnBuyGui.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnBuyGui.gameObject.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnBuyGui.gameObject.collider.enabled = true;
        // Puts the retractable back button in its y 18.6 / z -267 state, so the next
        // voltarDelayRetratil slides it back down to y 0.
        btnVoltarRetratil.gameObject.transform.parent.transform.localPosition = new Vector3(0, 18.6f, 0);
        btnVoltarRetratil.gameObject.transform.localEulerAngles = new Vector3(0, 0, -267);
    }

    /// <summary>
    /// Switches to first-person VR ("3DFPS"): places home.objeto3D like fConteudo3D, counts the
    /// visit in Global.countRV, casts from the RV pair, and renders with the VR eye cameras instead
    /// of the 3D group. It also shows the orientation and RARV buttons and recenters after 1 s.
    /// </summary>
    public void fConteudo3DFPS()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(true);
       
        feedbackSairRV.gameObject.SetActiveRecursively(false);
        if (home.testeAnimacao.estado == "Home")
        {
            if (home.testeAnimacao.bLivroOptions == true)
            {
                home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerLivro.transform.position;
                home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles;
            }
            else
            {
                home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerHome.transform.position;
                home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerHome.transform.localEulerAngles;
            }
        }
        else
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZero.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZero.transform.localEulerAngles;
        }

        Global.countRV++;
        Global.modoConteudo = "3DFPS";
        Global.cameraType = "VR";
        cameraToRaycast = cameraToRaycastRV.gameObject;
        miraToRaycast = miraToRaycastRV.gameObject;
        mira.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        cameras3DPai.gameObject.SetActiveRecursively(false);
        vrCameraL.gameObject.SetActiveRecursively(true);
        // Same glasses test as fConteudo3DVR. In split layout vrCameraR renders the second eye;
        // otherwise vrCameraL alone runs at 70°.
        if (vrCameraL.camera.rect.width == 0.5f) // Controle de olho mudando
        {
            vrCameraR.gameObject.SetActiveRecursively(true);
            vrCameraL.camera.fieldOfView = 110;
            vrCameraLMira.camera.fieldOfView = 110;
        }
        else
        {
            vrCameraL.camera.fieldOfView = 70;
            vrCameraLMira.camera.fieldOfView = 70;
        }
        if (home.testeAnimacao.openDiveSensor)
        {
            home.testeAnimacao.openDiveSensor.enabled = true;
        }

        // Recentering waits a second after the cameras are switched, routed through the wrapper
        // below so Invoke can find it by name on this component.
        Invoke("resetaOrientacao", 1.0f);

        home.txtOculosVROff.gameObject.SetActive(false);
        home.txtOculosVROn.gameObject.SetActive(true);
        // Background colliders are always shown in this mode, regardless of Global.bMochila.
        ColidersBGMira.gameObject.SetActiveRecursively(true);
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        home.testeAnimacao.btnRARV.transform.parent.transform.localScale = new Vector3(1, 1, 1);

        if (Global.bCancelaRA == true)
        {
            cancelRA();
        }

        home.testeAnimacao.btnOptions.collider.enabled = false;
        home.testeAnimacao.btnOptions.gameObject.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        iTween.Stop(home.testeAnimacao.btnPublish.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnPublish.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnPublish.gameObject.collider.enabled = false;
        iTween.Stop(home.testeAnimacao.btnBuyGui.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnBuyGui.gameObject.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnBuyGui.gameObject.collider.enabled = true;
        btnVoltarRetratil.gameObject.transform.parent.transform.localPosition = new Vector3(0, 18.6f, 0);
        btnVoltarRetratil.gameObject.transform.localEulerAngles = new Vector3(0, 0, -267);
    }

    /// <summary>
    /// Wrapper that lets Invoke call home.resetaOrientacao by name.
    /// </summary>
    private void resetaOrientacao()
    {
        home.resetaOrientacao();
    }

    /// <summary>
    /// Switches to mono AR ("RA") and counts it in Global.countRA. Inside the backpack the object
    /// goes to the book container, at Home without book options to the RA-Home container, and
    /// otherwise to the zero container. Mono AR and plane cameras go on and their stereo twins off;
    /// autofocus is requested now and after 5 s.
    /// </summary>
    public void goToRA()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        feedbackSairRV.gameObject.SetActiveRecursively(false); 
        Global.countRA++;
        if (home.testeAnimacao.bDentroMochila == true)
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerLivro.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles;
        }
        else if (home.testeAnimacao.estado == "Home" && home.testeAnimacao.bLivroOptions == false)
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZeroRAHome.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZeroRAHome.transform.localEulerAngles;
        }
        else
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZero.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZero.transform.localEulerAngles;
        }
        Global.modoConteudo = "RA";
        Global.cameraType = "RA";
        cameraToRaycast = cameraToRaycastRA.gameObject;
        miraToRaycast = miraToRaycastRA.gameObject;
        mira.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        // The cursor group is drawn at 0.5 scale in mono AR, compared with 0.3 in stereo AR.
        mira.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        vrCameraR.gameObject.SetActiveRecursively(false);
        vrCameraL.gameObject.SetActiveRecursively(false);
        cameras3DPai.gameObject.SetActiveRecursively(false);
        vrCameraL.camera.fieldOfView = 110;
        vrCameraLMira.camera.fieldOfView = 110;
        
        // The coroutine waits 0.1 s before setting focus. The second attempt 5 s later goes
        // through forcaAutoFocus, because Invoke cannot start a coroutine directly.
        StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
        Invoke("forcaAutoFocus", 5.0f);

        tarjas.gameObject.SetActiveRecursively(false);
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(false);

       

        // Brings the "Lixo" panel in through the UI panel manager, the same call goToRVRA makes.
        pagesManager.BringIn("Lixo");
        
        if (home.testeAnimacao.openDiveSensor)
        {
            home.testeAnimacao.openDiveSensor.enabled = false;
        }
        cameraAR.enabled = true;
        cameraARMira.enabled = true;
        cameraARL.enabled = false;
        cameraARR.enabled = false;
        cameraARMiraL.enabled = false;
        cameraARMiraR.enabled = false;

        cameraPlane.camera.enabled = true;
        cameraPlaneAlpha.enabled = true;
        cameraPlaneL.enabled = false;
        cameraPlaneR.enabled = false;
        cameraPlaneAlphaL.enabled = false;
        cameraPlaneAlphaR.enabled = false;

        // For "aparelho1" the video planes are shown at alpha 0 (mouseOn3D fades the alpha one to
        // 0.4 while a tile is touched), the label reads "ultra", and the touch button grows. Other
        // devices hide the planes, show "normal", and shrink the touch button.
        if (Global.aparelhoToShow == "aparelho1")
        {
            backgroundPlane.renderer.enabled = true;
            backgroundPlaneAlpha.renderer.enabled = true;
            backgroundPlaneAlpha.renderer.material.color = new Color(1f, 1f, 1f, 0);
            // This label is also read back as a flag: VRTelasDelay swaps the plane cameras only
            // when the text is not "normal".
            home.testeAnimacao.txtRAPercent.Text = "ultra";

            cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));

            iTween.Stop(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject,
                iTween.Hash("time", .5f,
                 "x", 1f, "y", 1f, "z", 1f, "islocal", true,
                 "easetype", "easeOutBack"));
            home.testeAnimacao.btnTouch.collider.enabled = true;
        }
        else
        {
            backgroundPlane.renderer.enabled = false;
            backgroundPlaneAlpha.renderer.enabled = false;
            home.testeAnimacao.txtRAPercent.Text = "normal";

            cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));

            iTween.Stop(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject,
                iTween.Hash("time", .5f,
                 "x", 0f, "y", 0f, "z", 0f, "islocal", true,
                 "easetype", "easeInBack"));
            home.testeAnimacao.btnTouch.collider.enabled = false;
        }

        // The virtual-button pointer stays hidden until mouseOn3D sees a clicked tile.
        objLookAtMiraLonge.gameObject.SetActive(false);
        home.txtOculosVROff.gameObject.SetActive(true);
        home.txtOculosVROn.gameObject.SetActive(false);
        if (Global.bMochila == true)
        {
            ColidersBGMira.gameObject.SetActiveRecursively(false);
        }
        else
        {
            ColidersBGMira.gameObject.SetActiveRecursively(true);
        }
        home.testeAnimacao.btnRARV.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        home.testeAnimacao.btnOptions.collider.enabled = false;
        home.testeAnimacao.btnOptions.gameObject.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        iTween.Stop(home.testeAnimacao.btnPublish.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnPublish.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnPublish.gameObject.collider.enabled = false;

        iTween.Stop(home.testeAnimacao.btnBuyGui.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnBuyGui.gameObject.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnBuyGui.gameObject.collider.enabled = true;
    }

    /// <summary>
    /// Switches to stereo AR ("RVRA") and counts it in Global.countRVRA. The object is placed as in
    /// goToRA. The left-eye AR camera starts the gaze ray. Both eyes' AR and plane cameras go on
    /// while the mono ones go off. The tarjas and back button are shown.
    /// </summary>
    public void goToRVRA()
    {
        orientacaoBtn.gameObject.SetActiveRecursively(false);
        feedbackSairRV.gameObject.SetActiveRecursively(false);
        if (home.testeAnimacao.bDentroMochila == true)
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerLivro.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles;
        }
        else if (home.testeAnimacao.estado == "Home" && home.testeAnimacao.bLivroOptions == false)
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZeroRAHome.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZeroRAHome.transform.localEulerAngles;
        }
        else
        {
            home.objeto3D.gameObject.transform.position = home.testeAnimacao.cameraContainerZero.transform.position;
            home.objeto3D.gameObject.transform.localEulerAngles = home.testeAnimacao.cameraContainerZero.transform.localEulerAngles;
        }

        Global.countRVRA++;
        Global.modoConteudo = "RVRA";
        Global.cameraType = "RA";
        // The ray origin is the left AR eye, not one of the cameraToRaycast variants.
        cameraToRaycast = cameraARL.gameObject;
        miraToRaycast = miraToRaycastRA.gameObject;
        mira.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        mira.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        vrCameraR.gameObject.SetActiveRecursively(false);
        vrCameraL.gameObject.SetActiveRecursively(false);
        vrCameraL.camera.fieldOfView = 110;
        vrCameraLMira.camera.fieldOfView = 110;

        pagesManager.BringIn("Lixo");
        
        cameras3DPai.gameObject.SetActiveRecursively(false);
        if (home.testeAnimacao.openDiveSensor)
        {
            home.testeAnimacao.openDiveSensor.enabled = false;
        }
        cameraAR.enabled = false;
        cameraARMira.enabled = false;
        cameraARL.enabled = true;
        cameraARR.enabled = true;
        cameraARMiraL.enabled = true;
        cameraARMiraR.enabled = true;

        cameraPlane.camera.enabled = false;
        cameraPlaneAlpha.enabled = false;
        cameraPlaneL.enabled = true;
        cameraPlaneR.enabled = true;
        cameraPlaneAlphaL.enabled = true;
        cameraPlaneAlphaR.enabled = true;

        if (Global.aparelhoToShow == "aparelho1")
        {
            backgroundPlane.renderer.enabled = true;
            backgroundPlaneAlpha.renderer.enabled = true;
            backgroundPlaneAlpha.renderer.material.color = new Color(1f, 1f, 1f, 0);
            home.testeAnimacao.txtRAPercent.Text = "ultra";

            cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));

            iTween.Stop(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject,
                iTween.Hash("time", .5f,
                 "x", 1f, "y", 1f, "z", 1f, "islocal", true,
                 "easetype", "easeOutBack"));
            home.testeAnimacao.btnTouch.collider.enabled = true;
        }
        else
        {
            backgroundPlane.renderer.enabled = false;
            backgroundPlaneAlpha.renderer.enabled = false;
            home.testeAnimacao.txtRAPercent.Text = "normal";

            cubemapBranco.renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));

            iTween.Stop(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject);
            iTween.ScaleTo(home.testeAnimacao.btnTouch.gameObject.transform.parent.gameObject,
                iTween.Hash("time", .5f,
                 "x", 0f, "y", 0f, "z", 0f, "islocal", true,
                 "easetype", "easeInBack"));
            home.testeAnimacao.btnTouch.collider.enabled = false;
        }

        // The focus coroutine checks cameraAR.enabled, which this method has just set to false, so
        // in this mode neither call changes the focus mode.
        StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
        Invoke("forcaAutoFocus", 5.0f);

        tarjas.gameObject.SetActiveRecursively(true);
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(true);

        objLookAtMiraLonge.gameObject.SetActive(false);
        
        home.txtOculosVROff.gameObject.SetActive(false);
        home.txtOculosVROn.gameObject.SetActive(true);
        if (Global.bMochila == true)
        {
            ColidersBGMira.gameObject.SetActiveRecursively(false);
        }
        else
        {
            ColidersBGMira.gameObject.SetActiveRecursively(true);
        }
        
        home.testeAnimacao.btnRARV.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        home.testeAnimacao.btnOptions.collider.enabled = false;
        home.testeAnimacao.btnOptions.gameObject.transform.parent.transform.localScale = new Vector3(0, 0, 0);
        iTween.Stop(home.testeAnimacao.btnPublish.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnPublish.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnPublish.gameObject.collider.enabled = false;
        iTween.Stop(home.testeAnimacao.btnBuyGui.transform.parent.gameObject);
        iTween.ScaleTo(home.testeAnimacao.btnBuyGui.gameObject.transform.parent.gameObject,
            iTween.Hash("delay", .4f, "time", .5f,
             "x", 0f, "y", 0f, "z", 0f, "islocal", true,
             "easetype", "easeInBack"));
        home.testeAnimacao.btnBuyGui.gameObject.collider.enabled = true;
        btnVoltarRetratil.gameObject.transform.parent.transform.localPosition = new Vector3(0, 18.6f, 0);
        btnVoltarRetratil.gameObject.transform.localEulerAngles = new Vector3(0, 0, -267);
    }

    /// <summary>
    /// Invoke target that restarts the autofocus coroutine.
    /// </summary>
    public void forcaAutoFocus()
    {
        StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
    }

    /// <summary>
    /// Release handler for the glasses toggle; the resting scale is captured and checked as in
    /// fOrientacao.
    /// </summary>
    void fVRTelas(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // Efeito de click
            if (oldScaleVRTelas.x == 0)
            {
                oldScaleVRTelas = prt.targetObj.gameObject.transform.localScale;
            }

            if (prt.targetObj.gameObject.transform.localScale.x == oldScaleVRTelas.x)
            {
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "x", oldScaleVRTelas.x * 1.2f, "y", oldScaleVRTelas.y * 1.2f, "easetype", "easeOutElastic"));
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "delay", .1f, "x", oldScaleVRTelas.x, "y", oldScaleVRTelas.y, "easetype", "easeOutElastic"));

                Invoke("VRTelasDelay", 0.5f);
            }
        }
    }

    /// <summary>
    /// In "RVRA" this acts as the back button: voltarDelay sees neither 3DFPS nor 3DOrbit and
    /// returns to mono AR. In other modes it flips the glasses layout based on vrCameraL's width,
    /// then toggles the retractable menu.
    /// </summary>
    public void VRTelasDelay()
    {
        if (Global.modoConteudo == "RVRA")
        {
            voltarDelay();
        }
        else
        {
            if (vrCameraL.camera.rect.width == 0.5f) // Controle de olho mudando
            {
                //sem oculos
                if (Global.language == "pt")
                {
                    // The label names the layout the button will switch to next: after going full
                    // screen it offers glasses.
                    textoVRTelas.Text = "Com óculos";
                }
                else { textoVRTelas.Text = "With Glasses"; }
                vrCameraL.camera.fieldOfView = 70;
                vrCameraLMira.camera.fieldOfView = 70;
                // Full screen at 70° on both the VR and 3D cameras; both right-eye cameras are
                // turned off.
                vrCameraL.camera.rect = new Rect(0f, 0f, 1f, 1f);
                vrCameraLMira.camera.rect = new Rect(0f, 0f, 1f, 1f);
                camera3D.camera.rect = new Rect(0f, 0f, 1f, 1f);
                camera3DMira.camera.rect = new Rect(0f, 0f, 1f, 1f);
                vrCameraR.gameObject.SetActiveRecursively(false);
                camera3DR.gameObject.SetActiveRecursively(false);
                // Plane cameras change only when the AR label is not "normal", i.e. on the device
                // that shows the video planes. These are reached through home.guiFixa.
                if (home.testeAnimacao.txtRAPercent.Text != "normal")
                {
                    home.guiFixa.cameraPlaneL.enabled = false;
                    home.guiFixa.cameraPlaneR.enabled = false;
                    home.guiFixa.cameraPlaneAlphaL.enabled = false;
                    home.guiFixa.cameraPlaneAlphaR.enabled = false;
                    home.guiFixa.cameraPlane.camera.enabled = true;
                    home.guiFixa.cameraPlaneAlpha.enabled = true;
                }
            }
            else
            {
                //com oculos
                if (Global.language == "pt")
                {
                    textoVRTelas.Text = "Sem óculos";
                }
                else { textoVRTelas.Text = "Without Glasses"; }
                vrCameraL.camera.fieldOfView = 110;
                vrCameraLMira.camera.fieldOfView = 110;
                // Split layout at 110°. The right eye that gets enabled depends on the mode:
                // vrCameraR in first-person, camera3DR otherwise.
                vrCameraL.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
                vrCameraLMira.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
                camera3D.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
                camera3DMira.camera.rect = new Rect(0f, 0f, 0.5f, 1f);
                if (Global.modoConteudo == "3DFPS")
                {
                    vrCameraR.gameObject.SetActiveRecursively(true);
                }
                else
                {
                    camera3DR.gameObject.SetActiveRecursively(true);
                }
                if (home.testeAnimacao.txtRAPercent.Text != "normal")
                {
                    home.guiFixa.cameraPlaneL.enabled = true;
                    home.guiFixa.cameraPlaneR.enabled = true;
                    home.guiFixa.cameraPlaneAlphaL.enabled = true;
                    home.guiFixa.cameraPlaneAlphaR.enabled = true;
                    home.guiFixa.cameraPlane.camera.enabled = false;
                    home.guiFixa.cameraPlaneAlpha.enabled = false;
                }
            }
            // Every layout change also slides the retractable menu to its other position.
            voltarDelayRetratil();
        }
    }

    /// <summary>
    /// Release handler for the back button; it pulses and then calls voltarDelay after 0.5 s.
    /// </summary>
    void fVoltar(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (oldScaleVoltar.x == 0)
            {
                oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
            }

            if (prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
            {
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "x", oldScaleVoltar.x * 1.2f, "y", oldScaleVoltar.y * 1.2f, "easetype", "easeOutElastic"));
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "delay", .1f, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", "easeOutElastic"));

                Invoke("voltarDelay", 0.5f);
            }
        }
    }

    /// <summary>
    /// Leaves the current mode. From first-person VR it goes to plain 3D with tilt-limited
    /// orbiting. From orbit VR it goes to plain 3D with free orbiting. From any other mode it goes
    /// to mono AR. The back-button group is hidden in each case.
    /// </summary>
    public void voltarDelay()
    {
        if (Global.modoConteudo == "3DFPS")
        {
            // bCancelaRA must be set before fConteudo3D runs, since that method checks it to call
            // cancelRA.
            Global.bCancelaRA = true;
            fConteudo3D();
            // MouseOrbit limits are static, so these writes affect every MouseOrbit: no rotate
            // mode, X limited, Y no lower than 10.
            MouseOrbit.modeRotate = false;
            MouseOrbit.bXLimit = true;
            MouseOrbit.yMinLimit = 10.0f;
            mouseOrbit3D.gameObject.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
            mouseOrbit3D.gameObject.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
            mouseOrbit3D.destX = MouseOrbit.destXInicio;
            mouseOrbit3D.destY = MouseOrbit.destYInicio;
            // At Home during the VR tutorial, leaving first-person VR also returns the tutorial to
            // its Home step.
            if (home.testeAnimacao.estado == "Home" && home.testeAnimacao.bTutoVR == true)
            {
                home.testeAnimacao.voltaHomeTutoVR();
            }
        }
        else if(Global.modoConteudo == "3DOrbit") 
        {
            Global.bCancelaRA = true;
            fConteudo3D();
            // Orbit exit allows free rotation down to -80 on Y with no X limit. mouseOrbit3D is
            // enabled even if fConteudo3D just disabled it because bTilt2 was false.
            MouseOrbit.modeRotate = true;
            MouseOrbit.bXLimit = false;
            MouseOrbit.yMinLimit = -80.0f;
            mouseOrbit3D.enabled = true;
        }
        else
        {
            goToRA();
        }
        btnVoltar.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Release handler for the retractable menu button; same pulse pattern, then
    /// voltarDelayRetratil after 0.5 s.
    /// </summary>
    void fVoltarRetratil(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (oldScaleVoltarRetratil.x == 0)
            {
                oldScaleVoltarRetratil = prt.targetObj.gameObject.transform.localScale;
            }

            if (prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltarRetratil.x)
            {
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "x", oldScaleVoltarRetratil.x * 1.2f, "y", oldScaleVoltarRetratil.y * 1.2f, "easetype", "easeOutElastic"));
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", .5f, "delay", .1f, "x", oldScaleVoltarRetratil.x, "y", oldScaleVoltarRetratil.y, "easetype", "easeOutElastic"));

                Invoke("voltarDelayRetratil", 0.5f);
            }
        }
    }

    /// <summary>
    /// Two states keyed on the parent's local y. Exactly 0 slides it to 18.6 and turns it to -267;
    /// any other value slides it to 0 and turns it to -87. A tap during a slide (y at, say, 9.3)
    /// counts as non-zero and sends it back to 0.
    /// </summary>
    public void voltarDelayRetratil()
    {
        if (btnVoltarRetratil.gameObject.transform.parent.transform.localPosition.y == 0)
        {
            iTween.MoveTo(btnVoltarRetratil.transform.parent.gameObject,
            iTween.Hash("delay", .0f, "time", .5f,
                "y", 18.6f, "islocal", true,
                "easetype", "easeInOutCubic"));
            iTween.RotateTo(btnVoltarRetratil.gameObject,
                iTween.Hash("delay", .0f, "time", .5f,
                "z", -267, "islocal", true,
                "easetype", "easeInOutCubic"));
        }
        else
        {
            iTween.MoveTo(btnVoltarRetratil.transform.parent.gameObject,
            iTween.Hash("delay", .0f, "time", .5f,
                "y", 0f, "islocal", true,
                "easetype", "easeInOutCubic"));
            iTween.RotateTo(btnVoltarRetratil.gameObject,
                iTween.Hash("delay", .0f, "time", .5f,
                "z", -87, "islocal", true,
                "easetype", "easeInOutCubic"));
        }
    }

    /// <summary>
    /// Pushes the first trackable handler through a NOT_FOUND to NOT_FOUND state change, then
    /// re-enables it and the image target if the handler was disabled. trackable2 is not touched.
    /// </summary>
    public void resetTrackable()
    {
        if (trackable)
        {
            trackable.OnTrackableStateChanged(Vuforia.TrackableBehaviour.Status.NOT_FOUND, Vuforia.TrackableBehaviour.Status.NOT_FOUND);
        }
        if (trackable && !trackable.enabled)
        {
            imageTargetBehaviour.enabled = true;
            trackable.enabled = true;
        }
    }

    /// <summary>
    /// Casts from guiCameraL through a screen point against layer 15 only (mask 1 &lt;&lt; 15);
    /// returns true on any hit at any distance.
    /// </summary>
    private bool mouseOnGui(Vector3 pPointCursor)
    {
        bool retorno = false;
        int mask = 1 << 15;
        Ray ray = guiCameraL.ScreenPointToRay(pPointCursor);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
        {
            retorno = true;
        }
        return retorno;
    }

    /// <summary>
    /// Gaze activation of a 3D object. quemAtivado records it so mouseOn3D does not fire it again
    /// while the gaze stays, and the dwell resets. Objects named "Cereja" or tagged "CerejaBox" get
    /// a "mouseDown" with the drag source set to "mira" so they start a drag; all others get
    /// "mouseUp".
    /// </summary>
    private void clicou3D(GameObject go)
    {
        quemAtivado = go.gameObject.name;
        tempoAcumulado = 0;
        miraAnim.gameObject.SetActive(false);

        home.vector3PontoColisaoClickGenerico = go.gameObject.transform.position;
        if (go.name == "Cereja" || go.gameObject.tag == "CerejaBox")
        {
            Global.dragItemDe = "mira";
            home.clickUpObj(go, "mouseDown", string.Empty);
        }
        else
        {
            home.clickUpObj(go, "mouseUp", string.Empty);
        }
    }
    
    /// <summary>
    /// Touch-style report that go is under the pointer, called from outside this class. Ignores the
    /// background, dino and car colliders, and ignores everything while home.jogador is walking.
    /// "Click3D" objects fire at once; everything else only refreshes the dwell timestamp that
    /// Update turns into a 1 s activation.
    /// </summary>
    public void colidiu3DRA(GameObject go)
    {
        if (go.gameObject.name != "BGColisaoMira" && go.gameObject.name != "dinoCollider" && go.gameObject.name != "carCollider" && home.jogador.walking == false)
        {
            if (go.gameObject.name == "Click3D" && go.gameObject.transform.parent.gameObject.name != "ET_Root1" && go.gameObject.transform.parent.gameObject.name != "ET_Root2" && go.gameObject.transform.parent.gameObject.name != "ET_Root3")
            {
                // The parent's x scale of exactly 1 means ready. Bumping it to 1.01 marks it as
                // fired, so further reports skip it until the scale is 1 again.
                if (go.gameObject.transform.parent.transform.localScale.x == 1)
                {
                    go.gameObject.transform.parent.transform.localScale = new Vector3(
                        go.gameObject.transform.parent.transform.localScale.x + 0.01f,
                        go.gameObject.transform.parent.transform.localScale.y,
                        go.gameObject.transform.parent.transform.localScale.z);
                    home.vector3PontoColisaoClickGenerico = go.gameObject.transform.position;
                    home.clickUpObj(go.gameObject, "mouseUp", "ra");
                }
            }

            // This condition is the exact complement of the one above, so each report takes
            // exactly one of the two paths.
            if (go.gameObject.name != "Click3D" || go.gameObject.transform.parent.gameObject.name == "ET_Root1" || go.gameObject.transform.parent.gameObject.name == "ET_Root2" || go.gameObject.transform.parent.gameObject.name == "ET_Root3")
            {
                bool liberaClick = false;
                if (go.gameObject.name != "Jogador")
                {
                    liberaClick = true;
                }
                // "Jogador" is eligible only when its parent is named "Personagem"; layer 12
                // objects only when their parent is at x scale 1.
                if (go.gameObject.name == "Jogador" && go.gameObject.transform.parent.transform.gameObject.name == "Personagem")
                {
                    liberaClick = true;
                }

                if (go.layer == 12)
                {
                    if (go.gameObject.transform.parent.transform.localScale.x != 1)
                        liberaClick = false;
                }

                if (liberaClick)
                {
                    // A running dwell on "Jogador" is abandoned as soon as any other object is
                    // reported.
                    if (goPeguei && goPeguei.gameObject.name == "Jogador" && go.gameObject.name != "Jogador")
                    {
                        fObjeto3DGeral = 0;
                    }
                    // A new object is adopted only when no dwell is running. Reports for a
                    // different object are otherwise ignored, so it takes over only after the old
                    // one's timer drains below zero in Update.
                    if (fObjeto3DGeral == 0)
                    {
                        goPeguei = go;
                    }
                    if (goPeguei && go.gameObject.name == goPeguei.gameObject.name)
                    {
                        fObjeto3DGeral = Time.timeSinceLevelLoad;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fires a synthetic RELEASE on go's UIButton and spawns a click effect at go's position; does
    /// nothing when go has no UIButton.
    /// </summary>
    private void acionaBtn(GameObject go)
    {
        UIButton objUIButton = go.gameObject.GetComponent<UIButton>();
        if (objUIButton)
        {
            POINTER_INFO ptr;
            ptr = new POINTER_INFO();
            ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
            ptr.targetObj = objUIButton;
            objUIButton.OnInput(ptr);
            GameObject objCliquePulsante = Instantiate(home.clickNormal.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            objCliquePulsante.transform.position = go.gameObject.transform.position;
        }
    }

    /// <summary>
    /// Advances the touch dwell fed by colidiu3DRA. Reports keep fObjeto3DGeral under 0.5 s old, so
    /// the timer rises 1 per second and fires just above 1. When reports stop, it falls 1 per
    /// second, and below 0 all touch state is cleared. The gaze path then runs in VR and AR modes.
    /// </summary>
    private void Update()
    {
        if (fObjeto3DGeral > 0)
        {
                if (Time.timeSinceLevelLoad - fObjeto3DGeral < 0.5f)
                {
                    tempoAcumulado3DGeral += Time.deltaTime * 1f;
                }
                else
                {
                    tempoAcumulado3DGeral -= Time.deltaTime * 1f;
                }
                // InverseLerp clamps to 0..1, so the ring frame runs 0..19. For example, 0.5 s of
                // dwell gives (int)(0.5 × 19) = 9.
                int pTileEF = (int)(Mathf.InverseLerp(0, 1f, tempoAcumulado3DGeral) * 19);
                if (miraAnimToque.gameObject.activeInHierarchy)
                {
                    miraAnimToque.SetFrame("circulo", pTileEF);
                }
                miraAnimToque.gameObject.SetActive(true);
                
                // The ring faces the raycast camera and sits on the assistant's balloon for
                // "Jogador", or on the object itself otherwise.
                miraAnimToque.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
                if (goPeguei)
                {
                    if (goPeguei.gameObject.name == "Jogador")
                    {
                        miraAnimToque.gameObject.transform.parent.gameObject.transform.position = new Vector3(home.balaoAssistente.transform.position.x, home.balaoAssistente.transform.position.y, home.balaoAssistente.transform.position.z);
                    }
                    else
                    {
                        miraAnimToque.gameObject.transform.parent.gameObject.transform.position = new Vector3(goPeguei.gameObject.transform.position.x, goPeguei.gameObject.transform.position.y, goPeguei.gameObject.transform.position.z);
                    }
                }
                if (goPeguei)
                {
                    // A new target name restarts the timer at 0, so progress on one object never
                    // carries over to another.
                    if (namePegueiOldEF == string.Empty || namePegueiOldEF != goPeguei.gameObject.name)
                    {
                        namePegueiOldEF = goPeguei.gameObject.name;
                        tempoAcumulado3DGeral = 0;
                    }
                }
                if (tempoAcumulado3DGeral > 1.0f)
                {
                    // "Jogador" fires once. Its timer is pinned at 1 and bPegueiJogador set, so
                    // holding on it shows a full ring without firing again. Other objects restart
                    // at 0 and must dwell a full second more.
                    if (goPeguei.gameObject.name != "Jogador" || (goPeguei.gameObject.name == "Jogador" && bPegueiJogador == false))
                    {
                        if (goPeguei.gameObject.name == "Jogador")
                        {
                            tempoAcumulado3DGeral = 1;
                            bPegueiJogador = true;
                        }
                        else
                        {
                            tempoAcumulado3DGeral = 0;
                        }
                        fObjeto3DGeral = 0;
                        miraAnimToque.SetFrame("circulo", 0);
                        if (goPeguei)
                        {
                            home.vector3PontoColisaoClickGenerico = goPeguei.gameObject.transform.position;
                            // Layer 17 objects go to whichever role controller exists on
                            // testeAnimacao (mechanic, archaeologist, dentist), checked in that
                            // order, or to clickUpObj when none exists. "Jogador" additionally
                            // gets a sound, an effect at the assistant, and a bounce. Other layers
                            // bounce and are pressed as buttons through acionaBtn.
                            if (goPeguei.layer == 17)
                            {
                                if (goPeguei.gameObject.name == "Jogador")
                                {
                                    home.playAudio("Mola");
                                    GameObject objCliquePulsante = Instantiate(home.clickNormal.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                                    objCliquePulsante.transform.position = home.assistente.gameObject.transform.position;
                                    iTween.ScaleTo(home.jogador.gameObject,
                                        iTween.Hash("time", .5f,
                                         "x", 1.2f, "y", 1.2f, "islocal", true,
                                         "easetype", "easeOutElastic"));
                                    iTween.ScaleTo(home.jogador.gameObject,
                                        iTween.Hash("time", .5f, "delay", .1f,
                                         "x", 1.0f, "y", 1.0f, "islocal", true,
                                        "easetype", "easeOutElastic"));
                                }
                                if (home.testeAnimacao.mecanico)
                                {
                                    home.playAudio("Planta1");
                                    GameObject objCliquePulsante = Instantiate(home.clickNormal.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                                    objCliquePulsante.transform.position = goPeguei.gameObject.transform.position;
                                    if (goPeguei.gameObject.name != "Jogador")
                                    {
                                        home.testeAnimacao.mecanico.colidiuCarro(goPeguei.gameObject);
                                    }
                                }
                                else if (home.testeAnimacao.arqueologo)
                                {
                                    home.playAudio("Planta1");
                                    GameObject objCliquePulsante = Instantiate(home.clickNormal.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                                    objCliquePulsante.transform.position = goPeguei.gameObject.transform.position;
                                    if (goPeguei.gameObject.name != "Jogador")
                                    {
                                        home.testeAnimacao.arqueologo.colidiuCarro(goPeguei.gameObject);
                                    }
                                }
                                else if (home.testeAnimacao.dentista)
                                {
                                    // On dentist page "Dentista1" the touch starts a drag
                                    // ("mouseDown" with source "mira") instead of a plain click.
                                    if (home.testeAnimacao.dentista.modoPagina == "Dentista1")
                                    {
                                        Global.dragItemDe = "mira";
                                        home.clickUpObj(goPeguei.gameObject, "mouseDown", "ra");
                                    }
                                    else
                                    {
                                        home.clickUpObj(goPeguei.gameObject, "mouseUp", "ra");
                                    }
                                }
                                else if (goPeguei.gameObject.name != "Jogador")
                                {
                                    home.clickUpObj(goPeguei.gameObject, "mouseUp", "ra");
                                }
                            }
                            else
                            {
                                iTween.ScaleTo(goPeguei.gameObject,
                                        iTween.Hash("time", .5f,
                                         "x", 1.2f, "y", 1.2f, "islocal", true,
                                         "easetype", "easeOutElastic"));
                                iTween.ScaleTo(goPeguei.gameObject,
                                    iTween.Hash("time", .5f, "delay", .1f,
                                     "x", 1.0f, "y", 1.0f, "islocal", true,
                                    "easetype", "easeOutElastic"));

                                acionaBtn(goPeguei.gameObject);
                            }
                        }
                    }
                    else
                    {
                        // "Jogador" already fired: the timer is held at 1 with the ring reset,
                        // until reports stop and it drains.
                        tempoAcumulado3DGeral = 1;
                        miraAnimToque.SetFrame("circulo", 0);
                    }
                }
                // Fully drained: clearing bPegueiJogador and the name lets "Jogador" or any object
                // start a fresh dwell.
                if (tempoAcumulado3DGeral < 0)
                {
                    tempoAcumulado3DGeral = 0;
                    fObjeto3DGeral = 0;
                    namePegueiOldEF = string.Empty;
                    bPegueiJogador = false;
                }
        }

        // Gaze input runs only outside plain 3D and only while bLiberadoDelay is set.
        if (Global.cameraType != "3D" && bLiberadoDelay == true)
        {
            mouseOn3D();
        }
    }

    /// <summary>
    /// Invoke target that re-enables gaze input after a delay.
    /// </summary>
    void habilitaBtn()
    {
        bLiberadoDelay = true;
    }

    /// <summary>
    /// Per-frame gaze handling. The first cast uses mask 4096 (layer 12). The second, mask 131072
    /// (layer 17), runs only if the first found no target. Hits pull the cursor toward the hit
    /// point. In RA the clicked virtual tile steers a pointer and fades the floor plane. Finally
    /// the dwell timer advances and fires a 3D object or an interface button.
    /// </summary>
    private void mouseOn3D()
    {
        string qualCol = string.Empty;
        RaycastHit hit;
        //RAYCAST DE INTERFACE

        if (qualCol == string.Empty && Physics.Raycast(cameraToRaycast.gameObject.transform.position, miraToRaycast.gameObject.transform.position - cameraToRaycast.gameObject.transform.position, out hit, Mathf.Infinity, 4096))
        {
            // "ItemMochila" hits are skipped, which leaves qualCol empty so the layer 17 cast
            // below still runs.
            if (hit.collider.gameObject.name != "ItemMochila")
            {
                tempoAcumuladoParaAnimacao = tempoAcumuladoTotalInterface3D;
                qualCol = hit.collider.gameObject.name;
                objColidiu = hit.collider.gameObject;

                mira.gameObject.SetActive(true);
                if (qualCol == "BGColisaoMira")
                {
                    miraAnim.gameObject.SetActive(false);
                }
                else
                {
                    miraAnim.gameObject.SetActive(true);
                }

                // Each frame the cursor covers 30% of the remaining distance: from x 0 toward a
                // hit at 10 it goes 3, 5.1, 6.57 and so on, easing in without snapping.
                float smooth = 0.3f;

                float novaPosX = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit.point.x, smooth);
                float novaPosY = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit.point.y, smooth);
                float novaPosZ = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit.point.z, smooth);

                miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(novaPosX,
                    novaPosY,
                    novaPosZ);
                miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
            }
        }

        // Virtual-button handling runs only in RA while a tile is clicked. "aparelho1" scans
        // vbs/vTiles and other devices scan vbs2/vTiles2, stepping through touched tiles as
        // described on iCountVirtualButton.
        if (inputVirtualButton.tileClick != -1 && Global.cameraType == "RA")
        {
            bCountVirtualButton = false;
            if (Global.aparelhoToShow == "aparelho1")
            {
                for (int i = 0; i < inputVirtualButton.vbs.Length; i++)
                {
                    if (inputVirtualButton.vTiles[i] > 0 && bCountVirtualButton == false && iCountVirtualButton < i)
                    {
                        bCountVirtualButton = true;
                        iCountVirtualButton = i;
                        objLookAtMiraLonge.transform.LookAt(inputVirtualButton.vbs[iCountVirtualButton].gameObject.transform.position);
                    }
                }
            }
            else
            {
                for (int i = 0; i < inputVirtualButton.vbs2.Length; i++)
                {
                    if (inputVirtualButton.vTiles2[i] > 0 && bCountVirtualButton == false && iCountVirtualButton < i)
                    {
                        bCountVirtualButton = true;
                        iCountVirtualButton = i;
                        objLookAtMiraLonge.transform.LookAt(inputVirtualButton.vbs2[iCountVirtualButton].gameObject.transform.position);
                    }
                }
            }
            if (bCountVirtualButton == false)
            {
                iCountVirtualButton = -1;
            }
            // bPisoAlpha makes the fade run once per touch: the floor plane fades to 0.4 over 0.5
            // s when a tile is first touched and back to 0 when no tile is clicked.
            if (home.testeAnimacao.bPisoAlpha == false)
            {
                home.testeAnimacao.bPisoAlpha = true;
                objLookAtMiraLonge.gameObject.SetActive(true);

                iTween.Stop(backgroundPlaneAlpha);
                iTween.ColorTo(backgroundPlaneAlpha, iTween.Hash("time", .5f, "a", .4f, "includeChildren", false));
            }
        }
        else if (Global.cameraType == "RA" && home.testeAnimacao.bPisoAlpha == true)
        {
            home.testeAnimacao.bPisoAlpha = false;
            objLookAtMiraLonge.gameObject.SetActive(false);
            Debug.Log("alpha voltando  timer " + Time.timeSinceLevelLoad);
            iTween.Stop(backgroundPlaneAlpha);
            iTween.ColorTo(backgroundPlaneAlpha, iTween.Hash("time", .5f, "a", 0f, "includeChildren", false));
        }

        if (qualCol == string.Empty && Physics.Raycast(cameraToRaycast.gameObject.transform.position, miraToRaycast.gameObject.transform.position - cameraToRaycast.gameObject.transform.position, out hit, Mathf.Infinity, 131072))
        {
            // In 3DFPS and RVRA, "Oculos" only pulls the cursor. qualCol stays empty, so the dwell
            // logic below treats it as no target and it can never activate.
            if (hit.collider.gameObject.name == "Oculos")
            {
                if (Global.modoConteudo == "3DFPS" || Global.modoConteudo == "RVRA")
                {
                    mira.gameObject.SetActive(true);
                    miraAnim.gameObject.SetActive(false);
                    
                    float smooth = 0.3f;
                    
                    float novaPosX = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit.point.x, smooth);
                    float novaPosY = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit.point.y, smooth);
                    float novaPosZ = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit.point.z, smooth);

                    miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(novaPosX,
                        novaPosY,
                        novaPosZ);
                    miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
                }
                else
                {
                    tempoAcumuladoParaAnimacao = tempoAcumuladoTotalObj3D;
                    qualCol = hit.collider.gameObject.name;
                    objColidiu = hit.collider.gameObject;

                    mira.gameObject.SetActive(true);
                    if (qualCol == "BGColisaoMira")
                    {
                        miraAnim.gameObject.SetActive(false);
                    }
                    else
                    {
                        miraAnim.gameObject.SetActive(true);
                    }

                    float smooth = 0.3f;

                    float novaPosX = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit.point.x, smooth);
                    float novaPosY = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit.point.y, smooth);
                    float novaPosZ = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit.point.z, smooth);

                    miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(novaPosX,
                        novaPosY,
                        novaPosZ);
                    miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
                }
            }
            else
            {
                tempoAcumuladoParaAnimacao = tempoAcumuladoTotalObj3D;
                qualCol = hit.collider.gameObject.name;
                objColidiu = hit.collider.gameObject;

                mira.gameObject.SetActive(true);
                if (qualCol == "BGColisaoMira")
                {
                    miraAnim.gameObject.SetActive(false);
                }
                else
                {
                    miraAnim.gameObject.SetActive(true);
                }

                float smooth = 0.3f;

                float novaPosX = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit.point.x, smooth);
                float novaPosY = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit.point.y, smooth);
                float novaPosZ = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit.point.z, smooth);

                miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(novaPosX,
                    novaPosY,
                    novaPosZ);
                miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
            }
        }

        // With no target, any prior activation is forgotten and the cursor sprite is hidden.
        if (qualCol == string.Empty)
        {
            quemAtivado = string.Empty;
            mira.gameObject.SetActive(false);
        }
        // The timer decays when there is no target or the target has already fired, never going
        // below 0, and grows 1 per second otherwise.
        if (qualCol == string.Empty || quemAtivado != string.Empty)
        {
            if (tempoAcumulado > 0)
            {
                tempoAcumulado -= Time.deltaTime * 1f;
            }
            else
            {
                tempoAcumulado = 0;
            }
        }
        else
        {
            tempoAcumulado += Time.deltaTime * 1f;
        }

        // The ring's range is the current threshold: for a button (2 s), 1 s of dwell shows frame
        // (int)(0.5 × 19) = 9, and 2 s or more shows 19.
        int pTile = (int)(Mathf.InverseLerp(0, tempoAcumuladoParaAnimacao, tempoAcumulado) * 19);

        if (miraAnim.gameObject.activeInHierarchy)
        {
            miraAnim.SetFrame("circulo", pTile);
        }
        // On a target change, only a new name different from quemOld restarts the timer. Looking
        // at A for 0.8 s, away for 0.3 s (timer 0.5), then back to A resumes from 0.5 because A is
        // still quemOld.
        if (qualCol != quem)
        {
            if (qualCol == string.Empty)
            {
            }
            else
            {
                if (qualCol != quemOld)
                {
                    tempoAcumulado = 0;
                }

                quemOld = qualCol;
            }

            quem = qualCol;
            quemAtivado = string.Empty;
        }
        else if (qualCol != string.Empty)
        {
            // Layer 17 objects other than "BtnWalk" and the background fire once after more than 1
            // s. Gaze is then paused for 0.1 s, and quemAtivado blocks repeats.
            if (objColidiu.gameObject.layer == 17 && qualCol != "BtnWalk" && qualCol != "BGColisaoMira") // OBJETOS 3D
            {
                if (quemAtivado == string.Empty && tempoAcumulado > tempoAcumuladoTotalObj3D)
                {
                    bLiberadoDelay = false;
                    Invoke("habilitaBtn", 0.1f);

                    clicou3D(objColidiu.gameObject);
                }
            }
            else if (qualCol != "BGColisaoMira")// INTERFACE
            {
                if (tempoAcumulado > tempoAcumuladoTotalInterface3D)
                {
                    UIButton objUIButton = objColidiu.GetComponent<UIButton>();
                    if (objUIButton)
                    {
                        tempoAcumulado = 0;
                        bLiberadoDelay = false;
                        Invoke("habilitaBtn", 0.5f);
                        miraAnim.gameObject.SetActive(false);
                        POINTER_INFO ptr;
                        ptr = new POINTER_INFO();
                        ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
                        ptr.targetObj = objUIButton;
                        objUIButton.OnInput(ptr);
                        GameObject objCliquePulsante = Instantiate(home.clickNormal.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        objCliquePulsante.transform.position = objUIButton.transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.1 s, then, only while the mono AR camera is enabled, asks the Vuforia camera for
    /// continuous autofocus. It falls back to triggered autofocus when that call returns false; the
    /// fallback's result is not checked.
    /// </summary>
    public System.Collections.IEnumerator TriggerAutoFocusAndEnableContinuousFocusIfSet()
    {
        yield return new WaitForSeconds(0.1f);
        if (cameraAR.enabled)
        {
            if (Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO))
            {
            }
            else if (Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO))
            {
            }
        }
    }
}
