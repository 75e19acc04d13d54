/*
 * Keeps this camera aligned with a chosen VR camera's rotation, offset behind the target by an
 * eased distance. Only the distance takes input: a two-finger pinch or the mouse scroll wheel sets
 * velZ, and updateZoom turns that into a clamped goal distance each frame.
 */
using UnityEngine;

public class MouseOrbitVR : MonoBehaviour
{
	public UIPanelManager guiManager;
	public GameObject cameraVRiOS;
	public GameObject cameraVRAndroid;
	public GameObject cameraVR;

	public Transform target;

	public static bool modeRotate = false;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float zSpeed = 120.0f;
	public float fovSpeed = 120.0f;

	public float yMinLimit;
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
	
	public float destX = 0.0f;
	private float destY = 0.0f;
	public float destZ = 0.0f;
	public float destFOV = 40.0f;
	
	
	private Vector3 newTarget = Vector3.zero;

	
	private Quaternion rotation=Quaternion.identity;
	private Vector3 position=Vector3.zero;
	
	private float auxX = 0.0f;
	private float auxY = 0.0f;
	private float auxZ = 0.0f;
	public float auxFOV = 0;
	
	public bool autoRotate = false;
	public float velXautoRotate;
	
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
	public float deslocamento = 10f;
	
	

	// Use this for initialization
	void Start () {
		updateVars ();
		auxFOV = destFOV;
		// Start overwrites cameraVR with the Android object. Update reads this field's rotation
		// every frame, so the Android object must be set.
		cameraVR = cameraVRAndroid;
	}
	
	public void updateVars()
	{
		auxZ = destZ = distance;
	}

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
			// Only exactly two touches form a pinch. The finger with id 0 fills vec1 and any other
			// finger fills vec2.
			if(touchCount == 2)
			{
				zoomAcumulado = 10f;
				foreach (Touch touch in Input.touches)
				{
					if(touch.fingerId == 0)
					{
						vec1.x = touch.position.x;
						vec1.y = touch.position.y;
					}
					else
					{
						vec2.x = touch.position.x;
						vec2.y = touch.position.y;
					}
				}
				
				distFinalx = vec1.x - vec2.x;
				distFinaly = vec1.y - vec2.y;
				distFinal = (vec1-vec2).magnitude;
				
				
				// The change in finger spread since the last frame. When distInit is 0 (the first
				// pinch frame) it is ignored. For example, 200 to 220 gives velZ 2, which cuts
				// destZ by 2 * 120 * 0.02 = 4.8.
				float velTemp = distFinal-distInit;
				
				if(Mathf.Abs(velTemp)>1 && distInit!=0)
					this.velZ = velTemp/10;
				else
					this.velZ = 0f;
				
				// Stores this frame's spread as the base for the next frame's change.
				distInit = distFinal;

			}
			else
			{
				// One touch or three or more touches end any pinch and reset its base.
				distFinalx = 0f;
				distFinaly = 0f;
				distFinal = 0f;
				distInit = 0f;
				velZ = 0f;
			}
		}
		else if (Input.GetAxis("Mouse ScrollWheel") != 0) 
		{	
			// A scroll step is scaled by 30, so an axis value of 0.1 gives velZ 3.
			this.velZ = Input.GetAxis ("Mouse ScrollWheel") * 30f;
			zoomAcumulado += this.velZ;		
		} 
		else 
		{
			 
			this.velZ = 0f;
			zoomAcumulado = Mathf.Lerp (zoomAcumulado, 0f, easing);
		}
		
		updateZoom();
		
		
		// The distance eases at a fixed 0.1 per frame, not at the easing field's rate.
		auxZ = Mathf.Lerp(auxZ, destZ, 0.1f);
		
		// Rotation is copied straight from the VR camera, with no easing or limits.
		rotation = cameraVR.transform.rotation;
		position = rotation * new Vector3 (0.0f, 0.0f, -auxZ) + (target.position+targetOffset);

		transform.rotation = rotation;
		transform.position = position;

		alreadyInit = true;

	}


	public void updateZoom()
	{
		
		destZ -= (this.velZ * zSpeed * 0.02f);
		destZ = Mathf.Clamp(destZ, zMinLimit, zMaxLimit);
		
	}
	
	
}
