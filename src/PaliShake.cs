using UnityEngine;

public class PaliShake : MonoBehaviour {

	/// <summary>
	/// The ball striking the posts shakes the game: vibration and the post sound.
	/// </summary>
	private void OnCollisionEnter(Collision other) {
		
		GameObject.Find("zGameControl").GetComponent<giocoRigori>().DoTheShake();
		
	}
}
