using UnityEngine;

public class FPS : MonoBehaviour {
	
	public GUIStyle style; 					// Set this to Any custom font
	public bool showFPS = true;
	public int offsetX;
	public int offsetY;
	private int frames 							= 0;  // Holds the accumulated frames between the fps sample rate.
	private float accum 						= 0;  // Holds the accumulated Time between frames
	/// <summary>
	/// Starts at zero, so the first Update publishes a one-frame reading at once.
	/// </summary>
	private float timeleft 						= 0;  //Time remaining for the next batch of frames to accumulate
    private int fpsUpdateInterval 			= 1;  /* How fast to refresh the FPS calc, (in sec), 1 would be every second or .5 would be every half second */
	private string fpsText = string.Empty;
	
	void OnGUI()
	{
		/* Simple rect to hold The FPS Test output in Centered, Top Left, with a Font and Alignment of what you see on Your Screen */
		if (showFPS)
		{
	      	GUI.Label(new Rect(offsetX, offsetY, 480, 20), fpsText + " FPS " + debugText, style);
		}
	}
	
	private static string debugText = string.Empty;
	
	// Update is called once per frame
	void Update () {
		
      	timeleft -= Time.deltaTime;
      	// Sums each frame's rate scaled by timeScale; e.g. 0.02 s frames at scale 1 add 50 each,
      	// averaging 50 FPS.
      	accum += Time.timeScale/Time.deltaTime;
      	++frames;
      
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
           // display two fractional digits (f2 format)
           fpsText = (accum/frames).ToString("f2");
         
           // Begins the next sampling window; frames and rate sum reset together so the average
           // covers only this window.
           timeleft = fpsUpdateInterval;
           accum = 0.0f;
           frames = 0;
        }
	}
}
