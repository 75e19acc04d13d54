// Stand-in for EZ GUI (AnBSoft): own code written from the game's calls. Buttons, state toggles and radio buttons.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared part of the controls: input delegates, value-changed delegates and the host tap.
/// </summary>
public abstract class EZControlBase : MonoBehaviour, IUIObject, IHostTappable
{
	List<EZInputDelegate> inputDelegates = new List<EZInputDelegate>();
	List<EZValueChangedDelegate> changeDelegates = new List<EZValueChangedDelegate>();

	public void AddInputDelegate(EZInputDelegate del)
	{
		if (del != null)
			inputDelegates.Add(del);
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		if (del != null)
			changeDelegates.Add(del);
	}

	/// <summary>
	/// Runs the input delegates in order on one pointer event (each sees what the ones before it
	/// left in ptr.evt), then lets the control react to what is left.
	/// </summary>
	public void OnInput(POINTER_INFO ptr)
	{
		if (ptr.targetObj == null)
			ptr.targetObj = this;
		EZInputDelegate[] dels = inputDelegates.ToArray();
		for (int i = 0; i < dels.Length; i++)
			dels[i](ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			OnTapped();
	}

	/// <summary>What the control itself does on a TAP that no delegate swallowed.</summary>
	protected virtual void OnTapped()
	{
	}

	protected void FireValueChanged()
	{
		EZValueChangedDelegate[] dels = changeDelegates.ToArray();
		for (int i = 0; i < dels.Length; i++)
			dels[i](this);
	}

	/// <summary>
	/// Host tap: reaches the control only if its object is active in the hierarchy, no scale on the
	/// way up is zero on an axis, the component is enabled, and its collider (if any) is enabled.
	/// Then sends RELEASE and TAP.
	/// </summary>
	public bool HostTap()
	{
		if (!Reachable())
			return false;
		POINTER_INFO p = new POINTER_INFO();
		p.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
		p.targetObj = this;
		OnInput(p);
		p = new POINTER_INFO();
		p.evt = POINTER_INFO.INPUT_EVENT.TAP;
		p.targetObj = this;
		OnInput(p);
		return true;
	}

	bool Reachable()
	{
		if (this == null || !enabled || !gameObject.activeInHierarchy)
			return false;
		for (Transform t = transform; t != null; t = t.parent)
		{
			Vector3 s = t.localScale;
			if (s.x == 0f || s.y == 0f || s.z == 0f)
				return false;
		}
		Collider c = GetComponent<Collider>();
		if (c != null && !c.enabled)
			return false;
		return true;
	}
}

/// <summary>A push button.</summary>
public class UIButton : EZControlBase
{
	/// <summary>Sound played when the pointer moves over the button (kept only).</summary>
	public AudioSource soundOnOver;

	int state;

	/// <summary>The state last set with SetState (0 by default).</summary>
	public int State
	{
		get { return state; }
	}

	public void SetState(int s)
	{
		state = s;
	}
}

/// <summary>A button that cycles through its states on each tap: here 0 = "checked", 1 = "unchecked".</summary>
public class UIStateToggleBtn : EZControlBase
{
	static readonly string[] stateNames = { "checked", "unchecked" };

	int toggleState;

	public int StateNum
	{
		get { return toggleState; }
	}

	public string StateName
	{
		get { return stateNames[toggleState]; }
	}

	/// <summary>Sets the state and tells the value-changed delegates.</summary>
	public void SetToggleState(int s)
	{
		if (s < 0 || s >= stateNames.Length)
			return;
		toggleState = s;
		FireValueChanged();
	}

	protected override void OnTapped()
	{
		SetToggleState((toggleState + 1) % stateNames.Length);
	}
}

/// <summary>A radio button; the radio buttons sharing its parent form its group.</summary>
public class UIRadioBtn : EZControlBase
{
	bool radioValue;

	public bool Value
	{
		get { return radioValue; }
		set
		{
			if (value)
			{
				// The others in the group turn off first (each tells its own delegates).
				Transform parent = transform.parent;
				if (parent != null)
				{
					foreach (Transform child in parent)
					{
						UIRadioBtn other = child.GetComponent<UIRadioBtn>();
						if (other != null && other != this)
							other.SetValue(false);
					}
				}
			}
			SetValue(value);
		}
	}

	void SetValue(bool v)
	{
		if (radioValue == v)
			return;
		radioValue = v;
		FireValueChanged();
	}

	protected override void OnTapped()
	{
		Value = true;
	}
}
