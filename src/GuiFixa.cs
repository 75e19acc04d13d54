/*
 * Switches the app between a stereo cinema menu, three 3D object views (fixed, orbit and
 * first-person) and camera-based AR, by toggling cameras, viewport rects, culling masks and scene
 * objects and recording the result in Global.modoConteudo, Global.cameraType and Global.bCameraRV.
 * Button delegates and muda3DCenarioConteudo are the entry points into the mode routines. Each
 * frame, Update expires the hit timestamps that colidiu3DRA records and turns mouse or
 * single-touch releases into object selection. Once habilitaBtn has opened the delay gate, Update
 * also runs mouseOn3D, a dwell cursor that selects objects or fires UI buttons. Each mode routine
 * sets cameraToRaycast and miraToRaycast, which choose the camera those raycasts start from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuiFixa : MonoBehaviour {

	
	public UIPanelManager		pagesManager;
	public InputVirtualButton	inputVirtualButton;
	public GameObject			skybox;
	public GameObject			skyboxVideo;
	public GameObject			tarjas;
	public RAShowTag			raShowTag;
	
	public SpriteText			txtBtnRV;
	public UIButton				btnCameraRV;
	public UIButton				btnCameraRVRA;
	public UIButton				btnCameraRA;
	public UIButton				btnCamera3D;
	public UIButton				btnVoltar;
	public UIButton				btnMenuRetratil;
	public UIPanel				panelCameras;
	public UIPanel				panelCamerasFilho;
	public UIPanel				panelVoltar;
	public GameObject			cinema;
	
	public GameObject			telaFoto;
	public GameObject			telaVideo;
	
	public GameObject			cenario3D;
	public GameObject			pivotCameras;
	public GameObject			pivot3D;
	
	public GameObject			miraToRaycast;
	public GameObject			miraToRaycast3D;
	public GameObject			miraToRaycastRA;
	public GameObject			miraToRaycastRV;
	
	public GameObject			cameraToRaycast;
	public GameObject			cameraToRaycast3D;
	public GameObject			cameraToRaycastRA;
	public GameObject			cameraToRaycastRV;
	
	public GameObject			objLookAtMiraLonge;
	
	/// <summary>
	/// True while the child camera panel is shown; fVoltarMenuRetratil flips it and rotates the
	/// button to match.
	/// </summary>
	bool						bMenuRetratil	= true;
	
	/// <summary>
	/// Dwell timer in seconds: mouseOn3D raises it while the cursor stays on one target and lowers
	/// it toward zero otherwise; reaching a threshold triggers a selection or a button press.
	/// </summary>
	float 						tempoAcumulado;
	/// <summary>
	/// Dwell length that the reticle animation spans: tempoAcumuladoTotalInterface3D for interface
	/// hits, tempoAcumuladoTotalObj3D for 3D objects.
	/// </summary>
	float 						tempoAcumuladoParaAnimacao;
	public PackedSprite 		miraAnim;
	public PackedSprite 		mira;
	public SpriteText			txtMira;
	
	bool 						bfirstTime		= true;

	
	/// <summary>
	/// Gate for mouseOn3D: false until habilitaBtn runs one second after OnEnter, and cleared again
	/// for 0.1 s after each dwell activation.
	/// </summary>
	bool 						bLiberadoDelay;
	public PackedSprite 		miraAnimToque;
	
	/// <summary>
	/// Target found by the current mouseOn3D pass; its layer decides between selecting an object
	/// and pressing a button.
	/// </summary>
	GameObject 					objColidiu;
	
	public VideoTextureBehaviour videoTextureBehaviour;
	public UpdateProjection 	updateProjection;
	
	public Camera 				bgCamera;
	public Camera 				bgCameraL;
	public Camera 				bgCameraR;
	public Camera				guiCameraL;
	public Camera				guiCameraR;
	public Camera				vrCameraL;
	public Camera				vrCameraR;
	
	public GameObject			miraVR;
	
	public Camera				camera3D;
	public Camera				camera3DR;
	public GameObject			cameras3DPai;
	public GameObject			objeto3D;
	public GameObject			objeto3DPivotDeslocamento;
	
	public Camera				cameraAR;
	public GameObject			miraAR;

	public GameObject			camerasVRPai;
	
	public MouseOrbit			mouseOrbit3D;
	public MouseOrbitVR			mouseOrbitVR;
	
	public Vuforia.DefaultTrackableEventHandler	trackable;
	public Vuforia.ImageTargetBehaviour			imageTargetBehaviour;
	
	/// <summary>
	/// Name of the target from the previous mouseOn3D pass, or empty when nothing was hit.
	/// </summary>
	public string						quem 			= "";
	/// <summary>
	/// Last non-empty target name. Looking away and back at the same target therefore keeps the
	/// decayed timer instead of restarting it.
	/// </summary>
	public string						quemOld 		= "";
	/// <summary>
	/// Name of the object clicou3D selected; while non-empty, the timer counts down and no new
	/// selection happens. It is cleared when the target changes or nothing is hit.
	/// </summary>
	public string						quemAtivado 	= "";
	
	/// <summary>
	/// Dwell thresholds in seconds: 1 for 3D objects, 2 for interface buttons.
	/// </summary>
	private float						tempoAcumuladoTotalObj3D 				= 1f;
	private float						tempoAcumuladoTotalInterface3D 			= 2f;

	/// <summary>
	/// Parallel to goObjParaColidir: entry i holds Time.timeSinceLevelLoad when object i was last
	/// reported, or 0 once older than 0.3 s. It needs at least as many entries as goObjParaColidir.
	/// </summary>
	public float[]						vFrameColidiu;
	public GameObject[]					goObjParaColidir;
	
	/// <summary>
	/// Last product destination. "Menu" reads "ProdutoPFS" here to force fVoltarCinema, because the
	/// first-person view leaves cameraType at "VR".
	/// </summary>
	private string						destinoFPS	= "";
	
	void Start() {
		
		// Delegates are registered before OnEnter so the buttons work from the first frame.
		addEvents();
		OnEnter();
		
	}
	
	public void OnEnter() {
		
		Debug.Log("guiFixa OnEnter");
		
		// The soundtrack fade runs only when a "Trilha" object exists and Musica reports it is
		// playing.
		GameObject go = GameObject.Find("Trilha");
		if(go) {
			
			if(Musica.tocando) {
				Musica.fadeTrilha(true);	
			}
		}
		
		// Every entry starts in stereo VR, whatever mode was active before.
		Global.cameraType = "VR";
		Global.bCameraRV = true;
		
		tarjas.gameObject.SetActiveRecursively(false);
		videoTextureBehaviour.renderer.enabled = false;
		
		// Opens the dwell gate after one second, so the cursor cannot fire anything during the
		// menu's first moment.
		Invoke("habilitaBtn", 1);
		
		// cameraType was just set to "VR", so this rebuilds the cinema and calls fVoltarCinema
		// only when destinoFPS is still "ProdutoPFS".
		muda3DCenarioConteudo("Menu");
		miraAnim.gameObject.SetActive(false);
		miraAnimToque.gameObject.SetActive(false);
	}
	
	private void addEvents() {
		
		btnCameraRV.AddInputDelegate(this.fCameraRV);
		btnCameraRVRA.AddInputDelegate(this.fCameraRVRA);
		btnCameraRA.AddInputDelegate(this.fCameraRA);
		btnCamera3D.AddInputDelegate(this.fCamera3D);
		btnVoltar.AddInputDelegate(this.fVoltar);
		btnMenuRetratil.AddInputDelegate(this.fVoltarMenuRetratil);
	}
	
	/// <summary>
	/// Acts on TAP only. Each tap alternates between dismissing and bringing in the child panel,
	/// with the button rotated to -90 or 90 degrees to show the state.
	/// </summary>
	private void fVoltarMenuRetratil(ref POINTER_INFO prt) {
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {

			if(bMenuRetratil) {
				btnMenuRetratil.gameObject.transform.localEulerAngles = new Vector3(0f,0f,-90f);
				bMenuRetratil = false;
				panelCamerasFilho.Dismiss();
			}
			else {
				btnMenuRetratil.gameObject.transform.localEulerAngles = new Vector3(0f,0f,90f);
				bMenuRetratil = true;
				panelCamerasFilho.BringIn();
			}
			

			
		}
	}
	
	/// <summary>
	/// Toggles side-by-side stereo. When on, the left GUI and VR cameras take the left half (width
	/// 0.5) and the right cameras are enabled; when off, the left cameras fill the screen and the
	/// right ones are deactivated.
	/// </summary>
	private void fCameraRV(ref POINTER_INFO prt) {
		
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			
			Global.cameraType = "VR";
			
			if(Global.bCameraRV) {
				
				Global.bCameraRV = false;
				txtBtnRV.Text = "VR OFF";
				
				guiCameraL.camera.rect = new Rect(0,0,1,1);
				guiCameraR.gameObject.SetActive(false);
				
				vrCameraL.camera.rect = new Rect(0,0,1,1);
				vrCameraR.gameObject.SetActive(false);
				
			}
			else {
				
				Global.bCameraRV = true;
				txtBtnRV.Text = "VR ON";
				
				guiCameraL.camera.rect = new Rect(0,0,0.5f,1);
				guiCameraR.gameObject.SetActive(true);
				
				vrCameraL.camera.rect = new Rect(0,0,0.5f,1);
				vrCameraR.gameObject.SetActive(true);
			}
				
		}
		
	}
	
	private void fCamera3D(ref POINTER_INFO prt) {
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			
			
			// With veioMenuVR false, Update skips mouseOn3D once cameraType becomes "3D", so this
			// view is driven only by direct clicks.
			Global.veioMenuVR = false;
			
			fConteudo3DGuiFixo();
			
		}
	}
	
	/// <summary>
	/// Fixed 3D view: one full-screen 3D camera driven by mouseOrbit3D, the "Lixo" page, and the
	/// opaque model material in place of the transparent one.
	/// </summary>
	private void fConteudo3DGuiFixo() {
		
		Global.modoConteudo = "3DFixo";
		
		
		panelVoltar.BringIn();
		pagesManager.BringIn("Lixo");
		
		
		// A local y of 0 is treated as "panel shown". Dismissing only then avoids animating a
		// panel that is already away; fVoltarFixo uses the inverse test.
		if(panelCameras.gameObject.transform.localPosition.y == 0) {
			panelCameras.Dismiss();
		}
		
		
		cameraToRaycast = camera3D.gameObject;
		miraToRaycast = miraToRaycast3D.gameObject;
		
		vrCameraL.gameObject.SetActive(false);
		vrCameraR.gameObject.SetActive(false);
		
		guiCameraL.camera.rect = new Rect(0,0,1,1);
		guiCameraR.gameObject.SetActive(false);
		
		cameras3DPai.gameObject.SetActiveRecursively(true);
		camera3D.camera.rect = new Rect(0,0,1,1);
		camera3DR.gameObject.SetActive(false);
		
		Global.cameraType = "3D";
		
		objeto3D.gameObject.SetActiveRecursively(true);
		inputVirtualButton.objeto3DTransp.gameObject.renderer.material = inputVirtualButton.mObjetoOpaco;
		
		cinema.gameObject.SetActiveRecursively(false);
		skybox.gameObject.SetActiveRecursively(true);
		
		
		mouseOrbit3D.enabled = true;
		mouseOrbitVR.enabled = false;
		
	}
	
	/// <summary>
	/// Orbit 3D view driven by mouseOrbitVR. It honours the current stereo setting, and the dwell
	/// cursor stays live only if veioMenuVR is true, as set when mouseOn3D fires a button.
	/// </summary>
	private void fConteudo3DVR() {
		
		Global.modoConteudo = "3DOrbit";
		
		
		pagesManager.BringIn("VoltarOrbit");
		
		
		if(panelCameras.gameObject.transform.localPosition.y == 0) {
			panelCameras.Dismiss();
		}
		
		
		vrCameraL.gameObject.SetActive(false);
		vrCameraR.gameObject.SetActive(false);
		
		cameras3DPai.gameObject.SetActiveRecursively(true);
		
		cameraToRaycast = camera3D.gameObject;
		miraToRaycast = miraToRaycast3D.gameObject;
		
		
		// The 3D cameras take the same split or full-screen layout as the GUI cameras, so stereo
		// on or off carries over from the cinema.
		if(Global.bCameraRV == false) {

			guiCameraL.camera.rect = new Rect(0,0,1,1);
			guiCameraR.gameObject.SetActive(false);
			
			camera3D.camera.rect = new Rect(0,0,1,1);
			camera3DR.gameObject.SetActive(false);
		}
		else {
			
			guiCameraL.camera.rect = new Rect(0,0,0.5f,1);
			guiCameraR.gameObject.SetActive(true);
			
			camera3D.camera.rect = new Rect(0,0,0.5f,1);
			camera3DR.gameObject.SetActive(true);
			
		}
		
		Global.cameraType = "3D";
		
		objeto3D.gameObject.SetActiveRecursively(true);
		inputVirtualButton.objeto3DTransp.gameObject.renderer.material = inputVirtualButton.mObjetoOpaco;
		
		cinema.gameObject.SetActiveRecursively(false);
		skybox.gameObject.SetActiveRecursively(true);
		
		
		mouseOrbit3D.enabled = false;
		mouseOrbitVR.enabled = true;
	}
	
	/// <summary>
	/// First-person product view. It keeps the VR cameras, cameraType and raycast source of the
	/// cinema, and only shows the model and moves its pivot.
	/// </summary>
	private void fConteudo3DFPS() {
		
		Global.modoConteudo = "3DFPS";
		
		pagesManager.BringIn("VoltarFPS");
		
		if(panelCameras.gameObject.transform.localPosition.y == 0) {
			panelCameras.Dismiss();
		}
		
		cameraToRaycast = cameraToRaycastRV.gameObject;
		miraToRaycast = miraToRaycastRV.gameObject;
		
		objeto3D.gameObject.SetActiveRecursively(true);
		inputVirtualButton.objeto3DTransp.gameObject.renderer.material = inputVirtualButton.mObjetoOpaco;
		
		cinema.gameObject.SetActiveRecursively(false);
		skybox.gameObject.SetActiveRecursively(true);
		
		
		// Offsets the model locally by (0, -0.38, 0.43); fVoltarCinema puts the pivot back at
		// zero.
		objeto3DPivotDeslocamento.gameObject.transform.localPosition = new Vector3(0f,-0.38f,0.43f);
		
	}
	
	
	private void fVoltar(ref POINTER_INFO prt) {
		
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
		
			fVoltarFixo();
			
		}
	}
	
	
	/// <summary>
	/// Returns from the fixed 3D view to the stereo cinema, forcing stereo on regardless of the
	/// earlier bCameraRV.
	/// </summary>
	private void fVoltarFixo() {
		
		Global.modoConteudo = "3DRV";
		
		Global.cameraType = "VR";
		
		txtBtnRV.Text = "VR ON";
		Global.bCameraRV = true;
		
		panelVoltar.Dismiss();
		
		if(panelCameras.gameObject.transform.localPosition.y != 0) {
			panelCameras.BringIn();
		}
		
		guiCameraL.camera.rect = new Rect(0,0,0.5f,1);
		guiCameraR.gameObject.SetActive(true);
		
		cameraToRaycast = cameraToRaycastRV.gameObject;
		miraToRaycast = miraToRaycastRV.gameObject;
		
		vrCameraL.camera.rect = new Rect(0,0,0.5f,1);
		vrCameraL.gameObject.SetActive(true);
		vrCameraR.gameObject.SetActive(true);
		
		cameras3DPai.gameObject.SetActive(false);
		
		// Restores unit scale because the AR routines shrink the model to zero.
		objeto3D.gameObject.transform.localScale = new Vector3(1,1,1);
		objeto3D.gameObject.SetActiveRecursively(false);
		cinema.gameObject.SetActiveRecursively(true);
		skybox.gameObject.SetActiveRecursively(false);
		
		pagesManager.BringIn("MenuRV");
	}
	
	
	/// <summary>
	/// General return to the cinema from AR, orbit or first-person views. It keeps the current
	/// bCameraRV and tears down the AR cameras, tag display and tarjas.
	/// </summary>
	private void fVoltarCinema() {
		
		// Cleared so a later "Menu" does not run this teardown again for the first-person view.
		destinoFPS = "";
		
		Global.modoConteudo = "3DRV";
		
		Global.cameraType = "VR";
		
		txtBtnRV.Text = "VR ON";
		
		if(panelCameras.gameObject.transform.localPosition.y != 0) {
			panelCameras.BringIn();
		}
		
		objeto3DPivotDeslocamento.gameObject.transform.localPosition = new Vector3(0f,0f,0f);
		
		if(Global.bCameraRV == true) {
			
			txtBtnRV.Text = "VR ON";
			
			guiCameraL.camera.rect = new Rect(0,0,0.5f,1);
			guiCameraR.gameObject.SetActive(true);
			
			vrCameraL.camera.rect = new Rect(0,0,0.5f,1);
			vrCameraL.gameObject.SetActive(true);
			vrCameraR.gameObject.SetActive(true);
		}
		else {
			txtBtnRV.Text = "VR OFF";
			vrCameraL.gameObject.SetActive(true);
		}
		
		cameraToRaycast = cameraToRaycastRV.gameObject;
		miraToRaycast = miraToRaycastRV.gameObject;
		
		// Restores culling of layers 11, 12 and 17, because the AR routines narrow the VR cameras
		// to layer 12 alone.
		vrCameraL.camera.cullingMask = (1 << 11) | (1 << 12) | (1 << 17);
		vrCameraR.camera.cullingMask = (1 << 11) | (1 << 12) | (1 << 17);
		
		raShowTag.enabled = false;
		
		cameraAR.camera.enabled = false;
		cameraAR.gameObject.SetActiveRecursively(false);
		
		bgCamera.camera.enabled = false;
		bgCamera.gameObject.SetActiveRecursively(false);
		
		
		cameras3DPai.gameObject.SetActive(false);
		
		objeto3D.gameObject.transform.localScale = new Vector3(1,1,1);
		objeto3D.gameObject.SetActiveRecursively(false);
		cinema.gameObject.SetActiveRecursively(true);
		
		tarjas.gameObject.SetActiveRecursively(false);
		
		pagesManager.BringIn("MenuRV");
		
	}
	
	private void fCameraRVRA(ref POINTER_INFO prt) {
		
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			goToRVRA();
		}
		
	}
	
	/// <summary>
	/// Restarts the AR camera: it is deactivated now and reactivated by InitCameraRA2 one second
	/// later through Invoke.
	/// </summary>
	void InitCameraRA() {
		
		cameraAR.gameObject.SetActiveRecursively(false);
		
		Invoke("InitCameraRA2", 1.0f);
		
	}
	
	void InitCameraRA2() {

		cameraAR.gameObject.SetActiveRecursively(true);
		
	}
	
	/// <summary>
	/// Reports NOT_FOUND as both the previous and the new status, putting the handler into its lost
	/// state before tracking resumes. It does nothing when no handler is assigned.
	/// </summary>
	public void resetTrackable() {
	
		if(trackable) {
			trackable.OnTrackableStateChanged(Vuforia.TrackableBehaviour.Status.NOT_FOUND,Vuforia.TrackableBehaviour.Status.NOT_FOUND);
		}
		
	}
	
	/// <summary>
	/// Stereo AR. The AR camera object is active but its Camera is disabled, and the stereo pair
	/// under updateProjection renders instead; the background camera is active but disabled.
	/// </summary>
	private void goToRVRA() {
	
		Global.modoConteudo = "RVRA";
		Global.cameraType = "RA";
		Global.bCameraRV = true;
		
		
		
		// Places the AR camera at a fixed local position before it is activated.
		cameraAR.gameObject.transform.localPosition = new Vector3(200,600f,100f);
		
		tarjas.gameObject.SetActiveRecursively(true);
		pagesManager.BringIn("VoltarRA");
		
		if(panelCameras.gameObject.transform.localPosition.y == 0) {
			panelCameras.Dismiss();
		}
		
		vrCameraL.camera.rect = new Rect(0,0,0.5f,1);
		// The VR cameras cull everything except layer 12 while in AR; fVoltarCinema widens the
		// mask again.
		vrCameraL.camera.cullingMask = 1 << 12;
		vrCameraR.camera.cullingMask = 1 << 12;
		vrCameraR.gameObject.SetActive(true);
		
		guiCameraL.camera.rect = new Rect(0,0,0.5f,1);
		guiCameraL.gameObject.SetActive(true);
		guiCameraR.gameObject.SetActive(true);
		
		
		cameraAR.gameObject.SetActiveRecursively(true);
		cameraAR.camera.enabled = false;
		
		
		resetTrackable();
		
		// Re-enables tracking only if it had been switched off, and turns the image target back on
		// with it.
		if(trackable && trackable.enabled == false) {
			imageTargetBehaviour.enabled = true;
			trackable.enabled = true;
		}
		
		
		updateProjection.mLeftCamera.gameObject.SetActive(true);
		updateProjection.mRightCamera.gameObject.SetActive(true);
		
		
		bgCamera.gameObject.SetActiveRecursively(true);
		bgCamera.camera.enabled = false;
		videoTextureBehaviour.renderer.enabled = true;
		
		
		cameraToRaycast = cameraToRaycastRA.gameObject;
		miraToRaycast = miraToRaycastRA.gameObject;
		
		raShowTag.enabled = true;
		
		// The model starts at the origin with zero scale, so it renders nothing at first, and uses
		// the transparent material.
		objeto3D.gameObject.transform.position = new Vector3(0,0,0);
		objeto3D.gameObject.transform.localScale = new Vector3(0,0,0);
		objeto3D.gameObject.SetActiveRecursively(true);
		inputVirtualButton.objeto3DTransp.gameObject.renderer.material = inputVirtualButton.mObjetoTransp;
		
		cinema.gameObject.SetActiveRecursively(false);
		
		// Focus is requested five seconds later; see the coroutine.
		StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
		
	}
	
	private void fCameraRA(ref POINTER_INFO prt) {
		
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
		
			goToRA();
			
		}
		
	}
	
	/// <summary>
	/// Mono AR. The AR camera renders directly, the stereo projection cameras and bgCameraL/R are
	/// off, and the full-size bgCamera shows the video.
	/// </summary>
	private void goToRA() {
		
		Global.modoConteudo = "RA";
		Global.cameraType = "RA";
		Global.bCameraRV = false;
		
		cameraAR.gameObject.transform.localPosition = new Vector3(200,600f,100f);
		
		pagesManager.BringIn("VoltarRA");
		
		if(panelCameras.gameObject.transform.localPosition.y == 0) {
			panelCameras.Dismiss();
		}

		vrCameraL.camera.cullingMask = 1 << 12;
		vrCameraL.camera.rect = new Rect(0,0,1,1);
		vrCameraR.gameObject.SetActive(false);

		guiCameraL.camera.rect = new Rect(0,0,1,1);
		guiCameraL.gameObject.SetActive(true);
		guiCameraR.gameObject.SetActive(false);
		
		cameraAR.gameObject.SetActiveRecursively(true);
		cameraAR.camera.enabled = true;
		
		
		resetTrackable();
		
		if(trackable && trackable.enabled == false) {
			imageTargetBehaviour.enabled = true;
			trackable.enabled = true;
		}
		
		updateProjection.mLeftCamera.gameObject.SetActive(false);
		updateProjection.mRightCamera.gameObject.SetActive(false);
		
		
		bgCamera.gameObject.SetActiveRecursively(true);
		
		bgCamera.camera.enabled = true;
		videoTextureBehaviour.renderer.enabled = true;
		bgCameraL.gameObject.SetActive(false);
		bgCameraR.gameObject.SetActive(false);
		bgCamera.gameObject.transform.localScale = new Vector3(1,1,1);
		
		cameraToRaycast = cameraToRaycastRA.gameObject;
		miraToRaycast = miraToRaycastRA.gameObject;
		
		raShowTag.enabled = true;
		
		objeto3D.gameObject.transform.position = new Vector3(0,0,0);
		objeto3D.gameObject.transform.localScale = new Vector3(0,0,0);
		objeto3D.gameObject.SetActiveRecursively(true);
		inputVirtualButton.objeto3DTransp.gameObject.renderer.material = inputVirtualButton.mObjetoTransp;
		
		cinema.gameObject.SetActiveRecursively(false);
		
		StartCoroutine(TriggerAutoFocusAndEnableContinuousFocusIfSet());
	}
	
	/// <summary>
	/// Stamps the current time on every entry whose name equals go.name, so duplicate names are all
	/// stamped and an unknown name changes nothing. Update clears a stamp after 0.3 s.
	/// </summary>
	public void colidiu3DRA(GameObject go) {
		
		for(int i=0;i<goObjParaColidir.Length;i++) {
			if(goObjParaColidir[i].gameObject.name == go.name) {
				vFrameColidiu[i] = Time.timeSinceLevelLoad;
			}
		}
	}
	
	
	/// <summary>
	/// Casts from guiCameraL through the screen point against layer 15 only and returns true on any
	/// hit. Update uses this to keep interface clicks from selecting 3D objects.
	/// </summary>
	private bool mouseOnGui(Vector3 pPointCursor) {
		bool bRetorno = false;

		int cullingMask = 1 << 15;
		
		Ray ray = guiCameraL.ScreenPointToRay(pPointCursor);
		
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, cullingMask)) {
			
			bRetorno = true;
		}
		
		return bRetorno;	
	}
	
	
	/// <summary>
	/// Marks go as selected, restarts the dwell timer and hides both reticle animations, then
	/// darkens go by swapping its material.
	/// </summary>
	private void clicou3D(GameObject go) {
		
		quemAtivado = go.gameObject.name;
		
		tempoAcumulado = 0;
		miraAnim.gameObject.SetActive(false);
		miraAnimToque.gameObject.SetActive(false);
		
		//fica escuro o que esta selecionado
		if(go.gameObject.renderer.material.name == "placa (Instance)" || go.gameObject.renderer.material.name == "tomada_render (Instance)") {//this frame wireframe
			go.gameObject.renderer.material = inputVirtualButton.mObjetoWire;
		}
		else if (go.gameObject.name == "tomada") {
			go.gameObject.renderer.material = inputVirtualButton.mObjetoOpacoTomada;
		}
		else {
			go.gameObject.renderer.material = inputVirtualButton.mObjetoOpaco;
		}
	}
	

	void Update() {
	
		// Expires hit stamps: an object counts as recently touched only within 0.3 s of its last
		// colidiu3DRA call.
		for(int i=0;i<goObjParaColidir.Length;i++) {
			
			if(vFrameColidiu[i] > 0) {
				
				if(Time.timeSinceLevelLoad - vFrameColidiu[i] > 0.3f) {
					vFrameColidiu[i] = 0;
				}
			}
		}
			
		// Clicks are handled only while MouseOrbit's accumulated x and y velocity and zoom are
		// each below 0.5 in magnitude, so releasing an orbit drag does not count as a click.
		if(Mathf.Abs(MouseOrbit.velXAcumulado) < 0.5f && Mathf.Abs(MouseOrbit.velYAcumulado) < 0.5f && Mathf.Abs(MouseOrbit.zoomAcumulado) < 0.5f) {
			
			
			bool bTouch = false;
			bool bTouchUp = false;
			
			Vector3 vPointCursor = Vector3.zero;
			
			//verifica quantos touch tem no total
			int touchCount = 0;
			// Counts touches that are neither canceled nor ended.
			foreach(Touch touch in Input.touches) {

				if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
					touchCount++;
				}
			}
			
			if(touchCount >= 1) {
				
				// Only a single active touch is used. With two or more, vPointCursor stays at zero
				// and no release is reported; with none, the mouse position is used.
				if(touchCount == 1) {
					
					foreach(Touch touch in Input.touches) {
						
						if(touch.phase == TouchPhase.Ended) {
							bTouchUp = true;	
						}
						
						bTouch = true;
						vPointCursor = new Vector3(touch.position.x, touch.position.y,0);
						
						
					}
					
				}
			
			} else {
				
				vPointCursor = Input.mousePosition;
				
			}
			
			bool bMouseOnGui = false;
			bMouseOnGui = mouseOnGui(vPointCursor);
			
			if(!bMouseOnGui) {
			
				
				Ray ray = cameraToRaycast.camera.ScreenPointToRay(vPointCursor);
				RaycastHit hit;
				
				// Casts up to 100 units against layer 17. A mouse or touch release over any such
				// object except "BtnWalk" selects it.
				if(Physics.Raycast(ray, out hit, 100f, 1 << 17)) {
				
					if(Input.GetMouseButtonUp(0) || bTouchUp == true) {
						
						if(hit.collider.gameObject.name != "BtnWalk") {
							clicou3D(hit.collider.gameObject);
						}
					}
				}		
				
			}
			
		}

		
		// The dwell cursor runs in every non-3D mode, and in 3D only when veioMenuVR is set.
		if(Global.cameraType != "3D" || (Global.cameraType == "3D" && Global.veioMenuVR == true)) {
		
			if(bLiberadoDelay) {
				mouseOn3D();
			}
		
		}

	}
	
	private void habilitaBtn() {
		bfirstTime = false;
		bLiberadoDelay = true;
	}

	
	
	/// <summary>
	/// Finds a target in priority order. First, an interface hit on layer 12 from the camera chosen
	/// by modoConteudo. Next, the recently touched object nearest the active virtual button. Last,
	/// a layer-17 hit from cameraToRaycast. It then updates the dwell timer and reticle and fires
	/// once the timer passes the threshold.
	/// </summary>
	private void mouseOn3D() {
		
			string quemColidiu				= "";
			RaycastHit 		hit				= new RaycastHit();
				
			GameObject objCameraOrigem 	= null;
			GameObject objMiraDestino 	= null; 		
			
			
			if(Global.modoConteudo == "3DOrbit") {
				
				objCameraOrigem 	= cameraToRaycast3D;
				objMiraDestino 		= miraToRaycast3D;
			}
			else {
				objCameraOrigem 	= cameraToRaycastRV;
				objMiraDestino 		= miraToRaycastRV;
			}
			
			
			// The ray runs from the camera toward its reticle object, so it follows the gaze
			// rather than the pointer.
			if(Physics.Raycast(objCameraOrigem.gameObject.transform.position, objMiraDestino.gameObject.transform.position - objCameraOrigem.gameObject.transform.position, out hit,Mathf.Infinity, 1 << 12)) {
				
				//testa a mira do botao da esquerda, que fica sempre na primeira camera, a interface
				
				tempoAcumuladoParaAnimacao 	= tempoAcumuladoTotalInterface3D;
				quemColidiu					= hit.collider.gameObject.name;
				objColidiu					= hit.collider.gameObject;

				miraAnimToque.gameObject.SetActive(false);
				mira.gameObject.SetActive(true);
				
				if(quemColidiu == "BGColisaoMira") {
					miraAnim.gameObject.SetActive(false);					
				}
				else {
					miraAnim.gameObject.SetActive(true);
				}
				
				float velMira = 0.1f;
				// Moves the reticle 10% of the way to the hit point each frame; for example, from
				// x = 0 toward x = 1 it goes 0.1, then 0.19.
				float px = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit.point.x, velMira);
				float py = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit.point.y, velMira);
				float pz = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit.point.z, velMira);
								
				miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(px,py,pz);
				miraAnim.gameObject.transform.parent.gameObject.transform.rotation = Quaternion.LookRotation(hit.normal);
				
				//se aproxima quando afasta
				float dis 		= Vector3.Distance(objCameraOrigem.gameObject.transform.position,hit.point);
				// Scale grows linearly with distance: at 3 units p = 3/3 + 0.2 = 1.2, at 0.6 units
				// it is 0.4.
				float p 		= (dis/3) + 0.2f;
				miraAnim.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(p,p,p);
				
				miraAnim.gameObject.layer = 12;
				mira.gameObject.layer = 12;
			}
			
			// A tileClick of -1 means no virtual button is active.
			if(quemColidiu == "" && inputVirtualButton.tileClick != -1) {
				
				objLookAtMiraLonge.transform.LookAt(inputVirtualButton.vbs[inputVirtualButton.tileClick].gameObject.transform);
				
				// The 1000 start means only stamped objects closer than 1000 units to the button
				// can win; index stays -1 when none qualifies.
				float 		menorDistancia 		= 1000;
				int 		index				= -1;
				for(int i = 0;i < goObjParaColidir.Length;i++) {
					
					if(vFrameColidiu[i] > 0) {
						
						float 		dis 				= Vector3.Distance(goObjParaColidir[i].gameObject.transform.position, inputVirtualButton.vbs[inputVirtualButton.tileClick].gameObject.transform.position);
						
						if(dis < menorDistancia) {
							menorDistancia	= dis;							
							index			= i;
						}
					}
				}
		
				if(index != -1) {
					
					tempoAcumuladoParaAnimacao 	= tempoAcumuladoTotalObj3D;
					quemColidiu					= goObjParaColidir[index].gameObject.name;
					objColidiu					= goObjParaColidir[index].gameObject;
					
					mira.gameObject.SetActive(true);
					miraAnimToque.gameObject.SetActive(true);
					miraAnim.gameObject.SetActive(false);
					
					miraAnim.gameObject.transform.parent.gameObject.transform.position = objColidiu.gameObject.transform.position;
					miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
					
					float dis 		= Vector3.Distance(objLookAtMiraLonge.gameObject.transform.position, objColidiu.gameObject.transform.position);
					float p 		= (dis/3) + 0.2f;
					
					mira.gameObject.layer = 11;
					miraAnim.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(p,p,p);
					
				}
			}
			
			RaycastHit 		hit3D				= new RaycastHit();
			

			// Runs only when the earlier stages found nothing.
			if(quemColidiu == "" && Physics.Raycast(cameraToRaycast.gameObject.transform.position, miraToRaycast.gameObject.transform.position - cameraToRaycast.gameObject.transform.position, out hit3D,Mathf.Infinity, 1 << 17)) {
				
				tempoAcumuladoParaAnimacao 	= tempoAcumuladoTotalObj3D;
				quemColidiu					= hit3D.collider.gameObject.name;
				objColidiu					= hit3D.collider.gameObject;
				
				mira.gameObject.SetActive(true);
				miraAnimToque.gameObject.SetActive(false);
				
				if(quemColidiu == "BGColisaoMira") {
					miraAnim.gameObject.SetActive(false);					
				}
				else {
					miraAnim.gameObject.SetActive(true);
				}
				
				float velMira = 0.1f;
				float px = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.x, hit3D.point.x, velMira);
				float py = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.y, hit3D.point.y, velMira);
				float pz = Mathf.Lerp(miraAnim.gameObject.transform.parent.gameObject.transform.position.z, hit3D.point.z, velMira);
				
				miraAnim.gameObject.transform.parent.gameObject.transform.position = new Vector3(px,py,pz);
				
				miraAnim.gameObject.transform.parent.gameObject.transform.LookAt(cameraToRaycast.gameObject.transform);
				
				float dis 		= Vector3.Distance(cameraToRaycast.gameObject.transform.position,hit3D.point);
				float p 		= (dis/3) + 0.2f;
				miraAnim.gameObject.transform.parent.gameObject.transform.localScale = new Vector3(p,p,p);
				

				
				miraAnim.gameObject.layer = 11;
				mira.gameObject.layer = 11;
			}
			
		
			// With no target, any selection is dropped and the reticle hidden.
			if(quemColidiu == "") {

				quemAtivado = "";
				mira.gameObject.SetActive(false);
			}		
			
			// The timer counts up only on a new, unselected target; otherwise it counts down and
			// is clamped at zero.
			if(quemColidiu == "" || quemAtivado != "") {
				
				if(tempoAcumulado > 0) {
					tempoAcumulado -= Time.deltaTime * 1.0f;
				}
				else {
					tempoAcumulado = 0;
				}
			}
			else {
				
				tempoAcumulado += Time.deltaTime * 1.0f;
			}
			
			// Maps the timer onto frames 0 to 19, truncated and clamped by InverseLerp. For
			// example, with a 2 s span and 1 s elapsed: 0.5 × 19 = 9.5, which gives frame 9.
			int frame = (int)(Mathf.InverseLerp(0f,tempoAcumuladoParaAnimacao,tempoAcumulado) * 19);
			
			if(miraAnim.gameObject.activeInHierarchy) {
				
				miraAnim.SetFrame("circulo",frame);
				
			}
			else if(miraAnimToque.gameObject.activeInHierarchy) {
				
				miraAnimToque.SetFrame("circulo",frame);				
			}
		
			
			// On a target change the timer restarts only for a non-empty target that differs from
			// quemOld.
			if(quemColidiu != quem) {
				
				if(quemColidiu != "") {
			
					if(quemColidiu != quemOld) {
						tempoAcumulado = 0;
					}
					
	  				quemOld = quemColidiu;
		        
				}

			
				quem = quemColidiu;
				
				quemAtivado = "";
				
			}
			else {
				
				//naum mudou
				if(quemColidiu != "") {
					
					// 3D objects other than "BtnWalk" are selected once, after more than 1 s of
					// dwell; the 0.1 s gate pause stops the next pass from acting at once.
					if(objColidiu.gameObject.layer == 17 && quemColidiu != "BtnWalk") {
						if(quemAtivado == "" && tempoAcumulado > tempoAcumuladoTotalObj3D) {
							bLiberadoDelay = false;
							Invoke("habilitaBtn",0.1f);
							clicou3D(objColidiu.gameObject);
						}
					}
					else {
				
				        // Interface targets fire after more than 2 s, and only if they carry a
				        // UIButton. A synthetic TAP is sent through OnInput, with veioMenuVR set
				        // so the dwell cursor stays active in the 3D orbit view.
				        if(tempoAcumulado > tempoAcumuladoTotalInterface3D) {
				
							//agora pega se esta tocando no botão superior
							UIButton currentButton = objColidiu.GetComponent<UIButton>(); 
							if(currentButton) {
								
								tempoAcumulado = 0;
								
								bLiberadoDelay = false;
								Invoke("habilitaBtn",0.1f);
							
								miraAnim.gameObject.SetActive(false);
								miraAnimToque.gameObject.SetActive(false);
								
								Global.veioMenuVR = true;
								
								POINTER_INFO ptr = new POINTER_INFO();
								ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
								currentButton.OnInput(ptr);

							}
						}
					}
				}
			}
	}

	
	/// <summary>
	/// Routes a destination string. "Menu" rebuilds the cinema, product names open a 3D view,
	/// "VoltarRA" re-enters AR, and the other names show photo, video or 360 content.
	/// </summary>
	public void muda3DCenarioConteudo(string destino) {
		
		if(destino == "Menu") {

			cenario3D.gameObject.transform.parent = pivot3D.gameObject.transform;
			cenario3D.transform.localEulerAngles = new Vector3(0,0,0);
			cinema.gameObject.SetActive(true);
			telaVideo.gameObject.SetActive(false);
			telaFoto.gameObject.SetActive(false);
			skybox.gameObject.SetActiveRecursively(false);
			skyboxVideo.gameObject.SetActiveRecursively(false);
			
			// Runs the full teardown only when leaving a non-VR camera type or the first-person
			// product.
			if(Global.cameraType != "VR" || destinoFPS == "ProdutoPFS") {
				fVoltarCinema();	
			}
			
		
		}
		else if(destino == "ProdutoVR") {
			
			destinoFPS = destino;
			fConteudo3DVR();
			
		}
		else if(destino == "ProdutoPFS") {
			
			destinoFPS = destino;
			fConteudo3DFPS();
			
		}
		else if(destino == "VoltarRA") {

			// Chooses stereo or mono AR from the stereo flag kept in Global.
			if(Global.bCameraRV) {
				goToRVRA();
			}
			else {
				goToRA();
			}
		}
		else {
			
			if(destino == "Foto3D" || destino == "Foto2D") {
				telaFoto.gameObject.SetActive(true);				
			}
			else if(destino == "Video3D" || destino == "Video2D") {
				telaVideo.gameObject.SetActive(true);
				// Schedules mataVideoDelay by name 0.5 s after the video screen appears.
				Invoke("mataVideoDelay",0.5f);
			}
			
			
			// 360 content replaces the cinema with a skybox; all other media keep the cinema
			// shown.
			if(destino == "Foto360" || destino == "Video360") {
				cinema.gameObject.SetActive(false);
				if(destino == "Foto360") {
					skybox.gameObject.SetActiveRecursively(true);
				}
				else {
					skyboxVideo.gameObject.SetActiveRecursively(true);
					Invoke("mataVideoDelay360",0.5f);
				}
			}
			else {
				cinema.gameObject.SetActive(true);
			}
			
			
			// 2D media parent the scenery under pivotCameras instead of pivot3D, and the local
			// rotation is zeroed in both cases.
			if(destino == "Foto2D" || destino == "Video2D") {
				cenario3D.gameObject.transform.parent = pivotCameras.gameObject.transform;
				cenario3D.transform.localEulerAngles = new Vector3(0,0,0);
			}
			else {
				cenario3D.gameObject.transform.parent = pivot3D.gameObject.transform;
				cenario3D.transform.localEulerAngles = new Vector3(0,0,0);
			}		
		}
	}
	
	/// <summary>
	/// After a 5 s wait, focus is set only if cameraType is still "RA", so leaving AR within that
	/// time skips it. Trigger-auto focus is requested before continuous-auto, and both results are
	/// ignored.
	/// </summary>
	IEnumerator TriggerAutoFocusAndEnableContinuousFocusIfSet()
	{
	    yield return new WaitForSeconds(5f);     // just to be sure things are initialized properly in the video background
	    if(Global.cameraType == "RA") {
			if(Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO))
			{}
			if(Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO))
	        {}	        
	    }
	}
	
	
}
