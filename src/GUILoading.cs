/*
 * Shows and hides a loading overlay and starts scene loads. In "audiosplash", Awake picks
 * Global.language and removeLoading loads Global.destScene after 3 seconds. In "intro" or the
 * Global.homeCenaProjeto scene, removeLoading only hides the overlay. ShowChange shows it, then
 * loads Global.destScene 0.2 seconds later.
 */
using UnityEngine;

public class GUILoading : MonoBehaviour {
	
	public UIButton graphic;
	public UIButton loadingBackground;
	public GameObject groupText;
	
	public GameObject cameraGui;
	
	public delegate void Hide();
	public event Hide OnHide;
	
	void Awake()
	{
		if (Application.loadedLevelName == "audiosplash")
		{
			string language = Application.systemLanguage.ToString();
			
			// "Portuguese" gives "pt" and "Spanish" gives "esp", and any other system language
			// falls back to "eng".
			if (language == "Portuguese")
			{
				Global.language = "pt";
			}else if(language == "Spanish"){
				Global.language = "esp";
			}
			else
			{
				Global.language = "eng";
			}
			
			Debug.Log("IDIOMA DETECTADO " + language + ">" + Global.language);
		}
	}
		
	void Start () {
		
	}
	
	public void removeLoading()
	{
		if(Application.loadedLevelName == "audiosplash")
		{
			Invoke("GotoLoading",3);
		}
		else if(Application.loadedLevelName == "intro")
		{
			HideLoading();
		}
		else if(Application.loadedLevelName == Global.homeCenaProjeto)
		{
			HideLoading();
		}
	}
	
	public void HideLoading()
	{
		graphic.enabled = false;
		graphic.renderer.enabled = false;
		// Besides disabling both buttons and their renderers, the object is moved to local y
		// -5000, and Show puts it back at y 0.
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,-5000,gameObject.transform.localPosition.z);
		
		loadingBackground.enabled = false;
		loadingBackground.renderer.enabled = false;
		
		
		groupText.SetActiveRecursively(false);
	}
	
	void NoChange(ref POINTER_INFO prt){
		prt.evt = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
	}
	
	public void ShowChange(){
		Show();
		Invoke("GotoLoading", .2f);
	}
	
	public void Show()
	{
		graphic.enabled = true;
		graphic.renderer.enabled = true;
		
		loadingBackground.enabled = true;
		loadingBackground.renderer.enabled = true;
		
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,0,gameObject.transform.localPosition.z);
		
		groupText.SetActiveRecursively(true);
		
		// On the home scene, Stop first cancels any running tween on the text group, then it eases
		// to local y 0 over 1.2 seconds.
		if (Application.loadedLevelName == Global.homeCenaProjeto)
		{
			iTween.Stop(groupText.gameObject);
			iTween.MoveTo(groupText.gameObject, iTween.Hash("delay", 0.0f, "time", 1.2f, "y", 0.0f, "isLocal", true, "easetype", "easeInBack"));
		}
	}
	
	void GotoLoading(){
		Application.LoadLevel(Global.destScene); 
	}
	
}
