using UnityEngine;

/// <summary>
/// On each card's image target: turns the tracker's reports into the flags the scripts read.
/// tracked holds while the card is seen; lost holds only in the frame in which it is lost, so a
/// card that is not tracked does not keep undoing the screen of the one that is. The card's
/// renderers and colliders show only while it is tracked.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	public bool tracked, lost;
	public string trackedName;
	private TrackableBehaviour mTrackableBehaviour;
	
	void Start () {
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if(mTrackableBehaviour)
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
	}
	
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus) {
		tracked = newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED;
		lost = !tracked;
		trackedName = mTrackableBehaviour.TrackableName;
		foreach(Renderer r in GetComponentsInChildren<Renderer>(true))
			r.enabled = tracked;
		foreach(Collider c in GetComponentsInChildren<Collider>(true))
			c.enabled = tracked;
	}
	
	void LateUpdate () {
		lost = false;
	}
}
