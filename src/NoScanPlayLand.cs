/*
 * Acts as a tap-to-play button. At start it hides the object named loading and sizes its own
 * texture to a square a quarter of the screen width. On a mouse release or an ended first touch
 * inside that texture, it shows loading and loads the scene named by stocazzo.
 */
using UnityEngine;

public class NoScanPlayLand : MonoBehaviour {
	
	public string stocazzo;
	
	private GUITexture loading;
	void Start() {
		
		loading = GameObject.Find("loading").guiTexture;
		loading.enabled = false;
		
		guiTexture.pixelInset = new Rect(-Screen.width*0.51f, -Screen.height*0.5f, Screen.width*0.25f, Screen.width*0.25f);
		
	}
	
	void Update() {
		
		if(
			guiTexture.enabled &&
			(
				Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition)
				||
				Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.HitTest(Input.GetTouch(0).position)
			)
		) {
			loading.enabled = true;
			ChangeScene();
		}
		
	}
	
	private void ChangeScene () {
		Application.LoadLevel(stocazzo);
	}
	
}
