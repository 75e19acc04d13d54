/*
 * Lets a physics object be picked up and dragged with the mouse or a single touch, then dropped
 * back under gravity. Update keeps a free body awake and clamps it inside a box whose z range
 * follows the camera container's parent. It also freezes the body on the floor when nothing is
 * being dragged. While gravity is on and home.bCereja is set, Update polls input through
 * OnCheckClick: the first pressed frame grabs and enlarges the object, later frames move it, and
 * soltaItem drops it. GlobalTelvovo.itemDragMouse holds the dragged item's name, and OnTriggerStay
 * completes a drop onto the car or dino collider.
 */
using UnityEngine;

public class OnMouseDownDragg : MonoBehaviour
{

    /// <summary>
    /// Scale factor while held, e.g. 1.2 turns a stored x scale of 0.5 into 0.6.
    /// </summary>
    public float scaleClick = 1.2f;
    private Home home;
    private GuiFixaTelvovo guiFixa;
    /// <summary>
    /// Cleared after the first grab, so the reparenting and pegouTuto step in OnCheckClick runs
    /// once per component.
    /// </summary>
    private bool bFirst = true;
    /// <summary>
    /// Floor height; both Update and the drag path push y up to at least this value.
    /// </summary>
    public float limitY = 0.002f;
	/// <summary>
	/// Captured on the first grab, while its x is still 0, and restored by soltaItem.
	/// </summary>
	public Vector3 oldScale;
	public float posYIni;
	/// <summary>
	/// Refreshed every Update; its z shifts the allowed z range, e.g. with z = 1 the object stays
	/// between 0.981 and 1.029.
	/// </summary>
	private Vector3 offsetWall;

 
    void Start() {
	  GameObject homeGO = GameObject.Find ("2Home");
	  home = homeGO.GetComponent<Home>();

	  GameObject guiGO = GameObject.Find("GUIFixo");
	  guiFixa = guiGO.GetComponent<GuiFixaTelvovo>();

	  posYIni = this.gameObject.transform.position.y;

            curPosition = new Vector3(0, 0, 0);
    }

    void Update() {


	  offsetWall = home.testeAnimacao.cameraContainerLivro.transform.parent.transform.position;

	  // Clamping and floor handling apply only while physics moves the body; during a drag the
	  // body is kinematic and OnCheckClick places it.
	  if( this.gameObject.rigidbody && !this.gameObject.rigidbody.isKinematic ){
		//sleep
		if( this.gameObject.rigidbody.IsSleeping()){
			this.gameObject.rigidbody.WakeUp();
		}

		// Keeps x within -0.04 to 0.04 world units.
		if( this.gameObject.transform.position.x < -0.04f){
			this.gameObject.transform.position = new Vector3(-0.04f, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
		}else
		if( this.gameObject.transform.position.x > 0.04f){
			this.gameObject.transform.position = new Vector3(0.04f, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
		}

		if( this.gameObject.transform.position.z < -0.019f + offsetWall.z){
			this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -0.019f + offsetWall.z);
		}else
		if( this.gameObject.transform.position.z > 0.029f + offsetWall.z){
			this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, 0.029f + offsetWall.z);
		}

		//limitChao
		if( this.gameObject.transform.position.y < limitY){

			// On reaching the floor a falling body is made kinematic with gravity off, but only if
			// nothing is being dragged, so it rests at limitY until grabbed again.
			this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, limitY, this.gameObject.transform.position.z);



				if( this.gameObject.rigidbody.useGravity && !this.gameObject.rigidbody.isKinematic && GlobalTelvovo.itemDragMouse == string.Empty){

			      this.rigidbody.isKinematic = true;

			       this.gameObject.rigidbody.useGravity = false;

					// In dentist or chef scenes under the RA camera, the resting object's box
					// collider is also switched off.
					if( home.testeAnimacao.dentista || home.testeAnimacao.chef ){

						if( Global.cameraType == "RA"){
						    BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
						    if( bc ){

							bc.enabled = false;
						    }
						}
					}
			}

		}


	  }

