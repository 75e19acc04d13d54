/*
 * Drives a pop-up info panel (setaTutorial) that opens beside a selected component in a 3D scene
 * and turns that component from wireframe to textured. initGame puts every component in its
 * starting look, and Update does nothing until OnEnter clears bfirstTime. Each frame, while
 * Global.close is set, the index in iNewclick picks the component, and the panel is placed on
 * screen next to it. The panel's scale x is the shared state: exactly 0 means closed, exactly 1
 * means open, and any other value means a tween is running. voltando closes the panel.
 */
using UnityEngine;
using System;

/// <summary>
/// Title and description strings for one component. Update reads only element 0 of each array.
/// </summary>
[System.Serializable]
public class ComponenteStr{
	public string[] titulo;
	public string[] descricao;
}



public class HUD : UIPage {

	public GuiFixa guiFixaModos;

	/// <summary>
	/// Subtracted from the component's world x before projecting, so the panel sits to the left of
	/// the component.
	/// </summary>
	public float offsetSeta;
	public GameObject setaTutorial;

	public SpriteText vTitulo;
	public SpriteText vDesc;
	public PackedSprite spriteIcone;

	public Material componenteTelinhaMaterial;
	public GameObject componenteTelinha;

	public Material componenteTelinhaTvMaterial;
	public GameObject componenteTelinhaTv;

	public GameObject[] componente;
	public GameObject[] baseComponente;
	/// <summary>
	/// Indexed in parallel with componente. Used for the "motox" and "motoxx" versions;
	/// vComponenteStrMotoG is used otherwise.
	/// </summary>
	public ComponenteStr[] vComponenteStr;
	public ComponenteStr[] vComponenteStrMotoG;

	public Material mTexture;
	public Material mTextureCelulares;
	public Material mWire;
	public GameObject processador;
	public RAShowTag raShowTag;

	private AudioController audioController;

	public SocialLanlenor socialLanlenor;

	/// <summary>
	/// Index of the component whose panel was last opened, or -1 for none. Update uses it so it
	/// does not reopen the same panel.
	/// </summary>
	private int iAtual = -1;
	/// <summary>
	/// Component index requested from outside this class; -1 means no selection.
	/// </summary>
	public int iNewclick = -1;

	public bool bfirstTime = true;
	public bool bWin;

	void Awake () {
	}

	void Start () {
		GameObject audioContainer  = GameObject.Find("AudioContainer");
		audioController = audioContainer.GetComponent<AudioController>();
		addEvents();

	}

	private void addEvents(){
	}

	public override void OnEnter()
	{
		Debug.Log("OnEnter HUD");
		Global.platformWeb = false;
		// A placeholder that matches no tag name, so RAShowTag treats the next detected tag as
		// new.
		raShowTag.showOld = "lixo";
		bfirstTime = false;
		initGame();
		LanguageButton[] vBtnLanguages = gameObject.GetComponentsInChildren<LanguageButton>();
		foreach (LanguageButton item in vBtnLanguages)
		{
			item.CheckLanguage();
		}
	}
	
	private void OnGetUserInfoGetUDIDFriendsGraphDelegateEvent(){
		// Removes itself from the event, so it runs once for each subscription.
		socialLanlenor.OnGetUserInfo -= OnGetUserInfoGetUDIDFriendsGraphDelegateEvent;
		Debug.Log("!!!!!!!!!!!!!!!!! FLUXO2 HOME callback SocialLanlenor");
	}
	

	public void initGame(){
		for (int i = 0; i < componente.Length; i++) {
			// Indices 3, 6 and 9 start textured with their base scaled to zero; every other index
			// starts wireframe with its base at full size.
			if(i != 3 && i != 6 && i != 9 ){
				componente[i].gameObject.renderer.material = mWire; 
				baseComponente[i].transform.localScale = new Vector3(1,1,1);
			}else{
				componente[i].gameObject.renderer.material = mTexture;
				baseComponente[i].transform.localScale = new Vector3(0,0,0);
			}	
			componenteTelinha.gameObject.renderer.material = mWire;
			if(GlobalPritatro.versaoMoto == "motog"){
				// The TV screen is reset only in the "motog" version.
				componenteTelinhaTv.gameObject.renderer.material = mWire;	
			}	
		}
		// Zero scale marks the panel as closed for Update's checks.
		setaTutorial.transform.localScale = new Vector3(0,0,0);;
	}
	
