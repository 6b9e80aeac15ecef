using UnityEngine;

public class giocoParate : MonoBehaviour {
	[HideInInspector]
	public bool startBall, rightTarget;
	[HideInInspector]
	public float animSpeed = 1f;
	public void ResetGame() { }
	public void TrackedCard(GameObject card, Transform imageTarget) { }
	public void LostCard() { }
	public void SavedBall(bool blocked) { }
	public void BallRepulsion(bool blocked) { }
}