	   // Turning gravity off at the floor or clearing home.bCereja in soltaItem stops this
	   // polling.
	   if (this.gameObject.transform.localScale.x != 0 && this.gameObject.rigidbody.useGravity && home.bCereja) {

		OnCheckClick();
	   }
    }

     private Vector3 screenSpace;
     /// <summary>
     /// World gap between the object and the pointer at grab time, so the object does not jump to
     /// the pointer.
     /// </summary>
     private Vector3 offset;
    /// <summary>
    /// Makes revelouPeca fire only once per drag; soltaItem resets it.
    /// </summary>
    bool bSubindo1x = false;
	void OnCheckClick()
        {
		bool touchDown = false;
		bool touchUp = false;

		Vector3 v3 = Vector3.zero;
		// With exactly one active touch its position is used; with none, the mouse position; two
		// or more leave v3 at zero and neither flag set.
		int touchCounter = 0;

		foreach (Touch touch in Input.touches) {
		    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
			touchCounter++;
		    }
		}
		if (touchCounter >= 1) {
		    if (touchCounter == 1) {
			foreach (Touch touch in Input.touches) {
			    if (touch.phase == TouchPhase.Ended) {
				touchUp = true;
			    }
			    touchDown = true;
			    v3 = new Vector3(touch.position.x, touch.position.y, 0);
			}
		    }
		}else{
		    v3 = Input.mousePosition;
		}

		
		// A mouse release or an ended touch drops the item.
		if( Input.GetMouseButtonUp(0) || touchUp){

		    soltaItem("touch");
		}

		// Outside the 3D camera mode this block runs on every polled frame even without a press,
		// so the object follows the aim ray below.
		if (Input.GetMouseButton(0) || touchDown || Global.cameraType != "3D") {

				if(!bClicando){
					bClicando = true;

					GameObject objAnterior = this.gameObject.transform.parent.gameObject;

				if( bFirst ){
					if( home.testeAnimacao.dentista ){
						for(int i = 0;i< home.testeAnimacao.dentista.vDentesPodres.Length;i++){
							if( home.testeAnimacao.dentista.vDentesPodres[i].gameObject == this.gameObject){

							// A rotten tooth is reparented three levels up, to its
							// great-grandparent, on its first pick-up.
							this.gameObject.transform.parent = this.gameObject.transform.parent.transform.parent.transform.parent.transform;
							}
						}
					}else
					if( home.testeAnimacao.mecanico ){
						home.testeAnimacao.mecanico.pegouTuto(this.gameObject);
					}
					else
						if( home.testeAnimacao.arqueologo ){
						home.testeAnimacao.arqueologo.pegouTuto(this.gameObject);
					}

					bFirst = false;
				}

					// Solid while held; soltaItem makes it a trigger again.
					this.gameObject.collider.isTrigger = false;

						if( oldScale.x == 0){
							oldScale = this.gameObject.transform.localScale;
						}
						// Stopping running tweens keeps an unfinished shrink from fighting this
						// one-second grow.
						iTween.Stop(this.gameObject);
						iTween.ScaleTo(this.gameObject, iTween.Hash("delay", 0.0f, "time", 1f, "x", oldScale.x * scaleClick, "y", oldScale.y * scaleClick, "z", oldScale.z * scaleClick, "islocal", true, "easetype", "easeOutElastic"));

					
				// The object's screen depth is kept so later pointer positions are projected onto
				// the same depth plane.
				screenSpace = guiFixa.cameraToRaycast.camera.WorldToScreenPoint(transform.position);
		       
		            	offset = transform.position - guiFixa.cameraToRaycast.camera.ScreenToWorldPoint(new Vector3( v3.x, v3.y , screenSpace.z));

		            home.playAudio("BtnPrev");
				}else
				if(bClicando){

		            // Publishes this item as the one being dragged; Update's floor freeze waits
		            // until this is empty again.
		            GlobalTelvovo.itemDragMouse = transform.name;
		            // Layer 9 while held; soltaItem and OnTriggerStay set it back to 17.
		            transform.gameObject.layer = 9;

					// On archaeologist and mechanic pages, revelouPeca runs on the first moving
					// frame of each drag.
					if(!bSubindo1x){
						if(home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Arqueologo" ||
						home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Mecanico"){
						bSubindo1x = true;

						if(home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Arqueologo"){
							home.testeAnimacao.arqueologo.revelouPeca(this.gameObject);
						}else
						if(home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Mecanico"){
							home.testeAnimacao.mecanico.revelouPeca(this.gameObject);
						}
						
						}
					}

		            	Vector3 screenPoint = new Vector3(v3.x, v3.y, screenSpace.z);

		            //////ray
		            RaycastHit hit; 
		            // The ray goes from the raycast camera through the aim object and stops only
		            // on colliders in the masked layers; if nothing is hit, curPosition keeps its
		            // previous value.
		            if (Physics.Raycast(guiFixa.cameraToRaycast.gameObject.transform.position, guiFixa.miraToRaycast.gameObject.transform.position - guiFixa.cameraToRaycast.gameObject.transform.position, out hit, Mathf.Infinity, 131072)) {
		                curPosition = hit.point;
		            }


		            // A real press overrides the ray target with the pointer projected at the
		            // stored depth plus the grab offset.
		            if (Input.GetMouseButton(0) || touchDown) {
		                curPosition = guiFixa.cameraToRaycast.camera.ScreenToWorldPoint(screenPoint) + offset;
		            }

					// Same box limits as in Update, applied to the target before it is used.
					if( curPosition.y < limitY){
						curPosition = new Vector3(curPosition.x, limitY, curPosition.z);
					}

					if( curPosition.x < -0.04f){
						curPosition = new Vector3(-0.04f, curPosition.y, curPosition.z);
					}else
					if( curPosition.x > 0.04f){
						curPosition = new Vector3(0.04f, curPosition.y, curPosition.z);
					}

					if( curPosition.z < -0.019f + offsetWall.z){
						curPosition = new Vector3(curPosition.x, curPosition.y, -0.019f + offsetWall.z);
					}else
					if( curPosition.z > 0.029f + offsetWall.z){
						// In non-3D modes, pushing past the far z limit drops the item.
						curPosition = new Vector3(curPosition.x, curPosition.y, 0.029f + offsetWall.z);
						//solta item							
						if( Global.cameraType !=  "3D"){
							soltaItem("drag");
						}
					}

					// In dentist or chef scenes under VR or RA, the first moving frame after the
					// grab drops the item instead of moving it.
					if( home.testeAnimacao.dentista || home.testeAnimacao.chef ){
						if( Global.cameraType == "VR" || Global.cameraType == "RA"){

							soltaItem("drag");
						}else{
							transform.position = curPosition;
						}
					}else{
						transform.position = curPosition;
					}



			}
		}
        }

	/// <summary>
	/// Last drag target, kept between frames so a missed raycast leaves it unchanged.
	/// </summary>
	private Vector3 curPosition;

	/// <summary>
	/// True from the grab frame until soltaItem; OnTriggerStay also reads it.
	/// </summary>
	public bool bClicando = false;
	public void soltaItem(string pModo){
		// Only the first call while bClicando is set acts, so a drop triggered several ways in one
		// frame runs once.
		if (bClicando ){
			bClicando = false;

	            Rigidbody body = this.gameObject.GetComponent<Rigidbody>();
	            if( body ){
	            // The body is handed back to physics with zero velocity and a small upward push;
	            // dentist and chef scenes add random sideways force between -0.5 and 0.5 on x and
	            // z.
	            body.isKinematic = false;
		    body.velocity = new Vector3(0, 0, 0);

				if( body.transform.position.y < 0){
					 body.transform.position = new Vector3(body.transform.position.x, 0, body.transform.position.z);
				}
		    if( home.testeAnimacao.dentista || home.testeAnimacao.chef){
		            body.AddForce(new Vector3(Random.Range(-0.5f,0.5f), 2.0f, Random.Range(-0.5f,0.5f)));
		    }else
                    body.AddForce(new Vector3(0, 2.0f, 0));
	            }

            this.gameObject.collider.isTrigger = true;

				// Shrinks back only when the x scale differs from the stored one.
				if (this.gameObject.transform.localScale.x != oldScale.x){
				iTween.Stop(this.gameObject);
				iTween.ScaleTo(this.gameObject, iTween.Hash("delay", 0.0f, "time", 1f, "x", oldScale.x, "y", oldScale.y, "z", oldScale.z, "islocal", true, "easetype", "easeOutElastic"));

				}

					//chama a validacao de certo ou errado, etc, lugar do mouse up
					if( home.testeAnimacao.dentista  ){
				home.testeAnimacao.dentista.checkTodos(this.gameObject);
					}

					if( home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Arqueologo" ||
					home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Mecanico" ){

						if(home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Arqueologo"){
							home.testeAnimacao.arqueologo.voltaPecasGhostAzul();
						}else
						if(home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Mecanico"){
							home.testeAnimacao.mecanico.voltaPecasGhostAzul();
						}

					}

	            // Clearing itemDragMouse lets Update freeze the body on the floor again, and
	            // clearing bCereja stops input polling.
	            GlobalTelvovo.itemDragMouse = string.Empty;
	            transform.gameObject.layer = 17;
		    bSubindo1x = false;

             this.gameObject.rigidbody.useGravity = true;

		    home.bCereja = false;

		    home.playAudio("Planta1");

		    home.posicaoParaParticula = this.gameObject.transform.position;


				if( home.testeAnimacao.mecanico ){
					home.testeAnimacao.mecanico.pegouTuto(this.gameObject);
				}
				else
					if( home.testeAnimacao.arqueologo  ){
					home.testeAnimacao.arqueologo.pegouTuto(this.gameObject);
				}

				// On the dentist page, smoke spawns at the drop point.
				if( home.testeAnimacao.vSequencia[home.testeAnimacao.page] == "Dentista" ){
		   		GameObject prefab = (GameObject)Instantiate(home.fumacaDente.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
            			prefab.transform.position = this.gameObject.transform.position;
				}


		}
	}

    void OnTriggerStay(Collider other)
    {
	//caiu no carro...........
	  if( !this.gameObject.rigidbody.isKinematic || this.gameObject.rigidbody.isKinematic && home.bCereja  && bClicando){

		// Touching carCollider or dinoCollider counts as a delivery: smoke spawns, drag state and
		// bCereja are cleared, and the mechanic or archaeologist is notified.
		if( other.gameObject.name == "carCollider"){

				if( home.testeAnimacao.mecanico){

				   home.testeAnimacao.mecanico.pegouTuto(this.gameObject);

				}

		   		GameObject prefab = (GameObject)Instantiate(home.fumacaDente.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
            			prefab.transform.position = this.gameObject.transform.position;

		            GlobalTelvovo.itemDragMouse = string.Empty;
		            transform.gameObject.layer = 17;
		            home.bCereja = false;

				   home.testeAnimacao.mecanico.colidiuCarro(this.gameObject);

				   home.playAudio("BtnNext");
		}else
		if( other.gameObject.name == "dinoCollider"){

				   if( home.testeAnimacao.arqueologo){
					home.testeAnimacao.arqueologo.pegouTuto(this.gameObject);
				   }
		   		GameObject prefab = (GameObject)Instantiate(home.fumacaDente.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
            			prefab.transform.position = this.gameObject.transform.position;

		            GlobalTelvovo.itemDragMouse = string.Empty;
		            transform.gameObject.layer = 17;
		            home.bCereja = false;

				   home.testeAnimacao.arqueologo.colidiuCarro(this.gameObject);

				   home.playAudio("BtnNext");
		}
	}
    }
}
