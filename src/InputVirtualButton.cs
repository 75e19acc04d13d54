/*
 * Tracks two sets of Vuforia virtual buttons and reports which one is pressed. Start gathers the
 * buttons under virtualButtons and virtualButtons2, slots each by its numeric name, registers this
 * handler and hides them. Press and release events write 1 or 0 into vTiles or vTiles2, chosen by
 * Global.aparelhoToShow, then recompute tileClick. Update fades each pressed button's material in
 * and each released one out, hiding it at zero alpha.
 */
using Vuforia;
 
 
using UnityEngine;
 
public class InputVirtualButton : MonoBehaviour, IVirtualButtonEventHandler
{
	public GameObject virtualButtons;
	public GameObject virtualButtons2;
	public GameObject objetoToCalculate;
	public GameObject objetoToRotate;
	public Material m0;
	public Material m1;
	public Material m2;
	public int contOrdemTiles;
	
	public float[] vTiles;
	public VirtualButtonBehaviour[] vbs;
	
	public float[] vTiles2;
	public VirtualButtonBehaviour[] vbs2;
	

	 public Camera camera;
	 public GameObject objeto3DTransp;
	 public Material mObjetoOpaco;
	  public Material mObjetoOpacoTomada;
	 public Material mObjetoTransp;
	 public Material mObjetoWire;
	 
	 /// <summary>
	 /// Highest-numbered pressed button of the set last checked, or -1 when none is pressed; both
	 /// sets write here.
	 /// </summary>
	 public int tileClick = -1;

	/// <summary>
	/// The last positive entry wins, so with buttons 1 and 3 pressed tileClick becomes 3; the count
	/// only separates none from some.
	/// </summary>
	private void checaDirecao(){
		int nSensores = 0;
		int nSensoresBottomTemp = -1;
		
		//checa da esquerda
		for (int i=0;i<vbs.Length;i++){
			if(vTiles[i] > 0){
				nSensores++;
				nSensoresBottomTemp = i;
			}
		}
		
		if(nSensores == 0){
			tileClick = -1;
		}else{
			tileClick = nSensoresBottomTemp;
		}
		
	}
	
	/// <summary>
	/// Same scan over the second set, writing the same tileClick.
	/// </summary>
	private void checaDirecao2(){
		int nSensores = 0;
		int nSensoresBottomTemp = -1;
		
		//checa da esquerda
		for (int i=0;i<vbs2.Length;i++){
			if(vTiles2[i] > 0){
				nSensores++;
				nSensoresBottomTemp = i;
			}
		}
		
		if(nSensores == 0){
			tileClick = -1;
		}else{
			tileClick = nSensoresBottomTemp;
		}
	}
	
	void Start()
	{
		VirtualButtonBehaviour[] vbs = virtualButtons.GetComponentsInChildren<VirtualButtonBehaviour>();
		this.vbs = new VirtualButtonBehaviour[vbs.Length];
		this.vTiles = new float[vbs.Length];
		for (int i = 0; i < vbs.Length; ++i)
		{
			// Names must parse as integers from 0 to count-1; the name, not child order, picks the
			// slot, and a bad name throws here.
			int n = int.Parse(vbs[i].VirtualButtonName);
			this.vbs[n] = vbs[i];
			this.vbs[n].RegisterEventHandler(this);
			this.vTiles[n] = 0;
			// Hidden until pressed; Update fades it in.
			vbs[i].renderer.enabled = false;
		}
		
		
				vbs = virtualButtons2.GetComponentsInChildren<VirtualButtonBehaviour>();
		this.vbs2 = new VirtualButtonBehaviour[vbs.Length];
		this.vTiles2 = new float[vbs.Length];
		for (int i = 0; i < vbs.Length; ++i)
		{
			int n = int.Parse(vbs[i].VirtualButtonName);
			this.vbs2[n] = vbs[i];
			this.vbs2[n].RegisterEventHandler(this);
			this.vTiles2[n] = 0;
			vbs[i].renderer.enabled = false;
		}
	}
	
	
	public void OnButtonPressed(VirtualButtonAbstractBehaviour vb)
	{
		// Presses count only with virtual touch on and camera type "RA"; releases below have no
		// such check and always clear the slot.
		if(Global.bVirtualTouch && Global.cameraType == "RA"){
			// Any other value routes to the second set.
			if(Global.aparelhoToShow == "aparelho1"){
				vTiles[int.Parse(vb.VirtualButtonName)] = 1;
				checaDirecao();
			}else{
				vTiles2[int.Parse(vb.VirtualButtonName)] = 1;
				checaDirecao2();
			}
			
		}
	}
	
	public void OnButtonReleased(VirtualButtonAbstractBehaviour vb)
	{
		if(Global.aparelhoToShow == "aparelho1"){
			vTiles[int.Parse(vb.VirtualButtonName)] = 0;
			checaDirecao();
		}else{
			vTiles2[int.Parse(vb.VirtualButtonName)] = 0;
			checaDirecao2();
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
	}
 
	void Update()
	{
		
		for (int i = 0; i < vbs.Length; ++i)
		{
			if(vTiles[i] > 0){
				if(vbs[i].gameObject.renderer.enabled == false){
					vbs[i].gameObject.renderer.enabled = true;
				}	
				if(vbs[i].gameObject.renderer.material.color.a < 1){
					// Alpha rises by twice deltaTime per frame, about half a second for a full
					// fade; RGB is reset to white.
					vbs[i].gameObject.renderer.material.color = new Color(1f,1f,1f, vbs[i].gameObject.renderer.material.color.a + Time.deltaTime*2);
				}
			}else{
				// Fades out, then disables the renderer once alpha is zero or below.
				if(vbs[i].gameObject.renderer.material.color.a > 0){
					vbs[i].gameObject.renderer.material.color = new Color(1f,1f,1f, vbs[i].gameObject.renderer.material.color.a - Time.deltaTime*2);
				}else{
					if(vbs[i].gameObject.renderer.enabled == true){
						vbs[i].gameObject.renderer.enabled = false;
					}	
				}
				// Rescanning here keeps tileClick current for the first set only while it is the
				// one shown.
				if(Global.aparelhoToShow == "aparelho1") checaDirecao();
			}
		}
		
		for (int i = 0; i < vbs2.Length; ++i)
		{
			if(vTiles2[i] > 0){
				if(vbs2[i].gameObject.renderer.enabled == false){
					vbs2[i].gameObject.renderer.enabled = true;
				}	
				if(vbs2[i].gameObject.renderer.material.color.a < 1){
					vbs2[i].gameObject.renderer.material.color = new Color(1f,1f,1f, vbs2[i].gameObject.renderer.material.color.a + Time.deltaTime*2);
				}
			}else{
				if(vbs2[i].gameObject.renderer.material.color.a > 0){
					vbs2[i].gameObject.renderer.material.color = new Color(1f,1f,1f, vbs2[i].gameObject.renderer.material.color.a - Time.deltaTime*2);
				}else{
					if(vbs2[i].gameObject.renderer.enabled == true){
						vbs2[i].gameObject.renderer.enabled = false;
					}
				}
				// Counterpart for the second set when it is shown.
				if(Global.aparelhoToShow != "aparelho1") checaDirecao2();
			}
		}
	}
}
