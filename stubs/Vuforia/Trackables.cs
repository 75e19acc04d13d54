// Stand-in for the Vuforia SDK (PTC): own code written from the game's calls. Trackables, virtual buttons and their event handlers.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	/// <summary>Told when a trackable's status changes.</summary>
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	/// <summary>Told when a virtual button is covered (pressed) or uncovered (released).</summary>
	public interface IVirtualButtonEventHandler
	{
		void OnButtonPressed(VirtualButtonAbstractBehaviour vb);
		void OnButtonReleased(VirtualButtonAbstractBehaviour vb);
	}

	/// <summary>
	/// Something the camera can track (a marker). The host sets its status with HostSetStatus, which
	/// calls every registered handler.
	/// </summary>
	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status
		{
			UNKNOWN,
			UNDEFINED,
			NOT_FOUND,
			DETECTED,
			TRACKED,
			EXTENDED_TRACKED
		}

		string trackableName;
		Status status = Status.UNKNOWN;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		/// <summary>The marker's name; the GameObject's name unless the host set one.</summary>
		public string TrackableName
		{
			get { return trackableName ?? name; }
			set { trackableName = value; }
		}

		public Status CurrentStatus
		{
			get { return status; }
		}

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			if (handler != null && !handlers.Contains(handler))
				handlers.Add(handler);
		}

		/// <summary>Host call: the camera now sees the marker with this status.</summary>
		public void HostSetStatus(Status newStatus)
		{
			Status previous = status;
			status = newStatus;
			foreach (ITrackableEventHandler h in handlers.ToArray())
				h.OnTrackableStateChanged(previous, newStatus);
		}
	}

	public class ImageTargetAbstractBehaviour : TrackableBehaviour
	{
	}

	public class CylinderTargetAbstractBehaviour : TrackableBehaviour
	{
	}

	/// <summary>
	/// A region of a marker that counts as pressed while covered. The host presses and releases it
	/// with HostPress / HostRelease.
	/// </summary>
	public class VirtualButtonAbstractBehaviour : MonoBehaviour
	{
		string buttonName;
		bool pressed;
		List<IVirtualButtonEventHandler> handlers = new List<IVirtualButtonEventHandler>();

		/// <summary>The button's name; the GameObject's name unless the host set one.</summary>
		public string VirtualButtonName
		{
			get { return buttonName ?? name; }
			set { buttonName = value; }
		}

		public bool Pressed
		{
			get { return pressed; }
		}

		public void RegisterEventHandler(IVirtualButtonEventHandler handler)
		{
			if (handler != null && !handlers.Contains(handler))
				handlers.Add(handler);
		}

		/// <summary>Host call: the button is covered.</summary>
		public void HostPress()
		{
			pressed = true;
			foreach (IVirtualButtonEventHandler h in handlers.ToArray())
				h.OnButtonPressed(this);
		}

		/// <summary>Host call: the button is uncovered.</summary>
		public void HostRelease()
		{
			pressed = false;
			foreach (IVirtualButtonEventHandler h in handlers.ToArray())
				h.OnButtonReleased(this);
		}
	}

	public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
	{
	}

	public class BackgroundPlaneAbstractBehaviour : MonoBehaviour
	{
	}

	public class CloudRecoAbstractBehaviour : MonoBehaviour
	{
	}

	public class HideExcessAreaAbstractBehaviour : MonoBehaviour
	{
	}
}
