/*
 * Makes the button on this object inert. Its input delegate rewrites every pointer event to
 * NO_CHANGE, and the first Update that finds a BoxCollider disables that collider.
 */
using UnityEngine;

public class DisableButton : MonoBehaviour {

	UIStateToggleBtn toggleBtn;
	UIButton btn;
	
	/// <summary>
	/// Set once the collider is disabled, so later frames leave it alone.
	/// </summary>
	bool delBoxCollider = false;
	
	void Start () {
		toggleBtn = GetComponent<UIStateToggleBtn>();
		btn = GetComponent<UIButton>();
		DisableButtons();
	}
	
	void DisableButtons(){
		if(toggleBtn != null){
			toggleBtn.AddInputDelegate(NoChange);
		}
		
		if(btn != null){
			btn.AddInputDelegate(NoChange);
		}
	}
	
	void NoChange(ref POINTER_INFO prt){
		prt.evt = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
	}
	
	
	void Update(){
		
		if(GetComponent<BoxCollider>()!=null && (delBoxCollider == false)) {
			GetComponent<BoxCollider>().enabled = false;
			delBoxCollider = true;
		}
		
	}
	
	
}
