/*
 * Removes or hides a particle effect once it has fully finished, polling every half second from
 * the moment the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	
	/// <summary>
	/// When true, the object is deactivated instead of destroyed, so it can be re-enabled, and
	/// OnEnable then starts the check again.
	/// </summary>
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () 
	{
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		while(ps!=null)
		{
			yield return new WaitForSeconds(0.5f);
			// IsAlive(true) includes child systems, so every nested emitter must finish first.
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
