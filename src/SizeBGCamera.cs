/*
 * After a 0.05 s wait, copies the reference object's x and y scale onto this object and sets its z
 * scale to zero.
 */
using UnityEngine;
using System.Collections;

public class SizeBGCamera : MonoBehaviour {
	
	public GameObject bgRef;
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine("MudaBG");
	}
	
	public IEnumerator MudaBG()
	{
		yield return new WaitForSeconds(0.05f);
		
		this.transform.localScale = new Vector3(bgRef.gameObject.transform.localScale.x,bgRef.gameObject.transform.localScale.y,0f);
		
	}
}
