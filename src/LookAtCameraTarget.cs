using UnityEngine;
 
public class LookAtCameraTarget : MonoBehaviour
{
	GuiFixaTelvovo guiFixa;
	// Use this for initialization
	void Start ()
	{
		// Needs a scene object named GUIFixo; without one, GetComponent below throws.
		GameObject objGUIFixa = GameObject.Find("GUIFixo");
		guiFixa = objGUIFixa.GetComponent<GuiFixaTelvovo>();
	}

	// Update is called once per frame
	void Update ()
	{
		if(guiFixa){
			this.transform.LookAt(guiFixa.cameraToRaycast.gameObject.transform);
		}
	}
}
