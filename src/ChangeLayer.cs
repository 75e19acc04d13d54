/*
 * Sets the layer of this object and of the descendants gathered in Start to intLayerToChange, 0.1
 * seconds later.
 */
using UnityEngine;

public class ChangeLayer : MonoBehaviour {

	public int intLayerToChange;
	
	private	Transform[] go;

	void Start () {
		go = gameObject.GetComponentsInChildren<Transform>();
		Invoke("delayChangeLayer", 0.1f );
	}
	
	void delayChangeLayer(){
		foreach (Transform child in go) {
			child.gameObject.layer = intLayerToChange;
		}
	}
}
