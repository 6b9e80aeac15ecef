using UnityEngine;

/// <summary>
/// Surface the cubes rise onto near the buttons; the most recent cube is eased up to button height.
/// </summary>
public class liftBallPlane : MonoBehaviour {
	public bool fire;
	
	private Transform currentBall;
	private Transform collcu;
	private GUITexture gameOver;

	// Use this for initialization
	void Start () {
		collcu = GameObject.Find("CollisionCubes").transform;
		gameOver = GameObject.Find("GameOver").guiTexture;
	}
	
	// Update is called once per frame
	void Update () {
		if((currentBall != null) && (!gameOver.enabled)) {
			// Eases about 6 × deltaTime of the remaining gap per frame, so it slows near the
			// target.
			currentBall.position = new Vector3(currentBall.position.x, Mathf.Lerp(currentBall.position.y, collcu.position.y + 0.4f  , 6 * Time.deltaTime), currentBall.position.z);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		//se non è il pallone che colpisce il piano, fai alzare la palla
		if(other.name != "Pallone") {
			other.transform.position = new Vector3(other.transform.position.x, transform.position.y, other.transform.position.z);
	
			currentBall = other.transform;
			
			other.transform.GetChild(0).renderer.enabled = true;
			
			
			if(fire) {
				other.GetComponentInChildren<ParticleSystem>().Play();
			}
			
		}
	}
}
