// Stand-in for the AR tracker's image target (the camera is a device): one on each card's target,
// named by its card. The host's Track finds the target of a name (the one tracked before is lost:
// one card at a time) and Lose loses it; each handler hears lost once when it registers, as the
// tracker reports every target at its start.
using System.Collections.Generic;
using UnityEngine;

public class TrackableBehaviour : MonoBehaviour {
	public enum Status { UNKNOWN, NOT_FOUND, DETECTED, TRACKED }

	public string TrackableName;
	public Status CurrentStatus = Status.UNKNOWN;
	List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) {
		handlers.Add(handler);
		handler.OnTrackableStateChanged(Status.UNKNOWN, Status.NOT_FOUND);
	}

	void Report(Status status) {
		Status previous = CurrentStatus;
		CurrentStatus = status;
		foreach(ITrackableEventHandler h in handlers) h.OnTrackableStateChanged(previous, status);
	}

	// False when the scene has no target of that name.
	public static bool Track(string name) {
		Lose();
		foreach(TrackableBehaviour t in Object.FindObjectsOfType(typeof(TrackableBehaviour)))
			if(t.TrackableName == name) {
				t.Report(Status.TRACKED);
				return true;
			}
		return false;
	}
	public static void Lose() {
		foreach(TrackableBehaviour t in Object.FindObjectsOfType(typeof(TrackableBehaviour)))
			if(t.CurrentStatus == Status.TRACKED) t.Report(Status.NOT_FOUND);
	}
}
