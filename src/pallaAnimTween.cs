using UnityEngine;

/// <summary>
/// On "PallaTween": plays the ball's tween of a move, named by role tag and move number (for
/// example "ATT2"), toward the child of that name.
/// </summary>
public class pallaAnimTween : MonoBehaviour {
	
	public GameObject palla;
	public float tweenTime = 1f;
	
	public void MasterTween (string move) {
		Destroy(palla.GetComponent<iTween>());
		palla.transform.position = transform.position;
		iTween.MoveTo(palla, iTween.Hash("position", transform.Find(move).position, "time", tweenTime, "easeType", iTween.EaseType.easeOutQuad));
	}
}
