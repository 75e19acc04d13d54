using UnityEngine;

/// <summary>
/// Empty Start; it only marks objects it is attached to.
/// </summary>
public class ColliderScaleDown : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
}
