/*
 * Shows a SHOOT button that calls aper.Photo at the end of the frame, then blocks further presses
 * for half a second.
 */
using UnityEngine;
using System.Collections;

public class CalpeShotfff : MonoBehaviour {
	public Aperture aper;
	private bool dont;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		if(!dont && GUI.Button(new Rect(10,10,200,100), "SHOOT") && !dont){
			dont=true;
			StartCoroutine("CaptureNow");
		}
	}	
	IEnumerator CaptureNow(){
		yield return new WaitForEndOfFrame();
		aper.Photo();
		yield return new WaitForSeconds(0.5f);
		dont=false;
	}
}
