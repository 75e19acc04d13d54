/*
 * Calls OnEnter on a page each time its "Bring In Forward" or "Bring In Back" transition ends.
 * Awake collects the child UIPanels so that Start can register the handlers.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	
	public UIPanelManager panelManager;
	
	// Use this for initialization
	void Start () {

		addTransitionsEvents();
		
	}
	
	UIPanel[] pages;
	
	void GetPages()
	{
		pages = GetComponentsInChildren<UIPanel>();
	}
	
	void Awake()
	{
		GetPages();
	}
	
	void addTransitionsEvents()
	{
		for (int i=0;i<pages.Length; i++)
		{
			
			// Only panels that carry a UIPage and whose parent has this object's name are hooked.
			if(	pages[i].GetComponent<UIPage>()!=null && 
				pages[i].transform.parent.gameObject.name == gameObject.name)
			{
				pages[i].GetTransition("Bring In Forward").AddTransitionEndDelegate(this.OnPageBringIn);
				pages[i].GetTransition("Bring In Back").AddTransitionEndDelegate(this.OnPageBringIn);
			}
		}
		
	}
	
	void OnPageBringIn(EZTransition transition)
	{
		UIPage page = transition.MainSubject.GetComponent<UIPage>();
		page.OnEnter();
	}
	
}
