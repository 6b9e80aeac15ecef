/*
 * Plays the parent's MuoviRete animation on any collision with this object.
 */
using UnityEngine;

public class MoveNet : MonoBehaviour {

	private void OnCollisionEnter(Collision other) {
		
		transform.parent.animation.Play("MuoviRete");
		
	}
}
