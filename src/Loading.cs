/*
 * Waits 0.2 seconds after Start, then loads the scene named in Global.destScene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	// Use this for initialization
	void Start () {


		if(Global.platform == "android"){
		}
		else if(Global.platform == "ios"){
		}
		Invoke("LoadScene", 0.2f);
	}
	
	void LoadScene(){

		if(Global.platform == "android"){
		}
		else if(Global.platform == "ios"){
		}
		Application.LoadLevel(Global.destScene);
	}
}
