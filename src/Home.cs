/*
 * Runs the home scene's input and feedback. Start fades out a white intro overlay, shows the
 * evaluation-copy label when a test name is set, then calls OnEnter to load panel textures and
 * refresh language buttons. While the current panel is "Lixo" or "VoltarRA" and the GUI delay has
 * run out, Update keeps the assistant balloon facing the camera and reads one touch or the mouse.
 * It ignores points over GUI layer 15, hover-scales the nearest layer-17 hit and sends presses and
 * releases to clickUpObj. clickUpObj picks sounds, tweens, counters and dialogs by the hit
 * object's name and components. iParabens is shared by every congratulation path, so the clips
 * rotate across all of them.
 */
using UnityEngine;

public class Home : UIPage {
	public GameObject objeto3D;
	public TesteAnimacao testeAnimacao;
	public GuiFixaTelvovo guiFixa;
	public SpriteText txtCopiaAvaliacao;
	public SpriteText txtOculosVROff;
	public SpriteText txtOculosVROn;
	
	public Jogador jogador;
	public Transform waypoint;
	public Transform waypointCenter;
	public Transform waypointCenterInicio;
	public Transform waypointLadoLivro;

	public GameObject balaoAssistente;
	public Transform assistente;
	public SpriteText txtBalaoAssistente;
	public PackedSprite spriteBalaoAssistente;

	public Material[] painelMaterials;

	public AudioController audioControler;

	/// <summary>
	/// Number of the next "Parabens" clip. Each congratulation path plays it and then advances it
	/// 1, 2, 3 and back to 1, because reaching 4 resets it.
	/// </summary>
	private int iParabens = 1;
	
	/// <summary>
	/// True from the mouseDown that grabs a "Cereja" or "CerejaBox" object until Update sees the
	/// press end and releases any dragged item.
	/// </summary>
	public bool bCereja = false;
	public GameObject goDrag;
	private int dentesDentistaLimpos;
	public GameObject sombra;
	
	public bool alreadyInit = false;

	public GameObject clickNormal;
	public GameObject clickFinal;
	public GameObject clickVermelho;
	public GameObject fumacaDente;
	public GameObject dragItemParticula;
	public GameObject fumacaRoupa;
	public ParticleSystem[] vConfeti;
	/// <summary>
	/// Where ganhouPagina spawns its final particle. The win branches in clickUpObj set it before
	/// calling mostraDialogo.
	/// </summary>
	public Vector3 posicaoParaParticula = Vector3.zero;
	
	public GameObject bgIntroBranco;
	
	/// <summary>
	/// Seconds during which Update ignores all input. Update counts it down by real frame time.
	/// </summary>
	public float timeDelayGui;
	
	private GameObject itemPrefab;
	/// <summary>
	/// Point of the nearest layer-17 hit from the latest raycast. clickUpObj places the plain click
	/// particle here on mouseUp.
	/// </summary>
	public Vector3 vector3PontoColisaoClickGenerico = Vector3.zero;
	private Vector3 oldScaleOculos = new Vector3(0f, 0f, 0f);
	private Vector3 oldScaleMochila = new Vector3(0f, 0f, 0f);
	private Vector3 oldScaleLivro = new Vector3(0f, 0f, 0f);
	
	void Awake() {
		// Clears the static MouseOrbit flag as soon as this page wakes, which is before any Start
		// in the scene runs.
		MouseOrbit.alreadyInit = false;
	}

	void Start () {
		
		// The balloon starts at zero scale, so it stays invisible until something tweens it up.
		balaoAssistente.transform.localScale = new Vector3(0f, 0f, 0f);


		// --------- Intro
		iTween.Stop(bgIntroBranco);
		// Stop cancels any tween still running on the overlay so it can't fight this one. The
		// overlay then waits 1 s and fades its alpha to 0 over 0.5 s.
		iTween.ColorTo(bgIntroBranco, iTween.Hash("delay", 1f, "time", 0.5f, "a", 0f, "includeChildren" ,false));
		
		// The label's parent is shown only when Global.myNameTest is non-empty, and the name is
		// then copied into the label.
		if (string.Equals(Global.myNameTest, string.Empty)) {
			txtCopiaAvaliacao.transform.parent.transform.gameObject.SetActiveRecursively(false);
		} else {
			txtCopiaAvaliacao.transform.parent.transform.gameObject.SetActiveRecursively(true);
			txtCopiaAvaliacao.Text = string.Empty + Global.myNameTest;
		}
		
		addEvents();
		
		// Start calls OnEnter directly, so the first entry gets the same setup as later ones.
		OnEnter();
		
		
	}
	
	public override void OnEnter() {
		Global.bFirstTime = false;
		
		// dismissAll ignores "Home", so this call brings in no panel and leaves the balloon as it
		// is.
		dismissAll("Home");
		AtivaTexturas();
		// Every LanguageButton under this page re-reads the current language.
		LanguageButton[] vLanguageButton = this.gameObject.GetComponentsInChildren<LanguageButton>();
		foreach (LanguageButton tLanguageButton in vLanguageButton) {
			tLanguageButton.CheckLanguage();
		}
	}
	
