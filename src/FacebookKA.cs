using UnityEngine;

/// <summary>
/// On NetMath: shares a score post through the network's web feed dialog, opened in the browser.
/// </summary>
public class FacebookKA : MonoBehaviour {
	
	public string appId;
	
	public void PrintScore(string link, string title, string description, string caption, string picture) {
		Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + System.Uri.EscapeDataString(appId)
			+ "&link=" + System.Uri.EscapeDataString(link)
			+ "&name=" + System.Uri.EscapeDataString(title)
			+ "&description=" + System.Uri.EscapeDataString(description)
			+ "&caption=" + System.Uri.EscapeDataString(caption)
			+ "&picture=" + System.Uri.EscapeDataString(picture)
			+ "&redirect_uri=" + System.Uri.EscapeDataString(link));
	}
}
