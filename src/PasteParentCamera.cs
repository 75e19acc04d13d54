/*
 * Once a second, starting immediately, copies the parent camera's orthographic size (or its field
 * of view when the parent is perspective) and its culling mask onto this object's camera.
 */
using UnityEngine;

public class PasteParentCamera : MonoBehaviour {
	
	void Start () 
	{
		float cTime = 1f;
		InvokeRepeating("Paste", 0f, cTime);
	}
	
	void Paste () 
	{
		if(transform.parent.camera.orthographic)
		{
			transform.camera.orthographicSize = transform.parent.camera.orthographicSize;
		}else{
			transform.camera.fieldOfView = transform.parent.camera.fieldOfView;
		}
		
		transform.camera.cullingMask = transform.parent.camera.cullingMask;
	}
}