	void Update () {
		if(!bfirstTime){
			int indexSeta = -1;
			if(!Global.close){
				if(Global.platformCamera){
					// A shrunken processador on the camera platform clears iAtual, so the same
					// component can open again later.
					if(processador.gameObject.transform.localScale.x < 1){
						iAtual = -1;
					}else{
					}
				}
			}else{
				indexSeta = iNewclick;
				if(indexSeta != -1){
					// Projects a point offset left by offsetSeta and up by 0.05 to screen pixels
					// through the raycast camera. A ray from the GUI camera at that pixel then
					// gives the panel's x and y on the GUI plane, and z keeps the projected depth.
					Vector3 posProj = guiFixaModos.cameraToRaycast.camera.WorldToScreenPoint(new Vector3(componente[indexSeta].transform.position.x-offsetSeta, componente[indexSeta].transform.position.y+0.05f, componente[indexSeta].transform.position.z));
	               Ray ray  = guiFixaModos.guiCameraL.ScreenPointToRay(new Vector2(posProj.x, posProj.y));
					setaTutorial.gameObject.transform.position = new Vector3(ray.origin.x, ray.origin.y, posProj.z);
					
				}
			}
			
			// A hidden first component forces the panel closed and clears the selection.
			if(!componente[0].gameObject.renderer.enabled){
				indexSeta = -1;
				iAtual = -1;
			}

			if(indexSeta == -1){
				// A panel that is mid-tween is left alone; only a fully open one is closed.
				if(setaTutorial.transform.localScale.x == 1){
					voltando();
				}
			}else{
				for (int i = 0; i < componente.Length; i++) {
					if(i == indexSeta){
						// The same component with its panel already open (or opening) is skipped.
						if(i == iAtual){
							if(setaTutorial.transform.localScale.x != 0 ){
								continue;
							}
						}
						// A different component while a panel is open closes the panel first. The
						// new panel opens on a later frame, once the close tween reaches exactly
						// 0.
						if(setaTutorial.transform.localScale.x == 1){
							voltando();
						}else if(setaTutorial.transform.localScale.x == 0){
							
							// The base shrinks away only while it is still at full size, so this
							// happens once per component.
							if(baseComponente[i].transform.localScale.x == 1){
								iTween.Stop(baseComponente[i].gameObject);	
								iTween.ScaleTo(baseComponente[i].gameObject, iTween.Hash("time", 0.5f, "x", 0, "y", 0, "z", 0, "isLocal", true, "easetype", "easeInBack"));
							}
							

							iAtual = i;
							if(GlobalPritatro.versaoMoto == "motox" || GlobalPritatro.versaoMoto == "motoxx"){
								spriteIcone.PlayAnim("icone"+iAtual);
							}
							// Text is filled only for "pt"; any other language leaves title and
							// description empty.
							if(Global.language == "pt" ){
								
								if(GlobalPritatro.versaoMoto == "motox" || GlobalPritatro.versaoMoto == "motoxx"){
									vTitulo.Text = vComponenteStr[i].titulo[0];
									vDesc.Text = vComponenteStr[i].descricao[0];
								}else{
									vTitulo.Text = vComponenteStrMotoG[i].titulo[0];
									vDesc.Text = vComponenteStrMotoG[i].descricao[0];
								}
							}else{
								vTitulo.Text = string.Empty;
								vDesc.Text = string.Empty;
							}
							// Moves x off exactly 0 at once, so the following frames see a tween
							// in progress and do not start the panel again. y and z start from 0.
							setaTutorial.gameObject.transform.localScale = new Vector3(setaTutorial.gameObject.transform.localScale.x+0.001f,0,0);
							iTween.Stop(setaTutorial.gameObject);
							iTween.ScaleTo(setaTutorial.gameObject, iTween.Hash("time", 0.5f, "x", 1, "y", 1, "z", 1, "isLocal", true, "easetype", "easeOutBack"));
							audioController.playAudio("DialogoAbre");	
							// The material is picked by the renderer's object name; "celulares"
							// gets its own texture.
							if(componente[i].gameObject.renderer.name == "celulares"){
								componente[i].gameObject.renderer.material = mTextureCelulares; 	
							}else{
								componente[i].gameObject.renderer.material = mTexture; 	
							}
							if(componente[i].gameObject.renderer.name == "cinema" || componente[i].gameObject.renderer.name == "cinema001"){
								componenteTelinha.gameObject.renderer.material = componenteTelinhaMaterial; 	
							}else if(componente[i].gameObject.renderer.name == "TV"){
								componenteTelinhaTv.gameObject.renderer.material = componenteTelinhaTvMaterial; 	
							}
						}

						
					}
				}
			}
		}

	}

	/// <summary>
	/// Checks each component for the wireframe material. Both names are tested because reading
	/// renderer.material gives an instance whose name ends in " (Instance)".
	/// </summary>
	public void checkWin(){
		if(!Global.close){
			bool gotWin = true;
			for (int i = 0; i < componente.Length; i++) {
				if(gotWin){
					if(componente[i].gameObject.renderer.material.name == "assetsWire" || componente[i].gameObject.renderer.material.name == "assetsWire (Instance)"){
						gotWin = false;
					}
				}
			}
		}
	}


	private void voltando(){
		// Moves x off exactly 1, so Update does not call this again and replay the close sound
		// while the tween runs.
		setaTutorial.gameObject.transform.localScale = new Vector3(setaTutorial.gameObject.transform.localScale.x-0.001f,1,1);
		audioController.playAudio("DialogoFecha");
		iTween.Stop(setaTutorial.gameObject);
		iTween.ScaleTo(setaTutorial.gameObject, iTween.Hash("time", 0.5f, "x", 0, "y", 0, "z", 0, "isLocal", true, "easetype", "easeInBack"));
	}
}
