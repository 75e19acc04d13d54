using UnityEngine;

/// <summary>
/// Adds velocidade degrees per second to one local Euler angle; only the first true axis flag
/// counts. The X turn is made as a rotation about the local X axis, since an X angle read back
/// past 90 degrees comes out re-normalised and would stop the spin there.
/// </summary>
public class AutoRotateEixo : MonoBehaviour {
	
	public bool eixoX = false;
	public bool eixoY = true;
	public bool eixoZ = false;
	public float velocidade = 1.0f;
	void Update () {
		if(eixoX)
			transform.Rotate(velocidade * Time.deltaTime, 0, 0);
		else if(eixoY)
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + velocidade * Time.deltaTime, transform.localEulerAngles.z);
		else if(eixoZ)
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + velocidade * Time.deltaTime);
	}
}
