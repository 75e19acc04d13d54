/*
 * Moves the object every frame along a direction randomized at Start, optionally adding gravity as
 * a second translation.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour 
{
	public bool gravity;
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	
	Vector3 dir;
	
	void Start()
	{
		// The random components are normalized, then masked by axis so that zero components drop
		// out, then offset by baseDir. The result is not renormalized.
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}
	
	
	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity)
		transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
