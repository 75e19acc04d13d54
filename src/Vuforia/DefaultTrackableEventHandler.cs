/*
 * At Start it registers itself with the TrackableBehaviour on the same object and turns its status
 * changes into calls on raShowTag. DETECTED, TRACKED and EXTENDED_TRACKED call show3D with the
 * trackable's name. Any other status calls showMarcacao with that name. Both calls are skipped if
 * raShowTag is unset, and each one is logged.
 */
using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// A custom handler that implements the ITrackableEventHandler interface.
	/// </summary>
	public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
	{
		#region PRIVATE_MEMBER_VARIABLES
		
		private TrackableBehaviour mTrackableBehaviour;
		
		#endregion // PRIVATE_MEMBER_VARIABLES
		
		public RAShowTag raShowTag;

		#region UNTIY_MONOBEHAVIOUR_METHODS
		
		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			// Without a TrackableBehaviour on this object, nothing registers and no status
			// callbacks ever arrive.
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}
		
		#endregion // UNTIY_MONOBEHAVIOUR_METHODS
		
		
		#region PUBLIC_METHODS
		
		/// <summary>
		/// Implementation of the ITrackableEventHandler function called when the
		/// tracking state changes.
		/// </summary>
		public void OnTrackableStateChanged(
			TrackableBehaviour.Status previousStatus,
			TrackableBehaviour.Status newStatus)
		{
			// Extended tracking counts as found, so the content stays shown when the target is
			// only extended-tracked.
			if (newStatus == TrackableBehaviour.Status.DETECTED ||
			    newStatus == TrackableBehaviour.Status.TRACKED ||
			    newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingFound();
			}
			else
			{
				OnTrackingLost();
			}
		}
		
		#endregion // PUBLIC_METHODS
		
		
		#region PRIVATE_METHODS
		
		private void OnTrackingFound()
		{
			if(mTrackableBehaviour != null)
			{
				Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
				if(raShowTag)
				{
					// Concatenating with string.Empty gives a non-null string even if the name is
					// null.
					raShowTag.show3D(string.Empty+mTrackableBehaviour.TrackableName);
				}
			}
			
		}
		
		
		private void OnTrackingLost()
		{
			if(mTrackableBehaviour != null)
			{
				Debug.Log("Trackable lost " + mTrackableBehaviour.TrackableName + " lost");
				
				if(raShowTag)
				{
					raShowTag.showMarcacao(string.Empty+mTrackableBehaviour.TrackableName);
				}
			}
		}
		
		#endregion // PRIVATE_METHODS
	}
}
