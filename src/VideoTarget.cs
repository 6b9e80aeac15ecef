using UnityEngine;

/// <summary>
/// On a video card's target (names "Z" + player): found, the card is collected and mecanimGUI
/// shows the video; lost, the scan screen comes back.
/// </summary>
public class VideoTarget : MonoBehaviour {
	private DefaultTrackableEventHandler imgtarget;
	private mecanimGUI mecanimGUIScript;
	private bool once;
	
	void Start () {
		imgtarget = GetComponent<DefaultTrackableEventHandler>();
		mecanimGUIScript = GameObject.Find("MecanimGUI").GetComponent<mecanimGUI>();
	}
	
	void Update () {
		if(imgtarget.tracked && !once){
			once = true;
			mecanimGUIScript.CollectThis(imgtarget.trackedName);
			mecanimGUIScript.TakenTarget(true);
		}
		else if(imgtarget.lost){
			once = false;
			mecanimGUIScript.NoTarget();
		}
	}
}
