/*
 * Each frame rotates the parent, not this object, by velocidade times the frame time; up takes
 * precedence over forward, and forward over left.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {
	
	public bool up = false;
	public bool left = false;
	public bool forward = true;
	public float velocidade = 1.0f;
	void Update () {
		if(up)
			transform.parent.gameObject.transform.RotateAround(Vector3.up, velocidade * Time.deltaTime);
		else if(forward)
			transform.parent.gameObject.transform.RotateAround(Vector3.forward, velocidade * Time.deltaTime);
		else if(left)
			transform.parent.gameObject.transform.RotateAround(Vector3.left, velocidade * Time.deltaTime);
	}
}
