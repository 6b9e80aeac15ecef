using UnityEngine;

/// <summary>
/// On MenuGUI's child "Tutorial": shows menuGUI.tutorial01, then tutorial02 unless it is empty,
/// each until a tap or showTime seconds, then hides and hands back to menuGUI.EndTutorial.
/// </summary>
public class tutorialNew : MonoBehaviour {
	
	public float showTime = 4f;
	private menuGUI menuGUIScript;
	private int step;
	private float timer;
	
	void Awake () {
		menuGUIScript = transform.parent.GetComponent<menuGUI>();
		guiText.enabled = false;
	}
	
	public void TutorialON () {
		step = 0;
		Show(menuGUIScript.tutorial01);
	}
	
	public void TutorialOFF () {
		guiText.enabled = false;
	}
	
	void Show (string text) {
		guiText.text = text;
		guiText.enabled = true;
		timer = 0;
	}
	
	void Update () {
		timer += Time.deltaTime;
		if(timer > showTime || Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
			if(step == 0 && menuGUIScript.tutorial02 != string.Empty) {
				step = 1;
				Show(menuGUIScript.tutorial02);
			}
			else {
				guiText.enabled = false;
				enabled = false;
				menuGUIScript.EndTutorial();
			}
		}
	}
}
