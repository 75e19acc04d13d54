/*
 * On an object named "Buy", Start shows grupoAntes and hides grupoDepois. On any other object it
 * registers a btnPublish handler, whose tap increments Global.countAvaliar and calls
 * testeAnimacao.avaliarFinal.
 */
using UnityEngine;

public class BuyScript : MonoBehaviour {
	public GameObject internetCarregando, internetError, internetOk;
	
	public SpriteText txtCountAntes, txtCountDepos;
	
	public GameObject grupoAntes,grupoDepois;
	
	public UIButton btnPublish;
	public TesteAnimacao testeAnimacao;
	// Use this for initialization
	void Start () {
		if(gameObject.name == "Buy")
		{
			grupoAntes.gameObject.SetActiveRecursively(true);
			grupoDepois.gameObject.SetActiveRecursively(false);
		}else
		{
			btnPublish.AddInputDelegate(onBtnPublish);
		}
	}
	
	void onBtnPublish(ref POINTER_INFO prt)
	{
		// Other pointer events are ignored.
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Global.countAvaliar ++;
		
			Debug.Log("avaliar " + Time.timeSinceLevelLoad);
		
			
			testeAnimacao.avaliarFinal();
		}
	}
}
