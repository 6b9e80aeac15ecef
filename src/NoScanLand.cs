/*
 * Sets this object's GUI texture rectangle at start according to tut: 0 centres a square as wide
 * as the screen, 1 shifts that square, 2 centres a screen-height square, and any other value
 * leaves it unchanged.
 */
using UnityEngine;

public class NoScanLand : MonoBehaviour {
	
	public int tut;
	
	void Start() {
		
		if(tut == 0) {
			guiTexture.pixelInset = new Rect(-Screen.width*0.5f, -Screen.width*0.5f, Screen.width, Screen.width);
		}
		else if(tut == 1) {
			guiTexture.pixelInset = new Rect(-Screen.width*0.25f, -Screen.height*0.55f, Screen.width, Screen.width);
		}
		else if(tut == 2) {
			guiTexture.pixelInset = new Rect(-Screen.height*0.5f, -Screen.height*0.5f, Screen.height, Screen.height);
		}
		
	}
	
}
