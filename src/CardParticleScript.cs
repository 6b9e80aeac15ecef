/*
 * Flies a hidden particle effect from startPosition onto target when enab is set, playing the
 * sound once; when enab is cleared it is hidden, stopped, unparented and returned to
 * startPosition.
 */
using UnityEngine;

public class CardParticleScript : MonoBehaviour {
	public Transform target;
	public Transform startPosition;
	public bool enab;
	private bool once;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		renderer.enabled=false;
		particleSystem.Stop();
		transform.position = startPosition.position;
	}
	
	// Update is called once per frame
	void Update () {
	if(enab){
		if(!once){
			audio.PlayOneShot(sound);
			once=true;
			renderer.enabled=true;
			particleSystem.Play();
			transform.parent=target;
			transform.localEulerAngles= new Vector3(0,0,0);
		}
		// Eases toward the target's origin and scale 25 at rate 5 per second; enab clears itself
		// within 1 unit, so the reset branch runs on the next frame.
		transform.localPosition = Vector3.Lerp(transform.localPosition,Vector3.zero,Time.deltaTime*5);
		transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(25f,25f,25f),Time.deltaTime*5);
		if(Vector3.Distance(transform.localPosition,Vector3.zero)<1){
			enab=false;
		}
	}
	else if(once){
		once=false;
		renderer.enabled=false;
		particleSystem.Stop();
		transform.position = startPosition.position;
		transform.parent=null;
	}
	}
}
