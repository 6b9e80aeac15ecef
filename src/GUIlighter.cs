/*
 * While the GUITexture is enabled, fader ping-pongs between 0 and 1 at one unit per second, and
 * the alpha follows at half of fader.
 */
using UnityEngine;

public class GUIlighter : MonoBehaviour {
	
	public float dim;
	
	private float fader;
	private bool dir;
	
	// Update is called once per frame
	void Update () {
		
		if (guiTexture.enabled)
		{
			if (!dir && fader < 1f)
			{
				fader += Time.deltaTime;
			}
			else if (dir && fader > 0)
			{
				fader -= Time.deltaTime;
			}
			if (fader <= 0)
			{
				dir = false;
			}
			else if (fader >= 1)
			{
				dir = true;
			}
			
			guiTexture.color = new Color(1, 1, 1, fader*0.5f);
		}
		
	}
}
