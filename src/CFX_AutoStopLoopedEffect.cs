/*
 * Stops a looping particle effect effectDuration seconds after each enable, and at that moment
 * disables any CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour 
{
	
    public float effectDuration = 2.5f; //set your looping effect duration here
	float counter;

	void OnEnable()
	{
        counter = effectDuration;
	}

    void Update() 
	{
        // Once counter reaches zero or below it stays there, so the stop runs only once per
        // enable.
        if(counter > 0)
		{
		    counter -= Time.deltaTime;
		    if(counter <= 0)
    			{
				GetComponent<ParticleSystem>().Stop(true);
       		     	var script = gameObject.GetComponent<CFX_Demo_Translate>();
				if(script != null)
				{
					script.enabled = false;
				}
    			}
		}
    }
}
