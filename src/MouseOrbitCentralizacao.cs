using UnityEngine;

/// <summary>
/// Spins this transform by drag speed, adding to its own angles each frame. There are no limits and
/// no stored target.
/// </summary>
public class MouseOrbitCentralizacao : MonoBehaviour
{

	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;


	public float easing = 0.2f;
	
	public float destX = 0.0f;
	private float destY = 0.0f;
	
	public float auxX = 0.0f;
	public float auxY = 0.0f;
	
	public float velX = 0f;
	public float velY = 0f;

	private Quaternion rotationTemp = Quaternion.identity;
	
	
	
	// Update is called once per frame
	void Update () {
		
		int touchCount = 0;
		
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) 
			{
				touchCount++;
			}
		}
		
		
		if(touchCount >= 1)
		{

			// Two or more touches zero the speed, so rotation stops.
			if(touchCount==1)
			{
				foreach (Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) 
					{
						if(Mathf.Abs (touch.deltaPosition.x)>1)
						{
							if(Global.platform=="android")
								this.velX = touch.deltaPosition.x/5;
							else
								this.velX = touch.deltaPosition.x/10;
							
						}
						else
						{
							this.velX = 0f;
						}
						
						if(Mathf.Abs (touch.deltaPosition.y)>1)
						{
							if(Global.platform=="android")
								this.velY = touch.deltaPosition.y/5;
							else
								this.velY = touch.deltaPosition.y/10;

						}
						else
						{
							this.velY = 0f;
						}
					}
					else
					{
						this.velY = 0f;
						this.velX = 0f;
					}
				}
			}
			else
			{
				this.velY = 0f;
				this.velX = 0f;
			}
		}
		else if (Input.GetAxis ("Fire1") != 0) 
		{
			
			this.velX = Input.GetAxis ("Mouse X");
			this.velY = Input.GetAxis ("Mouse Y");

		} 
		else
		{
			
			this.velY = 0f;
			this.velX = 0f;
		}
		
		
		// Destinations are per-frame speeds, not angles. Easing toward them lets the spin fade out
		// after release.
		destX = this.velX * xSpeed;
		destY = this.velY * ySpeed;
		
		auxX = Mathf.Lerp (auxX, destX, easing);
	    auxY = Mathf.Lerp (auxY, destY, easing);
		
		rotationTemp = Quaternion.Euler ( auxY, auxX, 0);

		// Each frame turns by half the eased angles in radians (the step a slow drag always had),
		// yaw about the parent's up and pitch about the own X axis, so a fast drag keeps its
		// direction and the pitch can pass 90 degrees.
		transform.localRotation = Quaternion.Euler(0, auxX * Mathf.Deg2Rad * 0.5f, 0) * transform.localRotation * Quaternion.Euler(auxY * Mathf.Deg2Rad * 0.5f, 0, 0);
		
	}
	
	
}
