// Stand-in for EZ GUI (AnBSoft): own code written from the game's calls. Pointer info, input and value-changed delegates.
using UnityEngine;

/// <summary>Anything EZ GUI can report as the target of a pointer event.</summary>
public interface IUIObject
{
	GameObject gameObject { get; }
}

/// <summary>What a control is told about one pointer event.</summary>
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public IUIObject targetObj;
}

/// <summary>Input delegate: may change ptr.evt (e.g. to NO_CHANGE) for the delegates after it and for the control.</summary>
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

/// <summary>Called when a toggle or radio button changes its value.</summary>
public delegate void EZValueChangedDelegate(IUIObject obj);
