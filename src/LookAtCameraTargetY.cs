/*
 * Each frame copies target's local X rotation onto this object, keeping its own Y and Z.
 */
using UnityEngine;
 
public class LookAtCameraTargetY : MonoBehaviour {
	
	GuiFixaTelvovo guiFixa;
	public Transform target;
	
	void Start() {
		GameObject objGUIFixa = GameObject.Find("GUIFixo");
		guiFixa = objGUIFixa.GetComponent<GuiFixaTelvovo>();
	}

	void Update() {
		if(guiFixa){
			// X reads 0–360, so a -10 tilt arrives as 350 and flattens to 0.
			if(target.localEulerAngles.x > 100){
				this.transform.localEulerAngles = new Vector3(0,this.transform.localEulerAngles.y,this.transform.localEulerAngles.z);
			}else{
				this.transform.localEulerAngles = new Vector3(target.localEulerAngles.x,this.transform.localEulerAngles.y,this.transform.localEulerAngles.z);
			}
		}
		
	}
}
