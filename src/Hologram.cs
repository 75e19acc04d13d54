/*
 * Drives three shader inputs on the shared material every physics step: a scan line looping from 0
 * to 1 every four seconds, a spawn value, and random noise.
 */
using UnityEngine;

public class Hologram : MonoBehaviour {

	public Material _holoMaterial;

	private float _holoTrace;
	private float _holoSpawn;
	
	void FixedUpdate ()
	{
		_holoTrace += Time.fixedDeltaTime * 0.25f;
		if(_holoTrace > 1)
			_holoTrace --;	
		
		_holoSpawn += Time.fixedDeltaTime * 0.5f;
		if(_holoSpawn < 1)
			_holoSpawn += Time.fixedDeltaTime * 0.5f;	
		
        _holoMaterial.SetFloat("_HoloSpawnValue", 1-_holoSpawn);
		
		
		_holoMaterial.SetFloat("_ScanLineTracePosition", _holoTrace);
		
		_holoMaterial.SetFloat("_NoisePosition", Random.Range(0f, 1f));
		
	}
}
