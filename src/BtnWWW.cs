/*
 * Opens a web page when tapped, choosing the address by this object's name: "btnConheca" and
 * "btnOutrosPlanos" each have their own page, and any other name opens a third, default page.
 */
using UnityEngine;

public class BtnWWW : MonoBehaviour {
	
	UIButton button;

	
	void Start()
	{
		button = gameObject.GetComponent<UIButton>();
		button.AddInputDelegate(OnInput);
	}

	void OnInput(ref POINTER_INFO prt)
	{
		if(prt.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			if (gameObject.name == "btnConheca") {
				Application.OpenURL("http://www.telecom.example/4g/regiao/ddd11/SP-11/tv-1/");
			} else if (gameObject.name == "btnOutrosPlanos") {
				Application.OpenURL("http://www.telecom.example/celular/planos-pos/");
			}else {
				Application.OpenURL("http://www.telecom.example/cobertura/regiao/ddd11/SP-11/tv-1/");
			}
		}
	}
}
