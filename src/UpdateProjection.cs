/*
 * Every frame, finds the Vuforia behaviour and builds its GL projection matrix for the current
 * surface orientation. It rescales the horizontal and vertical terms by comparing the Vuforia
 * viewport with the screen, then assigns the result to both the left and right AR cameras.
 */
using UnityEngine;

public class UpdateProjection : MonoBehaviour {
	public GameObject mLeftCamera;
	public GameObject mRightCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The search runs every frame; when the scene has no Vuforia behaviour, nothing is
		// updated.
		Vuforia.VuforiaBehaviour vuforiaBehaviour =
			(Vuforia.VuforiaBehaviour) FindObjectOfType (typeof(Vuforia.VuforiaBehaviour));
		if (vuforiaBehaviour) 
		{
			ScreenOrientation currentOrientation = vuforiaBehaviour.GetSurfaceOrientation();
			Rect viewportRectValue = vuforiaBehaviour.GetViewportRectangle ();
			
			Camera camera = vuforiaBehaviour.camera;
			Matrix4x4 projectionMatrix = 
				Vuforia.VuforiaUnity.GetProjectionGL (camera.nearClipPlane, camera.farClipPlane, currentOrientation);
			
			Matrix4x4 myProjectionMatrix = projectionMatrix;

			if(viewportRectValue.width*0.6f != Screen.width*0.5f)
			{
				// The factor is 0.6 of the viewport width over half the screen width. For example,
				// a viewport of 1200 on a screen of 1200 gives 720/600 = 1.2.
				float mulw = (viewportRectValue.width*0.6f)/(Screen.width*0.5f);
				myProjectionMatrix [0, 0] *= mulw;
			}
			
			if(viewportRectValue.height*0.6f != Screen.height)
			{

				// A viewport height of 1000 on a screen of 1200 gives 600/1200 = 0.5 for the
				// vertical term.
				float mulh = (viewportRectValue.height*0.6f)/Screen.height;
				myProjectionMatrix [1, 1] *= mulh;
			}
			
			// Cameras not assigned in the inspector are looked up by name, and one that still
			// isn't found is skipped.
			if(mLeftCamera == null)
				mLeftCamera = GameObject.Find("LeftARCamera");

			if(mRightCamera == null)
				mRightCamera = GameObject.Find("RighARCamera");
			
			if(mLeftCamera != null)
				mLeftCamera.camera.projectionMatrix = myProjectionMatrix;
			
			if(mRightCamera != null)
				mRightCamera.camera.projectionMatrix = myProjectionMatrix;
			
		}
	}
}
