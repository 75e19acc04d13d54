/*
 * Places this camera on an orbit around a target and eases its angles and distance toward goals.
 * Touch drags or held mouse buttons set per-frame velocities and add them to static totals, which
 * decay when input stops. In rotate mode, holding Fire1 adds those velocities to clamped yaw and
 * pitch goals. Otherwise the goals come from the device accelerometer. Either way, auxX, auxY and
 * auxZ trail their goals, and the camera is set auxZ units back from the target along the eased
 * rotation.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour
{
	public UIPanelManager guiManager;
	public Transform mainCameraContainer;

	public Transform target;

	/// <summary>
	/// Static, so every instance shares it. True uses the drag-driven goals; false uses
	/// accelerometer tilt.
	/// </summary>
	public static bool modeRotate = false;
	public static bool enableZ=false;
	public static bool bXLimit = true;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float zSpeed = 120.0f;
	public float fovSpeed = 120.0f;

	public static float yMinLimit = 10.0f;
	public float yMaxLimit = 80.0f;

	public float xMinLimit = -80.0f;
	public float xMaxLimit = 80.0f;

	public float limitX;
	public float limitYU;
	public float limitYD;

	public float zMinLimit = -20.0f;
	public float zMaxLimit = 80.0f;
	
	float auxXDist = 0.0f;
	float auxYDist = 0.0f;
	
	public float fovMinLimit = 35.0f;
	public float fovMaxLimit = 80.0f;

	public float easing = 0.2f;
	public float easingTilt = 0.05f;

	public Vector3 targetOffset;
	
	/// <summary>
	/// Goal yaw, pitch and distance. The aux fields below are the eased values that actually reach
	/// the transform.
	/// </summary>
	public float destX = 0.0f;
	public float destY = 0.0f;
	public float destZ = 0.0f;
	public float destFOV = 40.0f;
	
	public static float destXInicio = 0.0f;
	public static float destYInicio = 0.0f;

	private Vector3 newTarget = Vector3.zero;
	private bool rotating=true;
	
	private Quaternion rotation=Quaternion.identity;
	private Vector3 position=Vector3.zero;
	
	public float auxX = 0.0f;
	public float auxY = 0.0f;
	private float auxZ = 0.0f;
	public float auxFOV = 0;
	

	public bool autoRotate = false;
	public float velXautoRotate;

	public bool mouseLocked=false;

	/// <summary>
	/// Running sums of the drag deltas, static and shared. They are cleared on an item drag or an
	/// idle touch and decay toward zero while there is no input.
	/// </summary>
	public static float velXAcumulado = 0f;
	public static float velYAcumulado = 0f;
	public static float zoomAcumulado = 0f;
	public float velX = 0f;
	public float velY = 0f;
	public float velZ = 0f;

	private float distFinalx;
	private float distFinaly;
	private float distFinal;
	private float distInit;
	
	public static bool alreadyInit = false;

	public float iniY;
	Vector2 vec1 = new Vector2 (0, 0);
	Vector2 vec2 = new Vector2 (0, 0);
	
	public float velXTilt = 0f;
	public float velYTilt = 0f;
	/// <summary>
	/// Scales the tilt offset. An acceleration x of 1 gives a yaw goal of 180 + 0.5 * 10 = 185
	/// degrees.
	/// </summary>
	public float deslocamento = 10f;
	
	

	// Use this for initialization
	void Start () {
		// Starting with the eased values equal to the goals taken from the current transform keeps
		// the camera from swinging in from zero on the first frame.
		updateVars ();
		auxFOV = destFOV;
		auxZ = destZ;
		
		// Tilt mode begins aimed at yaw 180 and pitch 15.
		velYTilt = 15f;
		velXTilt = 180f;
	}
	
	void updateVars()
	{
		Vector3 angles = this.transform.eulerAngles;

		// Euler y is yaw and x is pitch. The chain copies each one into the start, eased and goal
		// fields at once.
		destXInicio = auxX = destX = angles.y;
		destYInicio = auxY = destY = angles.x;

		auxZ = destZ = distance;
	}

	// Update is called once per frame
	void Update () {
		// While some item is being dragged (the name is non-empty), every drag and pinch value is
		// zeroed, so the same gesture does not also turn the camera.
		if(GlobalTelvovo.itemDragMouse != string.Empty)
		{
			this.velY = 0f;
			velXAcumulado = 0f;
			velX = 0f;
			velYAcumulado = 0f;
			distFinalx = 0f;
			distFinaly = 0f;
			distFinal = 0f;
			distInit = 0f;
			velZ = 0f;
		}
		else
		{
			rotating = true;
			int touchCount = 0;
			
			// Only touches that have not ended or been cancelled count as active.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) 
				{
					touchCount++;
				}
			}
			
			
			
			if(touchCount >= 1)
			{
				rotating=false;
				
				if(touchCount==1)
					mouseLocked = false;
				
				if(touchCount==1)
				{
					foreach (Touch touch in Input.touches)
					{
						if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) 
						{
							// Deltas of 1 pixel or less are ignored. A 20-pixel move gives 4 on
							// Android (divided by 5) and 2 elsewhere (divided by 10).
							if(Mathf.Abs (touch.deltaPosition.x)>1)
							{
								if(Global.platform=="android")
									this.velX = touch.deltaPosition.x/5;
								else
									this.velX = touch.deltaPosition.x/10;
								velXAcumulado+=this.velX;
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
								velYAcumulado+=this.velY;
							}
							else
							{
								this.velY = 0f;
							}
						}
						else
						{
							// A touch in any phase other than Moved or Stationary, such as Began,
							// clears both the velocities and the totals.
							this.velY = 0f;
							velXAcumulado = 0f;
							this.velX = 0f;
							velYAcumulado = 0f;
						}
					}
				}
				
				// Pinch state is reset on every frame that has an active touch.
				distFinalx = 0f;
				distFinaly = 0f;
				distFinal = 0f;
				distInit = 0f;
				velZ = 0f;
				
			}
			else if (Input.GetAxis ("Fire1") != 0 || Input.GetAxis ("Fire2") != 0) 
			{
				
				rotating=false;
				
				// Raw mouse-axis deltas are used as velocities with no deadzone.
				this.velX = Input.GetAxis ("Mouse X");
				this.velY = Input.GetAxis ("Mouse Y");
				velXAcumulado += Input.GetAxis ("Mouse X");
				velYAcumulado += Input.GetAxis ("Mouse Y");
				
			} 
			else 
			{
				// Lerp by easing 0.2 removes 20% of the total each frame, so 10 becomes 8, then
				// 6.4.
				velXAcumulado = Mathf.Lerp (velXAcumulado, 0f, easing);
				velYAcumulado = Mathf.Lerp (velYAcumulado, 0f, easing);
				this.velX = 0f;
				this.velY = 0f;
			}
		}
		
		
		// Zoom runs every frame, including while an item is dragged, because the zeroed velZ
		// leaves destZ unchanged.
		updateZoom();

		

		// Tilt mode maps acceleration x to yaw around 180 and acceleration y to pitch around iniY.
		// Each value is smoothed twice at 0.1: first the tilt goal, then the eased angle.
		if(!modeRotate)
		{
			Vector3 moveTemp = Vector3.zero;
			moveTemp.x = Input.acceleration.x;
			moveTemp.z = Input.acceleration.y;
			
			float newVelXTilt = 180f+(moveTemp.x/2f)*deslocamento;
			float newVelYTilt = iniY+(moveTemp.z/2f)*deslocamento;
			velXTilt = Mathf.Lerp(velXTilt, newVelXTilt, 0.1f);
			velYTilt = Mathf.Lerp(velYTilt,newVelYTilt, 0.1f);
			auxX = Mathf.Lerp (auxX, velXTilt, 0.1f);
			auxY = Mathf.Lerp (auxY, velYTilt, 0.1f);
			
			if(enableZ)
				auxZ = Mathf.Lerp(auxZ, destZ, 0.1f);
			else
				auxZ = Mathf.Lerp(auxZ, distance, 0.1f);
		}
		else
		{
			// The goals change only while the Fire1 axis is nonzero. Without it, the eased angles
			// keep settling toward the current goals.
			if(Input.GetAxis ("Fire1") != 0)
				updateCamera();
			
			auxX = Mathf.Lerp (auxX, destX, easing);
	    	auxY = Mathf.Lerp (auxY, destY, easing);
		
			if(enableZ)
				auxZ = Mathf.Lerp(auxZ, destZ, easing);
			else
				auxZ = Mathf.Lerp(auxZ, distance, easing);
		}


		// Rotating (0, 0, -auxZ) and adding target plus offset puts the camera auxZ units behind
		// the pivot. With identity rotation and auxZ 10, it sits 10 units along -z from the pivot.
		rotation = Quaternion.Euler ( auxY, auxX, 0);
		position = rotation * new Vector3 (0.0f, 0.0f, -auxZ) + (target.position+targetOffset);

		transform.rotation = rotation;
		transform.position = position;

		// Static flag raised after the first full frame.
		alreadyInit = true;
	}

	public void updateCamera()
	{
		// With the 0.02 factor, velX 1 and xSpeed 250 turn the yaw goal by 5 degrees. Pitch is
		// subtracted, so an upward drag lowers it.
		destX += (this.velX * xSpeed * 0.02f);
		destY -= (this.velY * ySpeed * 0.02f);
		
		// Yaw is limited only while bXLimit is set. Pitch is always clamped to
		// yMinLimit..yMaxLimit.
		if(bXLimit)
			destX = ClampAngle(destX, xMinLimit, xMaxLimit);
		
		destY = ClampAngle(destY, yMinLimit, yMaxLimit);
	}

	public void updateZoom()
	{
		
		// A positive velZ shortens the goal distance. For example, velZ 1 with zSpeed 120 removes
		// 2.4, and the result is then clamped to zMinLimit..zMaxLimit.
		destZ -= (this.velZ * zSpeed * 0.02f);
		destZ = Mathf.Clamp(destZ, zMinLimit, zMaxLimit);
		
	}

	/// <summary>
	/// Wraps by 360 at most once before clamping. For example, 370 becomes 10, but 800 only becomes
	/// 440 and then clamps to max.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) 
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
