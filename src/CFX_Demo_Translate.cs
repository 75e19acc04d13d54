/*
 * Gives the object a random local rotation at Start, then moves it along axis in its own space
 * each frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour 
{
	public bool gravity;
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	Vector3 dir;
	
	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Scaling by rotation keeps only the chosen angle components, so the default forward
		// vector randomizes only the z roll.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
