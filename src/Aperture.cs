using UnityEngine;

/// <summary>
/// Takes the photo for CalpeShotfff: a screenshot under a new file name each time.
/// </summary>
public class Aperture : MonoBehaviour {
	
	private int count;
	
	public void Photo() {
		count++;
		Application.CaptureScreenshot("Photo_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + count + ".png");
	}
}
