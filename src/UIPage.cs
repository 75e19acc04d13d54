/*
 * Base for pages, where OnEnter and OnExit do nothing unless a subclass overrides them.
 */
using UnityEngine;

public class UIPage : MonoBehaviour {

	public virtual void OnEnter(){}
	public virtual void OnExit(){}
}
