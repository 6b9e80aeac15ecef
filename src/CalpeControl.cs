/*
 * Plays a click-triggered pass. place[0], carrying the ball, eases toward place[1] for speed*1.2
 * seconds; then the ball is reparented to place[1] and the first player juggles. When the ball
 * animator is back in New State during a transition, pass moves place[1] toward place[2] and makes
 * the second player kick. Once that player is near place[2], Restart pulls the ball toward this
 * object and restores every cached position.
 */
using UnityEngine;
using System.Collections;

public class CalpeControl : MonoBehaviour {
	public Transform ball;
	public Transform[] place;
	public Animator[] players;
	public bool clicked;
	public float speed;
	private Vector3 lerper,cachedEnd,cachePlayerZero,cachePlayerOne,cachedStart,cachedKick;
	private float timer;
	private Animator ballAnim;
	private bool pass,pallago,reset;
	void Start () {
		ball.parent = place[0];
		ball.position = Vector3.zero;
		lerper = Vector3.Lerp(place[0].position,place[1].position,Time.deltaTime*speed);
		ballAnim = ball.GetComponent<Animator>();
		cachedEnd = place[1].position;
		cachedStart = place[0].position;
		cachedKick = place[2].position;
		cachePlayerZero = players[0].transform.position;
		cachePlayerOne = players[1].transform.position;
		reset = true;
	}
	
	/// <summary>
	/// Clicks register only while reset is true, so input during a running sequence is ignored.
	/// </summary>
	void OnMouseDown () { clicked = reset; }
	
	void LateUpdate () {
		if(clicked && reset){
			if(timer <= speed*1.2f){
				timer+=Time.deltaTime;
				place[0].position = Vector3.Lerp(place[0].position, place[1].position, Time.deltaTime*speed);
				place[0].Rotate(Vector3.Lerp(place[0].eulerAngles,Vector3.forward, Time.deltaTime*speed));
				players[0].SetBool("action",true);
				players[1].SetBool("action",true);
				ballAnim.SetBool("action",true);
			}
			else{
				clicked=false;
				reset=false;
				// place[1] is set to y 0 at its cached x and z before it takes the ball.
				place[1] .position= new Vector3(cachedEnd.x,0, cachedEnd.z);
				ball.parent = place[1];
				players[0].SetBool("palleggio",true);
				ballAnim.SetBool("palleggio",true);
			}
		}
		if(ballAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.New State")){
			ballAnim.SetBool("palleggio",false);
			players[0].SetBool("palleggio",false);
			if(ballAnim.IsInTransition(0)){
				pass =true;
			}
		}

		if(players[1].GetCurrentAnimatorStateInfo(0).IsName("New Layer.tira") && pass){
			players[1].SetBool("action",false);
			players[1].SetBool("tira",false);
			players[1].transform.Translate(place[2].position * Time.deltaTime * 0.35f);
			  // 24000 is a squared distance, about 155 units.
			  if((place[2].position - players[1].transform.position).sqrMagnitude < 24000){
				pass=false;
				StartCoroutine("Restart");
			}
		}
		if(pass){
			place[1].position = Vector3.Lerp(place[1].position , place[2].position, Time.deltaTime*speed);
			players[1].SetBool("action",true);
			players[1].SetBool("tira",true);
		}
		if(pallago){
			place[1].position = Vector3.Lerp(place[1].position,transform.position, Time.deltaTime*speed);
		}
	}

	/// <summary>
	/// Waits 0.1 s, lets pallago pull place[1] toward this object for 2.5 s, then restores cached
	/// positions and reopens input by setting reset.
	/// </summary>
	IEnumerator Restart(){
		yield return new WaitForSeconds(0.1f);
		pallago=true;
		yield return new WaitForSeconds(2.5f);
		place[0].position = cachedStart;
		place[1].position = cachedEnd;
		place[2].position = cachedKick;
		players[0].transform.position = cachePlayerZero;
		players[1].transform.position = cachePlayerOne;
		ball.parent = place[0];
		ball.position = Vector3.zero;
		players[0].SetBool("action",false);
		players[1].SetBool("action",false);
		ballAnim.SetBool("action",false);
		timer =0;
		pallago=false;
		reset = true;
	}
}
