// Stand-in for the AR tracker's handler interface: told when its target is found or lost.
public interface ITrackableEventHandler {
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}
