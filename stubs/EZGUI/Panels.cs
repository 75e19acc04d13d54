// Stand-in for EZ GUI (AnBSoft): own code written from the game's calls. Panels, panel manager and transitions.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A named panel transition; its end delegates run when the transition finishes.</summary>
public class EZTransition
{
	public delegate void OnTransitionEndDelegate(EZTransition transition);

	List<OnTransitionEndDelegate> endDelegates = new List<OnTransitionEndDelegate>();
	string transitionName;
	GameObject mainSubject;

	public EZTransition(string name, GameObject subject)
	{
		transitionName = name;
		mainSubject = subject;
	}

	public string name
	{
		get { return transitionName; }
	}

	/// <summary>The object the transition moves (the panel's GameObject).</summary>
	public GameObject MainSubject
	{
		get { return mainSubject; }
	}

	public void AddTransitionEndDelegate(OnTransitionEndDelegate del)
	{
		if (del != null)
			endDelegates.Add(del);
	}

	/// <summary>Ends the transition: runs the end delegates in the order they were added.</summary>
	internal void End()
	{
		OnTransitionEndDelegate[] dels = endDelegates.ToArray();
		for (int i = 0; i < dels.Length; i++)
			dels[i](this);
	}
}

/// <summary>
/// A panel. BringIn activates it, logs "[panel] name" and ends its "Bring In Forward" transition
/// one frame later; Dismiss deactivates it. A panel whose transitions move it (dismissOffset) is
/// moved off by Dismiss and back to where it rests by BringIn, as EZ GUI's transitions move it.
/// </summary>
public class UIPanelBase : MonoBehaviour
{
	public const string BringInForward = "Bring In Forward";

	/// <summary>How far the dismiss transition moves the panel (its transition elements, set by the host); zero: it stays.</summary>
	public Vector3 dismissOffset;

	Dictionary<string, EZTransition> transitions = new Dictionary<string, EZTransition>();
	EZTransition pending;
	int pendingFrame;
	bool away;

	/// <summary>The transition with that name (the same object every time).</summary>
	public EZTransition GetTransition(string transName)
	{
		EZTransition t;
		if (!transitions.TryGetValue(transName, out t))
		{
			t = new EZTransition(transName, gameObject);
			transitions[transName] = t;
		}
		return t;
	}

	public void BringIn()
	{
		if (away)
		{
			transform.localPosition -= dismissOffset;
			away = false;
		}
		gameObject.SetActive(true);
		Player.Log("[panel] " + name);
		pending = GetTransition(BringInForward);
		pendingFrame = Time.frameCount;
	}

	public void Dismiss()
	{
		pending = null;
		if (!away && dismissOffset != Vector3.zero)
		{
			transform.localPosition += dismissOffset;
			away = true;
		}
		gameObject.SetActive(false);
	}

	protected void Update()
	{
		// Ends the bring-in transition on the first frame after the one it started in.
		if (pending != null && Time.frameCount > pendingFrame)
		{
			EZTransition t = pending;
			pending = null;
			t.End();
		}
	}
}

public class UIPanel : UIPanelBase
{
}

/// <summary>
/// Shows one of its child panels at a time. At Start, if initialPanel is set, the other panels it
/// manages are dismissed and initialPanel is brought in.
/// </summary>
public class UIPanelManager : MonoBehaviour
{
	/// <summary>Panel shown first (set by the host that builds the scene).</summary>
	public UIPanel initialPanel;

	UIPanelBase current;

	public UIPanelBase CurrentPanel
	{
		get { return current; }
	}

	void Start()
	{
		if (initialPanel == null)
			return;
		foreach (UIPanel p in ManagedPanels())
		{
			if (p != initialPanel && p.gameObject.activeSelf)
				p.Dismiss();
		}
		if (current != initialPanel)
			BringIn(initialPanel);
	}

	/// <summary>Brings in the child panel with that name and dismisses the current one.</summary>
	public void BringIn(string panelName)
	{
		UIPanel found = null;
		foreach (UIPanel p in GetComponentsInChildren<UIPanel>(true))
		{
			if (p.name == panelName)
			{
				found = p;
				break;
			}
		}
		if (found == null)
		{
			Player.Log("[error] no panel " + panelName);
			return;
		}
		BringIn(found);
	}

	void BringIn(UIPanelBase panel)
	{
		if (current != null && current != panel)
			current.Dismiss();
		current = panel;
		panel.BringIn();
	}

	/// <summary>Panels below this manager that are not inside another panel.</summary>
	List<UIPanel> ManagedPanels()
	{
		List<UIPanel> list = new List<UIPanel>();
		foreach (UIPanel p in GetComponentsInChildren<UIPanel>(true))
		{
			bool nested = false;
			for (Transform t = p.transform.parent; t != null && t != transform; t = t.parent)
			{
				if (t.GetComponent<UIPanelBase>() != null)
				{
					nested = true;
					break;
				}
			}
			if (!nested)
				list.Add(p);
		}
		return list;
	}
}
