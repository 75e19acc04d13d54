/*
 * While a collider stays in this trigger, forwards it to guiFixaModos unless tileClick is -1 or it
 * is BtnOPTIONS.
 */
using UnityEngine;

public class ColisaoTriggerObjTelvovo : MonoBehaviour {
	
	public InputVirtualButton inputVirtualButton;

	public GuiFixaTelvovo guiFixaModos;
	
	void OnTriggerStay(Collider other){
		if(inputVirtualButton.tileClick != -1 && other.gameObject.name != "BtnOPTIONS")
		{
			guiFixaModos.colidiu3DRA(other.gameObject);
		}
	}
	
}