	/// <summary>
	/// For any panel name other than "Home", shrinks the balloon to zero over 0.5 s and asks the
	/// pages manager to bring that panel in.
	/// </summary>
	public void dismissAll(string pPanel) {
		if (!string.Equals(pPanel, "Home")) {
			iTween.Stop(balaoAssistente);
			iTween.ScaleTo(balaoAssistente, iTween.Hash("delay", 0f, "time", .5f, "x", 0, "y", 0, "z", 0, "easetype", "easeInBack", "isLocal", true));
			
			guiFixa.pagesManager.BringIn(pPanel);
		}
	}
	
	public void resetaOrientacao() {
		// Yaw that turns the alignment root to face the device's current heading. On Android with
		// a sensor it is 180 minus the sensor's local Y, so y = 30 gives 150. On Android without a
		// sensor it stays 0. On other platforms it is 180 plus the gyro camera's local Z, so z =
		// 20 gives 200.
		float rotY = 0f;
		if (Global.platform == "android") {
			if (testeAnimacao.openDiveSensor) {
				rotY = 180f - testeAnimacao.openDiveSensor.gameObject.transform.localEulerAngles.y;
			}
		} else {
			rotY = 180f + testeAnimacao.goCameraGyroiOS.gameObject.transform.localEulerAngles.z;
		}
		iTween.RotateTo(guiFixa.alinhaRVRA.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "y", rotY, "islocal", true, "easetype", "easeInOutCubic"));
	}
	
	void Update () {
		
		// At 60 fps, a delay of 0.5 lasts about 30 frames before input is handled again.
		if (timeDelayGui > 0f) {
			timeDelayGui = timeDelayGui - Time.deltaTime * 1f;
		} else {
			// Hover and click handling happens only while one of these two panels is current.
			if (guiFixa.pagesManager.CurrentPanel.name == "Lixo" || guiFixa.pagesManager.CurrentPanel.name == "VoltarRA") {
				
				balaoAssistente.transform.position = assistente.transform.position;
				balaoAssistente.transform.LookAt(guiFixa.cameraToRaycast.gameObject.transform);
				if (string.Equals(Global.cameraType, "3D")) {
					// In 3D camera mode the balloon keeps only its pitch toward the camera, so it
					// doesn't yaw or roll.
					balaoAssistente.transform.localEulerAngles = new Vector3(balaoAssistente.transform.localEulerAngles.x, 0f, 0f);
				}
				Ray ray;
				bool bEncontrouTouch = false;
				bool bClickUp = false;
				Vector3 vTouch = Vector3.zero;
				int iTouchOns = 0;
				// Counts touches that are still active, so a touch in its Ended or Canceled phase
				// doesn't count as a press.
				foreach ( Touch tTouch in Input.touches ) {
					if( tTouch.phase != TouchPhase.Ended && tTouch.phase != TouchPhase.Canceled ) {
						iTouchOns += 1;
					}
				}
				if (iTouchOns >= 1) {
					if (iTouchOns == 1) {
						// With exactly one active touch, this loop still visits every touch. The
						// last touch in the array gives the position, and any Ended touch marks a
						// release.
						foreach ( Touch tTouch in Input.touches ) {
							if( tTouch.phase == TouchPhase.Ended ) {
								bClickUp = true;
							}
							bEncontrouTouch = true;
							vTouch = new Vector3(tTouch.position.x, tTouch.position.y, 0f);
						}
					}
				} else {
					// With no active touch, the mouse position drives both hover and clicks.
					vTouch = Input.mousePosition;
				}
				
				// A point over a GUI collider is not passed on, so world objects behind buttons
				// don't react.
				bool bMouseOnGui = mouseOnGui(vTouch);
				if (bMouseOnGui) {
				} else {
					ray = guiFixa.cameraToRaycast.camera.ScreenPointToRay(vTouch);
					// Casts only against layer 17 and collects every hit. RaycastAll doesn't sort
					// its results by distance, so the loop below picks the hit closest to the
					// camera.
					RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity, 1 << 17);
					if (hits.Length > 0) {
						int theIndexOfNearestHitObject = 0;
						// A hit farther away than this starting value never replaces it, so such a
						// hit leaves index 0 chosen.
						float nearestDistance = 1000000f;
						for (int i = 0 ; i < hits.Length ; i++){
							float distance = Vector3.Distance (guiFixa.cameraToRaycast.transform.position, hits[i].point);
							if (distance < nearestDistance){
								nearestDistance = distance;
								theIndexOfNearestHitObject = i;
								vector3PontoColisaoClickGenerico = hits[i].point;
							}
						}
						// ------------- ESCALA DE BOTÕES
						if (hits[theIndexOfNearestHitObject].collider.gameObject.name == "Camera" ||
						    hits[theIndexOfNearestHitObject].collider.gameObject.name == "Mochila" ||
						    hits[theIndexOfNearestHitObject].collider.gameObject.name == "Oculos") {
							
							// An x scale of exactly 1 means the object is at rest. Setting x to
							// 1.001 at once marks the grow as started, so the next frames don't
							// restart the tween or replay the sound while it reaches 1.1.
							if (hits[theIndexOfNearestHitObject].collider.gameObject.transform.localScale.x == 1f) {
								hits[theIndexOfNearestHitObject].collider.gameObject.transform.localScale = new Vector3(1.001f, 1f, 1f);
								iTween.ScaleTo(hits[theIndexOfNearestHitObject].collider.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1.1f, "y", 1.1f, "z", 1.1f, "islocal", true, "easetype", "easeOutElastic"));
								playAudio("MouseOver");
								
								// Hovering one of these three buttons shrinks the book back if it
								// is still enlarged. The 1.099 marker keeps this from firing again
								// while it shrinks.
								if (testeAnimacao.livro0.gameObject.transform.localScale.x == 1.1f) {
									testeAnimacao.livro0.gameObject.transform.localScale = new Vector3(1.099f, 1.1f, 1.1f);
									iTween.ScaleTo(testeAnimacao.livro0.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutElastic"));
								}
							}
						} else if (hits[theIndexOfNearestHitObject].collider.gameObject.name == "livroCollider") {
							if (testeAnimacao.livro0.gameObject.transform.localScale.x == 1f) {
								testeAnimacao.livro0.gameObject.transform.localScale = new Vector3(1.001f, 1f, 1f);
								iTween.ScaleTo(testeAnimacao.livro0.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1.1f, "y", 1.1f, "z", 1.1f, "islocal", true, "easetype", "easeOutElastic"));
								playAudio("MouseOver");
							}
						} else {
							
							// Hovering anything else returns every enlarged item to 1. Each item
							// uses the same 1.1 → 1.099 marker so it shrinks only once.
							if (testeAnimacao.livro0.gameObject.transform.localScale.x == 1.1f) {
								testeAnimacao.livro0.gameObject.transform.localScale = new Vector3(1.099f, 1.1f, 1.1f);
								iTween.ScaleTo(testeAnimacao.livro0.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutElastic"));
							}
							if (testeAnimacao.oculos.gameObject.transform.localScale.x == 1.1f) {
								testeAnimacao.oculos.gameObject.transform.localScale = new Vector3(1.099f, 1.1f, 1.1f);
								iTween.ScaleTo(testeAnimacao.oculos.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutElastic"));
							}
							if (testeAnimacao.mochila.gameObject.transform.localScale.x == 1.1f) {
								testeAnimacao.mochila.gameObject.transform.localScale = new Vector3(1.099f, 1.1f, 1.1f);
								iTween.ScaleTo(testeAnimacao.mochila.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutElastic"));
							}
							if (testeAnimacao.camera.gameObject.transform.localScale.x == 1.1f) {
								testeAnimacao.camera.gameObject.transform.localScale = new Vector3(1.099f, 1.1f, 1.1f);
								iTween.ScaleTo(testeAnimacao.camera.gameObject, iTween.Hash("delay", 0f, "time", 0.5f, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutElastic"));
							}							
							
						}
						
						// mouseDown is sent on every frame the press is held, not just once.
						// Setting dragItemDe to "clique" lets the release check below know the
						// drag came from a click.
						if (Input.GetMouseButton(0) || bEncontrouTouch) {
							Global.dragItemDe = "clique";
							clickUpObj(hits[theIndexOfNearestHitObject].collider.gameObject, "mouseDown", string.Empty);
						}
						
						if (Input.GetMouseButtonUp(0) || bClickUp) {
							clickUpObj(hits[theIndexOfNearestHitObject].collider.gameObject, "mouseUp", string.Empty);
						}
					}
				}
				
				// Once nothing is pressed, any item still held under the current book's parent is
				// dropped and the cherry flag is cleared.
				if (Input.GetMouseButton(0) || bEncontrouTouch) {
				} else {
					if (bCereja && string.Equals(Global.dragItemDe, "clique") && testeAnimacao.livroAtual) {
						OnMouseDownDragg[] eOnMouseDownDragg = testeAnimacao.livroAtual.gameObject.transform.parent.gameObject.GetComponentsInChildren<OnMouseDownDragg>();
						foreach (OnMouseDownDragg tOnMouseDownDragg in eOnMouseDownDragg) {
							if (tOnMouseDownDragg.bClicando) {
								tOnMouseDownDragg.soltaItem("home");
							}
						}
						bCereja = false;
					}
				}
			}
		}

	}
	/// <summary>
	/// Called with a page name when that page is won. It plays the localized congratulations clip
	/// and the rotating Parabens clip, shows the page's dialog and spawns the final particle at
	/// posicaoParaParticula.
	/// </summary>
	public void ganhouPagina(string strPagina) {
		playAudio("congratulations"+Global.language);
		playAudio("Parabens" + iParabens);
		iParabens++;
		if (iParabens == 4) {
			iParabens = 1;
		}
		
		testeAnimacao.mostraDialogo(strPagina);
		
		itemPrefab = Instantiate(clickFinal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		itemPrefab.transform.position = posicaoParaParticula;
		
	}
	
	public void mostraConteudoMochila() {
		// Toggles backpack content mode. Turning it on in 3D frees the orbit, with no X limit and
		// a Y minimum of -80. In VR it switches to 3D VR content. RA does nothing.
		if (!Global.bMochila) {
			Global.bMochila = true;
			if (string.Equals(Global.cameraType, "3D")) {
				MouseOrbit.modeRotate = true;
				MouseOrbit.bXLimit = false;
				MouseOrbit.yMinLimit = -80f;
				guiFixa.mouseOrbit3D.enabled = true;
			} else if (string.Equals(Global.cameraType, "VR")) {
				Global.bCancelaRA = false;
				guiFixa.fConteudo3DVR();
			} else if (string.Equals(Global.cameraType, "RA")) {
			}
		} else {
			Global.bMochila = false;
			// Turning it off in 3D restores the X limit and the 10 Y minimum. Unless tilt mode 2
			// is on, it also disables the orbit and puts the camera back to its starting tilt pose
			// and orbit targets.
			if (string.Equals(Global.cameraType, "3D")) {
				MouseOrbit.modeRotate = false;
				MouseOrbit.bXLimit = true;
				MouseOrbit.yMinLimit = 10f;
				if (!Global.bTilt2) {
					guiFixa.mouseOrbit3D.enabled = false;
					guiFixa.mouseOrbit3D.gameObject.transform.localPosition = TesteAnimacao.positionCameraTiltInit;
					guiFixa.mouseOrbit3D.gameObject.transform.localEulerAngles = TesteAnimacao.rotationCameraTiltInit;
					guiFixa.mouseOrbit3D.destX = MouseOrbit.destXInicio;
					guiFixa.mouseOrbit3D.destY = MouseOrbit.destYInicio;
				}
			} else if (string.Equals(Global.cameraType, "VR")) {
				Global.bCancelaRA = false;
				guiFixa.fConteudo3DFPS();
			} else if (string.Equals(Global.cameraType, "RA")) {
			}
		}
	}
	
	/// <summary>
	/// mouseDown only grabs cherries or clears four named dirt objects, and only while no cherry is
	/// held and the congrats panel is at zero scale. mouseUp spawns a click particle and then tests
	/// several cases in turn, and more than one case can fire for the same object. bTocouElemento
	/// records whether any case reacted; if none did, the hover sound plays instead.
	/// </summary>
	public void clickUpObj(GameObject goObj, string mouseEstado, string modoClick) {

		if (string.Equals(mouseEstado, "mouseDown")) {
			if (!bCereja) {
				Vector3 vScale = testeAnimacao.congratsScale.gameObject.transform.localScale;
				if (vScale.x == 0f) {
					// A grabbed cherry gets gravity and a smoke puff. Every page except "Dentista"
					// also spawns a drag particle, rotated -90° on X.
					if (string.Equals(goObj.name, "Cereja") || string.Equals(goObj.tag, "CerejaBox")) {
						bCereja = true;
						goDrag = goObj;
						goObj.rigidbody.useGravity = true;
						
						itemPrefab = (GameObject)Instantiate (fumacaDente.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
						itemPrefab.transform.position = goObj.transform.position;
						if (!string.Equals(testeAnimacao.vSequencia[testeAnimacao.page], "Dentista")) {
							itemPrefab = (GameObject)Instantiate (dragItemParticula.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
							itemPrefab.transform.position = goObj.transform.position;
							itemPrefab.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
						}
						
						
					} else if (string.Equals(goObj.gameObject.name, "sujeira17") || string.Equals(goObj.gameObject.name, "sujeira18") ||
						string.Equals(goObj.gameObject.name, "sujeira8") || string.Equals(goObj.gameObject.name, "sujeira13")) {
						
						// These four dirt objects are cleared on press rather than on release. The
						// collider is disabled first so the same press, repeated every frame,
						// can't hit it again.
						ColiderScaleZero tColiderScaleZero = goObj.GetComponent<ColiderScaleZero> ();
						if (tColiderScaleZero) {
							tColiderScaleZero.collider.enabled = false;
							
							GameObject goAcao;
							// With no target set, the collider's own object is the one that gets
							// shrunk.
							if (tColiderScaleZero.target == null) {
								goAcao = tColiderScaleZero.gameObject;
							} else {
								goAcao = tColiderScaleZero.target;
							}
							// Pulses the object out to 1.2 and then collapses it to zero scale.
							iTween.ScaleTo (goAcao.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
							iTween.ScaleTo (goAcao.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.easeInBack));
							
							// GetComponentsInChildren includes the parent itself. A length of 2
							// means the parent holds only this dirt object, and this object has no
							// children, so it is the last one.
							Transform[] lTransform = tColiderScaleZero.gameObject.transform.parent.transform.gameObject.GetComponentsInChildren<Transform>();
							
							playAudio("Splash");
							if (lTransform.Length == 2) {
								playAudio("congratulations"+Global.language);
								playAudio("Parabens" + iParabens);
								iParabens++;
								if (iParabens == 4) {
									iParabens = 1;
								}
								posicaoParaParticula = goObj.gameObject.transform.position;
								
								 testeAnimacao.mostraDialogo("sujeira");
						
								itemPrefab = (GameObject)Instantiate (clickFinal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
								itemPrefab.transform.position = goObj.gameObject.transform.position;
							} 
							
							// Destroy takes effect at the end of the frame. The count above
							// therefore still included this object.
							Destroy(tColiderScaleZero.gameObject);
						}
					}
				} else {
				}
			}
		} else {
			// Instancia particle do click
			itemPrefab = (GameObject)Instantiate (clickNormal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
			// Spawns the plain click particle at the nearest hit point found by the last raycast
			// in Update.
			itemPrefab.transform.position = vector3PontoColisaoClickGenerico;
			// Pula animacao do GameObject quando for selecionado
			bool bTocouElemento = false;
			// The book, glasses and backpack pulse first. Their real actions run 0.5 s later
			// through Invoke, after the pulse.
			if (string.Equals(goObj.name,"livroCollider")) {
				iTween.ScaleTo (testeAnimacao.livro0.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (testeAnimacao.livro0.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "z", 1f, "easetype", iTween.EaseType.easeOutElastic));
				Invoke("LivroDelay", 0.5f);
			} else if (string.Equals(goObj.name, "Oculos")) {
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "easetype", iTween.EaseType.easeOutElastic));
				Invoke("OculosDelay", 0.5f);
			} else if (string.Equals(goObj.name, "Mochila")) {
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "easetype", iTween.EaseType.easeOutElastic));
				Invoke("MochilaDelay", 0.5f);
			} else if (string.Equals(goObj.name, "Camera")) {
				// Every release on the camera button adds one to the global photo count.
				Global.countFoto += 1;
			}
			// Foi o boneco ?
			if (string.Equals(goObj.name,"Jogador") && !jogador.walking) {
				playAudio("Mola");
				bTocouElemento = true;
				if (testeAnimacao.bTutoVR) {
					txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("muitobem").ToUpper();
					testeAnimacao.voltaHomeTutoVR();
				}
				testeAnimacao.mostraBalaoClick();
				jogador.charAnimation.animation.CrossFade("bye");
				iTween.Stop(goObj.transform.parent.gameObject);
				iTween.ScaleTo (goObj.transform.parent.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (goObj.transform.parent.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "easetype", iTween.EaseType.easeOutElastic));
			}
			
			// 4 - Click - Click - Pos 2
			if (string.Equals(goObj.name,"bolo007") || 
				string.Equals(goObj.name,"Peixe_Bife") ||
				string.Equals(goObj.name,"Pizza_Pedaco06") ||
				string.Equals(goObj.name,"Sundae_05") || 
				string.Equals(goObj.name,"Steak_Bife")) {
				// The five food targets win their step. They play sounds, show a dialog named
				// after the object and spawn the final particle. With narration on, they also play
				// "Loc/<language>/Chef2" if that clip loads.
				playAudio("Mola");
				playAudio("Achievement");
				bTocouElemento = true;
				
				posicaoParaParticula = goObj.gameObject.transform.position;
				testeAnimacao.mostraDialogo(goObj.name);
				itemPrefab = (GameObject)Instantiate (clickFinal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
				itemPrefab.transform.position = goObj.gameObject.transform.position;
				if (Global.bLocucao) {
					testeAnimacao.soundClip = (AudioClip) Resources.Load("Loc/" + Global.language + "/Chef2", typeof(AudioClip));
					if (testeAnimacao.soundClip) {
						testeAnimacao.locucao.volume = 1f;
						testeAnimacao.locucao.clip = testeAnimacao.soundClip;
						testeAnimacao.locucao.Play();
					}
				}
				
			}
			
			// 3 - Click - Click - Pos 1
			if (string.Equals(goObj.name,"Click3D")) {
				// Alien hunt. A hit is correct when the root's number matches the page's loaded
				// sequence entry, such as ET_Root2 on an "Astronauta2" page. A correct hit adds
				// one to the counter; a wrong hit takes one away, but never below 0. Example:
				// counter 4 with a maximum of 5 becomes 5 on a correct hit, which wins; counter 2
				// becomes 3 and shows the red particle.
				if (string.Equals(goObj.transform.parent.gameObject.name,"ET_Root1") || 
					string.Equals(goObj.transform.parent.gameObject.name,"ET_Root2") || 
					string.Equals(goObj.transform.parent.gameObject.name,"ET_Root3")) {
					bTocouElemento = true;
					
					if (string.Equals(goObj.transform.parent.gameObject.name,"ET_Root1") && string.Equals(testeAnimacao.vSequenciaLoad[testeAnimacao.page], "Astronauta1") || 
						string.Equals(goObj.transform.parent.gameObject.name,"ET_Root2") && string.Equals(testeAnimacao.vSequenciaLoad[testeAnimacao.page], "Astronauta2") ||  
						string.Equals(goObj.transform.parent.gameObject.name,"ET_Root3") && string.Equals(testeAnimacao.vSequenciaLoad[testeAnimacao.page], "Astronauta3")) {
						
						testeAnimacao.iContador += 1;
						playAudio("Mola");
					} else {
						if (testeAnimacao.iContador > 0) {
							testeAnimacao.iContador -= 1;
						}
						playAudio("BtnPrev");
					}
					
					testeAnimacao.astronauta.acertouAlien();
					testeAnimacao.txtContador.Text = "/";
					testeAnimacao.spriteContadorAntes.PlayAnim(string.Empty + testeAnimacao.iContador);
					testeAnimacao.spriteContadorDepois.PlayAnim(string.Empty + testeAnimacao.maxContador);
					iTween.ScaleTo (testeAnimacao.txtContador.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "easetype", iTween.EaseType.easeOutElastic));
					iTween.ScaleTo (testeAnimacao.txtContador.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "easetype", iTween.EaseType.easeOutElastic));
					bTocouElemento = true;
					
					// VER SE GANHOU
					if (testeAnimacao.iContador >= testeAnimacao.maxContador) {
						playAudio("congratulations"+Global.language);
						playAudio("Parabens" + iParabens);
						iParabens++;
						if (iParabens == 4) {
							iParabens = 1;
						}
						
						posicaoParaParticula = goObj.gameObject.transform.position;
						testeAnimacao.mostraDialogo("astronauta");
						
						itemPrefab = (GameObject)Instantiate (clickFinal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
						itemPrefab.transform.position = goObj.gameObject.transform.position;
						testeAnimacao.astronauta.win();
					} else {
						itemPrefab = (GameObject)Instantiate (clickVermelho.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
						itemPrefab.transform.position = goObj.transform.position;
						testeAnimacao.astronauta.continua();
					}
					
				} else if (string.Equals(goObj.transform.parent.gameObject.name,"BN_AbreBoca")) {
					// Opening the mouth disables its collider, swings the pivot to 105° on X,
					// turns both lower pivots to 20° on Y and then destroys the click target.
					BoxCollider box = goObj.gameObject.GetComponent<BoxCollider>();
					MeshCollider mesh = goObj.gameObject.GetComponent<MeshCollider>();
					if (box || mesh) {
						goObj.gameObject.collider.enabled = false;
					}
					
					playAudio("Mola");
					bTocouElemento = true;
					iTween.RotateTo(goObj.transform.parent.gameObject, iTween.Hash("time", 2.5f, "x", 105f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					iTween.RotateTo(testeAnimacao.dentista.bocaPivotBaixoEsq.gameObject, iTween.Hash("time", 2.5f, "y", 20f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					iTween.RotateTo(testeAnimacao.dentista.bocaPivotBaixoDir.gameObject, iTween.Hash("time", 2.5f, "y", 20f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					Destroy(goObj);
				} else {
					// Any other Click3D parent pulses. In "ra" mode it returns over 2.5 s instead
					// of 0.5 s. Its direct children named Rotate3D or PingPong have their motion
					// script switched on or off.
					iTween.Stop(goObj.transform.parent.gameObject);
					iTween.ScaleTo (goObj.transform.parent.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					
					if (string.Equals(modoClick, "ra")) {
						iTween.ScaleTo (goObj.transform.parent.gameObject, iTween.Hash("time", 2.5f, "delay", 0.1f, "x", 1f, "y", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					} else {
						iTween.ScaleTo (goObj.transform.parent.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 1f, "y", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
					}
					
					playAudio("BtnPrev");
					bTocouElemento = true;
					foreach(Transform tTransform in goObj.transform.parent.transform) {
						if (string.Equals(tTransform.gameObject.name,"Rotate3D")) {
							AutoRotate tAutoRotate = tTransform.gameObject.GetComponent<AutoRotate>();
							if (tAutoRotate) {
								if (!tAutoRotate.enabled) {
									tAutoRotate.enabled = true;
								} else {
									tAutoRotate.enabled = false;
								}
							}
						} else if (string.Equals(tTransform.gameObject.name,"PingPong")) {
							PingPong tPingPong = tTransform.gameObject.GetComponent<PingPong>();
							if (tPingPong) {
								if (!tPingPong.enabled) {
									tPingPong.enabled = true;
								} else {
									tPingPong.enabled = false;
								}
							}
						}
					}
				}
				
			}
			// 1 - Click - Escala aumenta
			ColliderScaleDown tColliderScaleDown = goObj.GetComponent<ColliderScaleDown>();
			// Grows the object to 1.2× its current scale and then collapses it to zero. After that
			// the dentist, if there is one, checks the object.
			if (tColliderScaleDown) {
				iTween.Stop(goObj.transform.parent.gameObject);
				Vector3 vScale = goObj.transform.localScale;
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "x", vScale.x * 1.2f, "y", vScale.y * 1.2f, "z", vScale.z * 1.2f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
				
				playAudio("BtnPrev");
				bTocouElemento = true;
				
				if (testeAnimacao.dentista) {
					testeAnimacao.dentista.checkTodos(goObj);
				}
				
			}
			// 2a - Click - Escala some pequena
			ColliderMaterial tColliderMaterial = goObj.GetComponent<ColliderMaterial>();
			// Snaps the object to zero scale and tweens it back to the scale it had, so it pops in
			// again.
			if (tColliderMaterial) {
				iTween.Stop(goObj.transform.parent.gameObject);
				Vector3 vScale = goObj.transform.localScale;
				goObj.transform.localScale =  new Vector3(0f, 0f, 0f);
				iTween.ScaleTo (goObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", vScale.x, "y", vScale.y, "z", vScale.z, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
				
				playAudio("BtnPrev");
				bTocouElemento = true;
				
				if (testeAnimacao.dentista) {
					testeAnimacao.dentista.checkTodos(goObj);
				}
				
			}
			
			// 2b" - Click - Escala some pequena
			ColiderNextScale tColiderNextScale = goObj.GetComponent<ColiderNextScale>();
			if (tColiderNextScale) {
				// The five food targets keep their collider so they stay clickable. Every other
				// object loses its collider after one use.
				if (!string.Equals(goObj.name, "bolo007") && 
					!string.Equals(goObj.name, "Peixe_Bife") &&
					!string.Equals(goObj.name, "Pizza_Pedaco06") &&
					!string.Equals(goObj.name, "Sundae_05") && 
					!string.Equals(goObj.name, "Steak_Bife")) {
					tColiderNextScale.collider.enabled = false;
				}
				
				if (testeAnimacao.chef) {
					testeAnimacao.chef.pegouTuto(goObj);
				}
				
				// The object is renamed, so later checks that look for its old name no longer
				// match it.
				tColiderNextScale.gameObject.name = "BGColisaoMira";
				// Each target at zero scale gets its colliders back and grows to its stored scale.
				// Each start is staggered by i/10 s, so target 3 begins at 0.3 s. Targets that are
				// already visible are skipped.
				for (int i = 0; i < tColiderNextScale.target.Length; i++) {
					if (tColiderNextScale.target[i] != null) {
						if (tColiderNextScale.target[i].transform.localScale.x == 0f) {
							SphereCollider tSphereCollider = tColiderNextScale.target[i].gameObject.GetComponent<SphereCollider>();
							if (tSphereCollider) {
								tSphereCollider.enabled = true;
							}
							BoxCollider tBoxCollider = tColiderNextScale.target[i].gameObject.GetComponent<BoxCollider>();
							if (tBoxCollider) {
								tBoxCollider.enabled = true;
							}
							playAudio("Planta1");
							bTocouElemento = true;
							iTween.ScaleTo (tColiderNextScale.target[i].gameObject, iTween.Hash("delay", i / 10f, "time", 1f, "x", tColiderNextScale.oldScale[i].x, "y", tColiderNextScale.oldScale[i].y, "z", tColiderNextScale.oldScale[i].z, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
						}
					}
				}
			}
			
			// 2React" - Click - Escala some pequena e faz fumaca
			ColiderScaleZero tColiderScaleZero = goObj.GetComponent<ColiderScaleZero> ();
			if (tColiderScaleZero) {
				tColiderScaleZero.collider.enabled = false;
				
				GameObject goAcao;
				if (tColiderScaleZero.target == null) {
					goAcao = tColiderScaleZero.gameObject;
				} else {
					goAcao = tColiderScaleZero.target;
				}
				// Acts only if the action object isn't already at zero scale. Objects under
				// BN_AbreBoca are counted but not shrunk.
				if (goAcao.gameObject.transform.localScale.x != 0f) {
					if (!string.Equals(goObj.transform.parent.gameObject.name, "BN_AbreBoca")) {
						iTween.ScaleTo (goAcao.gameObject, iTween.Hash("time", 0.5f, "x", 1.2f, "y", 1.2f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
						iTween.ScaleTo (goAcao.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.easeInBack));
					}
					
					
					bTocouElemento = true;
					
					// With a chef on the page, the last-one check and the Destroy run as on
					// mouseDown. Without a chef it only plays a sound, and the object stays shrunk
					// but is not destroyed.
					if (testeAnimacao.chef) {
						Transform[] lTransform = tColiderScaleZero.gameObject.transform.parent.transform.gameObject.GetComponentsInChildren<Transform>();
						
						playAudio("Splash");
						if (lTransform.Length == 2) {
							playAudio("congratulations"+Global.language);
							playAudio("Parabens" + iParabens);
							iParabens++;
							if (iParabens == 4) {
								iParabens = 1;
							}
							
							bTocouElemento = true;
							posicaoParaParticula = goObj.gameObject.transform.position;
							
							testeAnimacao.mostraDialogo("sujeira");
							
							itemPrefab = (GameObject)Instantiate (clickFinal.gameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
							itemPrefab.transform.position = goObj.gameObject.transform.position;
						} 
						
						Destroy(tColiderScaleZero.gameObject);
					} else {
						playAudio("Planta1");
					}
					
				}
				
				
			}
			
			if (!bTocouElemento) {
				playAudio("MouseOver");
			}
		}
	}
	
	private void OculosDelay() {
		// preciso da permissao do gyro... liberada?
		if (!SystemInfo.supportsGyroscope && Global.platform == "android" && !Application.isEditor) {
			playAudio("BtnPrev");
			dismissAll("SemGyro");
		} else {
			
			// Puts the glasses back at rest scale after the click pulse.
			testeAnimacao.oculos.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// preciso de tutorial vr ?
			if ((testeAnimacao.openDiveSensor && testeAnimacao.openDiveSensor.enabled) || string.Equals(Global.modoConteudo, "RVRA")) {
				playAudio("BtnPrev");
				txtBalaoAssistente.Text = AlertMessages.getTxtBalaoPagina("vrjahabilitada").ToUpper();
				testeAnimacao.mostraBalaoClick();
			} else {
				dismissAll("TutoVR");
				playAudio("BtnNext");
			}
			
		}
	}
	
	private void MochilaDelay() {
		// Resets the backpack's scale and sets the trophy category before the 3D options open, so
		// they show backpack content.
		testeAnimacao.mochila.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		Trofeus.categoria = "mochila";
		testeAnimacao.fBtnOptions3D();
		playAudio("BtnNext");
	}

	private void LivroDelay() {
		// Same as MochilaDelay, but sets the "livro" category for the book.
		testeAnimacao.livro0.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		Trofeus.categoria = "livro";
		testeAnimacao.fBtnOptions3D();
		playAudio("BtnNext");
	}

	/// <summary>
	/// Reports whether a single ray from the left GUI camera through the screen point hits anything
	/// on layer 15.
	/// </summary>
	private bool mouseOnGui (Vector3 pPointCursor) {
		bool onGui = false;
		LayerMask layerMask = 1 << 15;
		
		Ray ray = guiFixa.guiCameraL.ScreenPointToRay(pPointCursor);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask)) {
			onGui = true;
		}
		return onGui;
	}


	void addEvents() {
	}
	
	/// <summary>
	/// Plays only the rotating Parabens clip, without the localized congratulations clip, and
	/// advances the same shared counter.
	/// </summary>
	public void playAudioCongratulations() {
		playAudio("Parabens" + iParabens);
		iParabens++;
		if (iParabens == 4) {
			iParabens = 1;
		}
	}
	
	public void playAudio(string audio) {
		audioControler.playAudio(audio);
	}
	
	/// <summary>
	/// Loads each panel material's texture from "Atlas/&lt;material name&gt;", and does nothing
	/// while Global.debug is set. On Android and iOS, "m_2HOMEBG" loads "Atlas/m_2HOMEBGMobile"
	/// instead, and continue skips the desktop load.
	/// </summary>
	public void AtivaTexturas() {
		for (int x = 0; x < painelMaterials.Length; x++) {
			if (!Global.debug) {
				if (string.Equals(painelMaterials[x].name, "m_2HOMEBG")) {
					if (Global.platform == "android" || Global.platform == "ios") {
						painelMaterials[x].mainTexture = (Texture2D) Resources.Load("Atlas/" + painelMaterials[x].name + "Mobile", typeof(Texture2D));
						continue;
					}
				} 
				
				
				painelMaterials[x].mainTexture = (Texture2D) Resources.Load("Atlas/" + painelMaterials[x].name, typeof(Texture2D));
			}
		}
	}
	
	/// <summary>
	/// Clears every panel texture reference, except in debug mode, which AtivaTexturas also skips.
	/// This undoes AtivaTexturas.
	/// </summary>
	public void DesativaTexturas() {
		for (int x = 0; x < painelMaterials.Length; x++) {
			if (!Global.debug) {
				painelMaterials[x].mainTexture = null;
			}
		}
	}
}
