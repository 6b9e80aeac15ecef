using UnityEngine;

public class TargetInGame : MonoBehaviour {
	// Set on the cards of the other roles: they show the wrong-card hint instead.
	public bool wrongCard;
	DefaultTrackableEventHandler targetScript;
	bool once;
	menuGUI menuGUIScript;
	
	void Awake () {
		menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
		targetScript = transform.parent.GetComponent<DefaultTrackableEventHandler>();
	}
	
	void Update () {
		// The once flag makes TakenTarget fire only once per detection, not every tracked frame.
		if(targetScript.tracked && once == false)
		{
			once = true;
			if(wrongCard)
				menuGUIScript.TakenWrongTarget();
			else
			menuGUIScript.TakenTarget(this.gameObject, transform.parent);
		}
		else if(targetScript.lost)
		{
			// This runs every frame while lost, so NoTarget repeats; clearing the flag re-arms the
			// next detection.
			once = false;
			if(wrongCard)
				menuGUIScript.NoWrongTarget();
			else
			menuGUIScript.NoTarget();
		}
		
		
	}
}
