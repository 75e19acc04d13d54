/*
 * Holds only a target reference and has no behaviour.
 */
using UnityEngine;

public class ColiderScaleZero : MonoBehaviour {
	
	public GameObject target;
}
