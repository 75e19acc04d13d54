using UnityEngine;

/// <summary>
/// Page with no game logic.
/// </summary>
public class NormalScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	

	}
}
