// Stand-in for the Google Cardboard SDK (legacy Unity plug-in): own code written from the game's calls.
using UnityEngine;

/// <summary>Turns on stereo VR for the object it is on; the game only enables and disables it.</summary>
public class Cardboard : MonoBehaviour
{
}

/// <summary>
/// Turns its transform with the head: each Update its local rotation becomes the gyro attitude
/// (Input.gyro.attitude, fed by the host), while its Cardboard (if set) is enabled.
/// </summary>
public class CardboardHead : MonoBehaviour
{
	public Cardboard cardboard;

	void Update()
	{
		if (cardboard != null && !cardboard.enabled)
			return;
		transform.localRotation = Input.gyro.attitude;
	}
}
