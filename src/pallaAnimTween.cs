using UnityEngine;

/// <summary>
/// On "PallaTween": plays the ball's tween of a move, named by role tag and move number (for
/// example "ATT2"), toward the child of that name; a move with no child plays no tween.
/// </summary>
public class pallaAnimTween : MonoBehaviour {
	
	public GameObject palla;
	public float tweenTime = 1f;
	
	public void MasterTween (string move) {
		Transform point = transform.Find(move);
		if(point == null)
			return;
		Destroy(palla.GetComponent<iTween>());
		palla.transform.position = transform.position;
		iTween.MoveTo(palla, iTween.Hash("position", point.position, "time", tweenTime, "easeType", iTween.EaseType.easeOutQuad));
	}
}
