/*
 * Tracks which AR tags are visible through the id flags; show3D sets a flag from a name such as
 * "aparelho2" and showMarcacao clears it. Update runs only on the camera platform. When a tag is
 * visible and Global.aparelhoToShow differs from showOld, it moves the book camera container and
 * switches guiFixa to an RA mode. When no tag is visible and showOld is not empty, it clears
 * showOld and returns to the 3D content mode. showOld is the change detector for both cases.
 */
using UnityEngine;

public class RAShowTag : MonoBehaviour {
	public UIPanelManager guiManager;
	public Home home;
	public GameObject processador;
	public Animation animationPlaca;

	/// <summary>
	/// Element i stands for the tag named "aparelho" + (i+1).
	/// </summary>
	public bool[] id;

	private string showAtual = string.Empty;
	/// <summary>
	/// Last tag name handled; an empty string means no tag is visible.
	/// </summary>
	public string showOld = "lixo";
	private Transform transformSnap;
	
	public GameObject mMarcacaoPositionalTracking;
	public GameObject mIconeEncontrouTag;
	// Use this for initialization
	void Start () {
		mIconeEncontrouTag.gameObject.renderer.material.color = new Color(1,1,1,0);
	}
	
	void Update () {
		if(Global.platformCamera){
		string show = string.Empty;
		// The highest set flag wins: {true,false,true} gives "aparelho3". Only whether the result
		// is empty is checked below.
		for (int i = 0; i < id.Length; i++) {
			if(id[i]){
				show = "aparelho"+(i+1);
			}
		}

			if(show != string.Empty){
				if(Global.aparelhoToShow != showOld){
					Debug.Log("Update RAShowTag "+Global.aparelhoToShow +" "+ showOld+" "+Time.timeSinceLevelLoad);
					showOld = Global.aparelhoToShow;
					

					if(Global.aparelhoToShow == "aparelho1"){
						home.testeAnimacao.cameraContainerLivro.transform.parent.transform.position = new Vector3(0,0,0);
					}else{
						home.testeAnimacao.cameraContainerLivro.transform.parent.transform.position = new Vector3(0,-0.0005f,0.032f);
					}

					if(Global.cameraType == "VR"){
						// A left VR camera covering half the screen goes to RVRA; otherwise the
						// mode is plain RA.
						if(home.guiFixa.vrCameraL.camera.rect.width == 0.5f){
							 home.guiFixa.goToRVRA();
						}else{
							home.guiFixa.goToRA();
						}
					}else{
							 home.guiFixa.goToRA();
					}

				}else{
				}
			}else{
				// Runs once per loss of all tags, because showOld is cleared here.
				if(showOld != string.Empty){
					showOld = string.Empty;
						if(guiManager != null){
							Debug.Log("DesMonta "+Global.aparelhoToShow+" showOld:"+showOld);
							home.testeAnimacao.txtRAPercent.Text ="normal";
							
							home.testeAnimacao.cameraContainerLivro.transform.parent.transform.position = new Vector3(0,0,0);
							if(Global.modoConteudo == "RVRA"){
								Global.bCancelaRA = true;
								if(home.testeAnimacao.bDentroMochila){
									home.guiFixa.fConteudo3DVR();	
								}else{
									home.guiFixa.fConteudo3DFPS();
								}	
							}else{
								Global.bCancelaRA = true;
								home.guiFixa.fConteudo3D();
								// Inside the backpack, orbit rotation is free down to -80; outside
								// it, x is limited and the minimum is 10.
								if(home.testeAnimacao.bDentroMochila){
									MouseOrbit.modeRotate = true;
									MouseOrbit.bXLimit = false;
									MouseOrbit.yMinLimit = -80;
								}else{
									MouseOrbit.modeRotate = false;
									MouseOrbit.bXLimit = true;
									MouseOrbit.yMinLimit = 10;
								}
							}


							
						}
				}
			}
		}
	}
	
	public void show3D(string strid ){
		Debug.Log("show3D idAtual:"+Global.aparelhoToShow+" mostra:"+strid);
		Global.aparelhoToShow = strid;
		// "aparelho2".Split('o') gives ["aparelh","2"], so id[1] is set. The second part must be a
		// number from 1 to id.Length.
		string[] vStrId = strid.Split('o');
		int id = int.Parse(vStrId[1]);
		this.id[id-1] = true;

		// Counted on every call, including repeats for the same tag.
		Global.countRAFounded ++;

		home.guiFixa.bAlgumaTagNaTela = true; 


		if(Global.cameraType == "VR"){
			home.resetaOrientacao();	
		}
		
	}
	
	public void showMarcacao(string strid ){
		// Cleared even if other tags are still flagged.
		home.guiFixa.bAlgumaTagNaTela = false; 

		string[] vStrId = strid.Split('o');
		int id = int.Parse(vStrId[1]);
		this.id[id-1] = false;
	}
	
	
	public void hideMarcacao(){
	}
	
	
}
