using UnityEngine;

/// <summary>
/// Looping background music kept across scene loads, with one shared AudioSource.
/// </summary>
public class Musica : MonoBehaviour {
	
	public AudioClip SoundClip;
	
	public static AudioSource Trilha = null;
	
	public static bool tocando;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		// Only the first instance makes the shared source; a copy from a reloaded scene keeps it.
		if(!tocando){
			Trilha = gameObject.AddComponent<AudioSource>();
			Trilha.loop = true;
		}
	}
 
	void Start() {
		// A second copy after a scene reload destroys itself; the kept source restarts silent with
		// this copy's clip.
		if(tocando){
			Destroy(this.gameObject);
			Trilha.Stop();
		}
		tocando = true;
		Trilha.clip = SoundClip;
		// Starts silent; fadeTrilha(true) raises it to 0.1 over one second.
		Trilha.volume = 0.0f;
		Trilha.Play();
	}
	
	public static void fadeTrilha(bool onoff){
		if(onoff){
			Global.bMusic = true;
			iTween.AudioTo(Trilha.gameObject, iTween.Hash ("delay", 0.0f, "volume", 0.1, "time", 1.0, "transition", "linear"));
		} else {
			Global.bMusic = false;
			iTween.AudioTo(Trilha.gameObject, iTween.Hash ("delay", 0.0f, "volume", 0.0, "time", 1.0, "transition", "linear"));
		}
	}
	
	
	
	public static void changeTrilha(){
		
		// "mudaclip" runs on Trilha's object once the fade to 0 ends.
		iTween.AudioTo(Trilha.gameObject, iTween.Hash ("delay", 0.0f, "volume", 0.0, "time", 1.0, "transition", "linear", "oncomplete", "mudaclip"));

	}
	
	public void mudaclip(){
		Trilha.clip = SoundClip;
		Trilha.Play();
		
		// Fades back in only if music was on, so a muted player stays silent.
		if(Global.bMusic){
			iTween.AudioTo(Trilha.gameObject, iTween.Hash ("delay", 0.0f, "volume", 0.1, "time", 1.0, "transition", "linear"));
		}
	}
	
	public static void fadeOutTrilha()
	{
		iTween.AudioTo(Trilha.gameObject, iTween.Hash ("delay", 0.0f, "volume", 0.0, "time", 1.0, "transition", "linear"));
	}
}
