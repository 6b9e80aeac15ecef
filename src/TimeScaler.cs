/*
 * On start, restores normal game speed and locks the screen to portrait orientation.
 */
using UnityEngine;

public class TimeScaler : MonoBehaviour {
	
	void Start() {
		
		Time.timeScale = 1.0f;
		Screen.orientation = ScreenOrientation.Portrait;
		
	}
	
}
