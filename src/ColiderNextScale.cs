/*
 * At Start, records each assigned target's local scale in oldScale, replacing any inspector
 * values, then flattens it to (0, 0.01, 0.01).
 */
using UnityEngine;

public class ColiderNextScale : MonoBehaviour {
	
	public GameObject[] target;
	public Vector3[] oldScale;
	public bool primeiro = false;
	// Use this for initialization
	void Start () {
		
		oldScale = new Vector3[target.Length];
		for(int i =0;i<target.Length;i++)
		{
			if(target[i])
			{
				oldScale[i] = target[i].gameObject.transform.localScale;
				target[i].gameObject.transform.localScale = new Vector3(0,0.01f,0.01f);	
			}
		}
	}
}
