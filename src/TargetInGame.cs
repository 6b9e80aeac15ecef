using UnityEngine;

public class TargetInGame : MonoBehaviour {
	DefaultTrackableEventHandler targetScript;
	bool sucamiIlCazzo;
	menuGUI menuGUIScript;
	
	void Awake () {
		menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
		targetScript = transform.parent.GetComponent<DefaultTrackableEventHandler>();
	}
	
	void Update () {
		// The sucamiIlCazzo flag makes TakenTarget fire only once per detection, not every tracked
		// frame.
		if(targetScript.tracked && sucamiIlCazzo == false)
		{
			sucamiIlCazzo = true;
			menuGUIScript.TakenTarget(this.gameObject, transform.parent);
		}
		else if(targetScript.lost)
		{
			// This runs every frame while lost, so NoTarget repeats; clearing the flag re-arms the
			// next detection.
			sucamiIlCazzo = false;
			menuGUIScript.NoTarget();
		}
		
		
	}
}
