/*
 * Waits a tenth of a second after start, then loads the scene named Mecanim.
 */
using UnityEngine;
using System.Collections;

public class StarterAntiIOS : MonoBehaviour {
	
	IEnumerator Start () {
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("Mecanim");
	}
	
}
