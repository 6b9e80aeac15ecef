/*
 * Runs a swipe game: the kicker object passed to TrackedCard kicks pooled balls from a start point
 * toward random targets on a plane, and the player cuts them by dragging across the screen. Balls
 * come from three queues, rebuilt by tag from scene pools at each level. Each live ball holds a
 * slot in parallel arrays of size maxInScreen, which Kick fills and RepoolBall frees. Update
 * spawns balls on a timer, moves started balls with SmoothDamp toward their targets, and raycasts
 * the swipe into SwipedBall; ArrivedBall handles balls that reach the plane. Cutting a bomb, or
 * letting crashScreen.Length PallaFruit balls through, ends the game; cutting or missing all of a
 * level's PallaFruit balls runs NewLevel, and finishing the tenth level wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiocoFruit : MonoBehaviour
{
	public Transform pallaStart;
	public Transform fingerTrail;
	
	
	public Texture[] crashScreen;
	
	/// <summary>
	/// Path length of the current drag in screen-normalised units, reset when a touch begins; hits
	/// only count once it passes 0.2.
	/// </summary>
	public float swipeLength = 0;
	private Vector3 startTouch;
	private Vector3 currentTouch;
	private Vector3 lastTouch;
	
	/// <summary>
	/// Pointer position divided by screen size, so 0..1 on each axis; panInputPixel keeps the pixel
	/// position for rays and the finger trail.
	/// </summary>
	private Vector3 panInput;
	private Vector3 panInputPixel;
	
	private Vector3 startBallPos;
	private Vector3 startBallScale;
	/// <summary>
	/// Idle balls by tag. Kick dequeues from them, and cut or arrived balls are enqueued again.
	/// </summary>
	private Queue<GameObject> palloniGiusti;
	private Queue<GameObject> palloniBomba;
	private Queue<GameObject> palloniLightning;
	
	private float ballTimer = 0;
	/// <summary>
	/// Seconds between kicks. realNextBall keeps the level's value so LightningBall can switch to
	/// lightningNextBall for three seconds and then restore it.
	/// </summary>
	private float nextBall = 0;
	private float realNextBall = 0;
	private float lightningNextBall = 0;
	private float timer = 0;
	
	private GameObject calciatore;
	
	
	/// <summary>
	/// Slot that Kick tries next; KickedBall relies on the most recently kicked ball sitting in the
	/// slot just before it.
	/// </summary>
	private int indexBall;
	private int maxInScreen = 10;
	/// <summary>
	/// currentInScreen counts occupied slots. giustiInScreen counts PallaFruit balls kicked this
	/// level and caps spawning at nGiustiMax.
	/// </summary>
	private int currentInScreen;
	private int giustiInScreen;
	private int nGiustiMax;
	
	/// <summary>
	/// Parallel per-slot arrays, all sized maxInScreen in Start, so maxInScreen has to stay fixed
	/// after Start.
	/// </summary>
	private GameObject[] ballInScreen;
	private Transform[] ballCutInScreen;
	private Vector3[] velocityBalls;
	private float[] smoothTimeBalls;
	private Transform[] targetBalls;
	private bool[] swipedBalls;
	private bool[] ballStarted;
	
	private Transform pianoCamera;
	
	private TrailRenderer[] trailBalls;
	
	private Texture voidTexture;
	/// <summary>
	/// PallaFruit balls that reached the plane this level; each one selects the next crashScreen
	/// texture, and reaching crashScreen.Length ends the game.
	/// </summary>
	private int errori;
	
	private Camera secondCamera;
	private Camera fingerCamera;
	
	private bool shakeCamera;
	private bool startGame;
	private bool levelLabel;
	
	private Vector3 shakeRotation;
	private int swipedGiusti;
	
	private bool gameOver;
	
	/// <summary>
	/// Transforms under each pool, including the pool object itself; EnqueueBalls keeps only those
	/// with the matching tag.
	/// </summary>
	private Component[] palloniGiustiScena;
	private Component[] palloniBombaScena;
	private Component[] palloniLightningScena;
	private GameObject gameOverExplosion;
	private GameObject crashBall;
	private GameObject poolGiusti;
	
	
	
	
	
	private Vector3 angleTouch;
	private float angle;
	private float angleLength;
	
	
	private int level;
	
	private menuGUI menuGUIScript;
	private audioController audioScript;
	
	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
		
		audioScript = GetComponent<audioController>();
		
		
		secondCamera = GameObject.Find("SecondCamera").camera;
		fingerCamera = GameObject.Find("FingerCamera").camera;
		pianoCamera = GameObject.Find("PianoCamera").transform;
		// Starting texture of the plane, which SetLevels puts back after crack textures.
		voidTexture = pianoCamera.renderer.material.mainTexture;
		// The plane's x scale becomes aspect ratio times its z scale; at 1920x1080 with z scale 1,
		// x is about 1.78.
		float ratio = (float)Screen.width / (float)Screen.height;
		float thatScale = ratio * pianoCamera.localScale.z;
		pianoCamera.localScale = new Vector3(thatScale, 1, pianoCamera.localScale.z);
		
		
		startBallPos = pallaStart.transform.position;
		startBallScale = pallaStart.transform.localScale;
		// pallaStart only supplies the spawn position, scale and force factors, so it stays
		// hidden.
		pallaStart.gameObject.SetActive(false);
		
		gameOverExplosion = GameObject.Find("GameOverExplosion");
		gameOverExplosion.SetActive(false);
		crashBall = GameObject.Find("CrashBall");
		crashBall.SetActive(false);
		
		poolGiusti = GameObject.Find("PoolPalloniGiusti");
		
		palloniGiustiScena = poolGiusti.GetComponentsInChildren<Transform>();
		palloniBombaScena = GameObject.Find("PoolPalloniBomba").GetComponentsInChildren<Transform>();
		palloniLightningScena = GameObject.Find("PoolPalloniLightning").GetComponentsInChildren<Transform>();
		
		palloniGiusti = new Queue<GameObject>();
		palloniBomba = new Queue<GameObject>();
		palloniLightning = new Queue<GameObject>();
		
		ballInScreen = new GameObject[maxInScreen];
		ballCutInScreen = new Transform[maxInScreen];
		velocityBalls = new Vector3[maxInScreen];
		smoothTimeBalls = new float[maxInScreen];
		targetBalls = new Transform[maxInScreen];
		trailBalls = new TrailRenderer[maxInScreen];
		swipedBalls = new bool[maxInScreen];
		ballStarted = new bool[maxInScreen];
	}
	
	/// <summary>
	/// Rebuilds all three queues and parks each ball at local (1000,1000,1000). Only PallaFruit
	/// balls are reparented to their pool, since ArrivedBall may have moved one under crashBall's
	/// parent.
	/// </summary>
	void EnqueueBalls ()
	{
		// converto il gameobject che ho in PoolPalloniGiusti nella stessa gerarchia nella scena
		// in una serie di coda con gli stessi game objects.
		
		palloniGiusti.Clear();
		for (int s=0; s < palloniGiustiScena.Length; s++) 
		{
			if (palloniGiustiScena[s].tag == "PallaFruit")
			{
				palloniGiustiScena[s].transform.parent = poolGiusti.transform;
				palloniGiustiScena[s].transform.localPosition = Vector3.one * 1000;
				palloniGiusti.Enqueue(palloniGiustiScena[s].gameObject);
			}
		}
		palloniBomba.Clear();
		for (int s=0; s < palloniBombaScena.Length; s++) 
		{
			if (palloniBombaScena[s].tag == "PallaFruitBomba")
			{
				palloniBombaScena[s].transform.localPosition = Vector3.one * 1000;
				palloniBomba.Enqueue(palloniBombaScena[s].gameObject);
			}
		}	
		palloniLightning.Clear();
		for (int s=0; s < palloniLightningScena.Length; s++) 
		{
			if (palloniLightningScena[s].tag == "PallaFruitLightning")
			{
				palloniLightningScena[s].transform.localPosition = Vector3.one * 1000;
				palloniLightning.Enqueue(palloniLightningScena[s].gameObject);
			}
		}
	}
	
	public void ResetGame ()
	{
		// A level change or a missed ball's requeue still pending would act on the new game.
		StopAllCoroutines();
		// Level 0 gives SetLevels 10 PallaFruit balls and a 2-second kick interval.
		level = 0;
		SetLevels();
	}
	
	/// <summary>
	/// The level ends once every PallaFruit ball of the level is either cut or missed, so both
	/// counters must be raised before this call.
	/// </summary>
	void CheckEnd ()
	{
		// controlla se ho finito il livello una volta tolta una bomba o uno
		
		if (errori + swipedGiusti == nGiustiMax)
		{
			StartCoroutine(NewLevel());
		}
	}
	
	
	
	/// <summary>
	/// Plays the win sound and a kicker clip and raises level; after 3 seconds it either wins, if
	/// the level passed 9, or sets up the next level. No kicks happen during the wait, because all
	/// nGiustiMax PallaFruit balls have already been kicked.
	/// </summary>
	IEnumerator NewLevel ()
	{
		audioScript.WinSound();
		// Integer Random.Range excludes the maximum, so randomLose is 1, 2 or 3.
		int randomLose = Random.Range (1, 4);
		calciatore.animation.Play("KickerLose"+randomLose);
		calciatore.animation.PlayQueued("IdleAnimations");
		
		level++;
		yield return new WaitForSeconds(3);
		if (level > 9)
		{
			YouWinFunc();
		}
		else
		{
			SetLevels();
		}
	}
	
	void SetLevels ()
	{
		// Level 3 gives 16 PallaFruit balls and a 1.7-second interval; level 9 gives 28 balls and
		// 1.1 seconds.
		nGiustiMax = 10 + level*2;
		nextBall = 2f - level*0.1f;
			
		timer = 0;
		ballTimer = 0;
		gameOver = false;
		indexBall = 0;
		giustiInScreen = 0;
		currentInScreen = 0;
		levelLabel = false;
		realNextBall = nextBall;
		// Lightning halves the interval, so at level 0 balls come every second.
		lightningNextBall = nextBall*0.5f;
		gameOverExplosion.SetActive(false);
		crashBall.SetActive(false);
		pianoCamera.renderer.material.mainTexture = voidTexture;
		swipedGiusti = 0;
		errori = 0;
			
		// Slots are emptied without RepoolBall, and EnqueueBalls below parks the pooled balls
		// again. targetBalls is left as is, so the target objects are reused.
		for (int q=0; q<maxInScreen; q++) 
		{
			ballInScreen[q] = null;
			ballStarted[q] = false;
			trailBalls[q] = null;
		}
			
		EnqueueBalls();
	}
	
	// Kick the fucking ball, bitch!!!
	void Kick ()
	{
		ballTimer = 0;
		
		// Balls can be freed out of order, so the next slot may still hold a live ball; the Update
		// guard currentInScreen < maxInScreen keeps one slot free.
		while (ballInScreen[indexBall] != null)
		{
			indexBall = (indexBall + 1) % maxInScreen;
		}
		
		// randomB is 0 to 99: 0–59 gives PallaFruit, 60–79 a bomb and 80–99 lightning, so 60%, 20%
		// and 20%.
		int randomB = Random.Range(0, 100);
		if (randomB < 60)
		{
			// The chosen queue must hold an idle ball here, because Dequeue on an empty Queue
			// throws.
			ballInScreen[indexBall] = palloniGiusti.Dequeue();
			giustiInScreen++;
		}
		else if (randomB < 80)
		{
			ballInScreen[indexBall] = palloniBomba.Dequeue();
		}
		else if (randomB < 100)
		{
			ballInScreen[indexBall] = palloniLightning.Dequeue();
		}
		
		// A name of tag plus slot lets GetBallIndex recover the slot from a raycast hit;
		// PallaFruitBomba3 maps to slot 3.
		ballInScreen[indexBall].name = ballInScreen[indexBall].tag + indexBall;
		ballInScreen[indexBall].transform.position = startBallPos;
		ballInScreen[indexBall].transform.localScale = startBallScale;
		ballInScreen[indexBall].collider.enabled = true;
		
		Transform ballBase = ballInScreen[indexBall].transform.GetChild(0);
		ballBase.renderer.enabled = true;
		
		// The cut version stays hidden and unrotated until SwipedBall shows it.
		ballCutInScreen[indexBall] = ballBase.Find("PallaCut");
		ballCutInScreen[indexBall].transform.localEulerAngles = Vector3.zero;
		ballCutInScreen[indexBall].gameObject.SetActive(false);
		
		trailBalls[indexBall] = ballInScreen[indexBall].GetComponent<TrailRenderer>();
		trailBalls[indexBall].enabled = true;
		
		
		swipedBalls[indexBall] = false;
		
		float randomX = Random.Range(-15f, 15f);
		
		// Starting SmoothDamp velocity: a random sideways spread of ±15 and a forward 5, both
		// scaled by the start object's size.
		velocityBalls[indexBall] = new Vector3 (randomX * pallaStart.localScale.x, 0, 5 * pallaStart.localScale.z);
		smoothTimeBalls[indexBall] = Random.Range(0.2f, 1);
		// Shorter smooth times and intervals speed up the kick clip; smooth time 0.5 with interval
		// 2 gives 1.5 + 0.5 + 0.5 = 2.5.
		calciatore.animation["TiroFruit"].speed = 1.5f + (1 - smoothTimeBalls[indexBall]) + (1/nextBall);
		calciatore.animation.Play("TiroFruit");
		calciatore.animation.PlayQueued("IdleFruit");
		
		
		// target sulla facciata piano
		
		float randomYPos = Random.Range(-4f, 4f);
		float randomXPos = Random.Range(-4f, 4f);
		
		// Each slot gets an empty target object on its first kick and reuses it after.
		Transform targetBall = targetBalls[indexBall];
		if (targetBall == null)
		{
			targetBall = new GameObject().transform;
		}
		// The target sits on the plane at a random ±4 in its local x and z.
		targetBall.parent = pianoCamera;
		targetBall.localPosition = new Vector3(randomYPos, 0, randomXPos);
		targetBalls[indexBall] = targetBall;
		
		currentInScreen++;
		indexBall++;
		
		// Slots are filled round-robin, skipping any whose ball is still live.
		if (indexBall >= maxInScreen)
		{
			indexBall = 0;
		}
	}
	
	public void KickedBall ()
	{
		// chiamata da un keyframe per applicare la forza dopo quando il piede esce dalla palla
		// sennò sembra faccia prima parabola
		
		int lastBallIndex = indexBall - 1;
			
		if (lastBallIndex < 0)
		{
			lastBallIndex = maxInScreen - 1;
		}
		
		// A reset between the kick and this event has already taken the ball back.
		if (ballInScreen[lastBallIndex] == null)
		{
			return;
		}
		
		audioScript.KickSound();
		// Until this flag is set, Update does not move the ball and SwipedBall ignores it.
		ballStarted[lastBallIndex] = true;
			
		Transform ballBase = ballInScreen[lastBallIndex].transform.GetChild(0);
		// Spin impulse around a diagonal axis, scaled by the start object's size.
		ballBase.rigidbody.AddTorque((Vector3.right + Vector3.up)* 20 * pallaStart.localScale.x,ForceMode.Impulse);
	}
	
	void GameOverFunc ()
	{
		// gameOver stops spawning, ball movement and swipe input in Update until SetLevels clears
		// it.
		gameOver = true;
		// A level change still pending would start the next level behind the game-over menu.
		StopAllCoroutines();
		
		audioScript.LoseSound();
		// randomWin is 1 or 2.
		int randomWin = Random.Range (1, 3);
		calciatore.animation.Play("KickerWin"+randomWin);
		calciatore.animation.PlayQueued("IdleAnimations");
		
		menuGUIScript.GameOver();
	}
	
	void YouWinFunc()
	{
		// Freezes play the same way as a loss but shows the win menu instead.
		gameOver = true;
		menuGUIScript.YouWin();
	}
	
	/// <summary>
	/// Handles a ball that reached its target. Disabling the collider first stops Update from
	/// starting this again for the same ball. A PallaFruit ball cracks the plane with the next
	/// crashScreen texture and counts an error, then either ends the game or returns to its queue
	/// after 0.2 seconds; bombs and lightning balls are only pooled.
	/// </summary>
	IEnumerator ArrivedBall (int ballIndex)
	{
		GameObject ball = ballInScreen[ballIndex];
		ball.transform.GetChild(0).rigidbody.angularVelocity = Vector3.zero;
		ball.collider.enabled = false;
		
		if (ball.tag == "PallaFruit")
		{
			pianoCamera.renderer.material.mainTexture = crashScreen[errori];
			errori++;
			audioScript.GlassCrack();
			menuGUIScript.SetRed(errori);
			Handheld.Vibrate();
			
			// A small random texture offset that Update's shake step eases back to zero.
			pianoCamera.renderer.material.mainTextureOffset = new Vector2(Random.Range(0.01f, 0.02f), Random.Range(0.01f, 0.02f));
			shakeCamera = true;
				
			if (errori >= crashScreen.Length)
			{
				// On the last allowed error, the crash effect appears at the ball and the ball
				// moves under crashBall's parent before game over.
				crashBall.transform.position = ball.transform.position;
				crashBall.SetActive(true);
				ball.transform.parent = crashBall.transform.parent;
				GameOverFunc();
				yield break;
			}
			
			// CheckEnd runs before the wait, so a level can end on a missed ball too.
			CheckEnd();
			yield return new WaitForSeconds(0.2f);
			palloniGiusti.Enqueue(ball);
		}
		else if (ball.tag == "PallaFruitBomba")
		{
			palloniBomba.Enqueue(ball);
		}
		else if (ball.tag == "PallaFruitLightning")
		{
			palloniLightning.Enqueue(ball);
		}
		
		RepoolBall(ballIndex);
		
	}
	
	/// <summary>
	/// Reads the slot back from the name Kick gave: PallaFruit7 without its tag leaves 7. The name
	/// must still hold the slot number for int.Parse to succeed.
	/// </summary>
	int GetBallIndex (GameObject ball)
	{
		return int.Parse(ball.name.Replace(ball.tag, string.Empty));
	}
	
	/// <summary>
	/// Cuts a started ball: hides its mesh, shows the PallaCut child turned toward the second
	/// camera and rolled by the swipe angle, and disables the collider so later rays pass through.
	/// PallaFruit scores and may end the level, a bomb ends the game, and lightning shortens the
	/// kick interval. For anything other than bombs, Update frees the slot once the cut animation
	/// stops.
	/// </summary>
	void SwipedBall (GameObject ball)
	{
		
		int index = GetBallIndex(ball);
		
		if ( ballStarted[index] )
		{
			swipedBalls[index] = true;
			
			Transform ballBase = ball.transform.GetChild(0);
			ballBase.renderer.enabled = false;
			ballBase.rigidbody.angularVelocity = Vector3.zero;
			ballCutInScreen[index].LookAt(secondCamera.transform, secondCamera.transform.right);
			Vector3 cacheEuler = ballCutInScreen[index].localEulerAngles;
			// Taking angle + 90 off z lines the cut up with the swipe; a horizontal swipe (angle
			// 0) takes 90 degrees off.
			ballCutInScreen[index].localEulerAngles = new Vector3(cacheEuler.x, cacheEuler.y, cacheEuler.z - (angle+90));
			ballCutInScreen[index].gameObject.SetActive(true);
			
			ball.collider.enabled = false;
			
			if (ball.tag == "PallaFruit")
			{
				palloniGiusti.Enqueue(ball);
				audioScript.CutSound();
				swipedGiusti++;
				menuGUIScript.SetGreen(swipedGiusti);
				
				CheckEnd();
			}
			else if (ball.tag == "PallaFruitBomba")
			{
				palloniBomba.Enqueue(ball);
				GameOverFunc();
				
				Vector3 screenPoint = secondCamera.WorldToScreenPoint(ball.transform.position);
				gameOverExplosion.transform.position = secondCamera.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 2));
				gameOverExplosion.SetActive(true);
				audioScript.ExplosionSound();
				// A bomb frees its slot at once, since Update no longer runs the per-ball loop
				// after game over.
				RepoolBall(index);
			}
			else if (ball.tag == "PallaFruitLightning")
			{
				palloniLightning.Enqueue(ball);
				audioScript.LightningBall();
				// Restarting the coroutine by name means a second lightning ball extends the fast
				// period to three seconds from the latest cut instead of stacking.
				StopCoroutine("LightningBall");
				StartCoroutine("LightningBall");
			}
		}
	}
	
	IEnumerator LightningBall ()
	{
		nextBall = lightningNextBall;
		yield return new WaitForSeconds(3);
		nextBall = realNextBall;
	}
	
	/// <summary>
	/// Frees a slot: drops the slot number from the name, parks the ball at local (1000,1000,1000),
	/// clears the slot and disables its trail. Callers enqueue the ball themselves.
	/// </summary>
	void RepoolBall (int ballIndex)
	{
		currentInScreen--;
		ballInScreen[ballIndex].name = ballInScreen[ballIndex].tag;
		ballInScreen[ballIndex].transform.localPosition = Vector3.one * 1000;
		ballInScreen[ballIndex] = null;
		ballStarted[ballIndex] = false;
		trailBalls[ballIndex].enabled = false;
		trailBalls[ballIndex] = null;
	}
	
	void Update ()
	{
		// The level banner appears once per level, because SetLevels clears levelLabel.
		if (!levelLabel && startGame && !menuGUIScript.tutorialing)
		{
			levelLabel = true;
			menuGUIScript.ShowMessage(menuGUIScript.langsys["level"].ToString() + " " + (level+1));
			menuGUIScript.SetGreen (0);
			menuGUIScript.SetRed (0);
		}
				
		if (shakeCamera)
		{
			// Eases the offset about ten times per second toward zero, and the shake stops once x
			// drops below 0.001.
			pianoCamera.renderer.material.mainTextureOffset = Vector2.Lerp(pianoCamera.renderer.material.mainTextureOffset, Vector2.zero, Time.deltaTime*10);
			if (pianoCamera.renderer.material.mainTextureOffset.x < 0.001f)
			{
				shakeCamera = false;
			}
		}
		
		
		// aspetto un po' che e' inziato il tutto e che parte con la prima palla
		
		if (timer < 1)
		{
			// timer only advances while a card is tracked and no tutorial runs; SetLevels zeroes
			// it, so each level waits one second before its first kick.
			if (startGame && !menuGUIScript.tutorialing)
			{
				timer += Time.deltaTime;
			}
		}
		else
		{
			// se sono passati xs scodo un'altra palla in scena
			
			if (ballTimer > nextBall && currentInScreen < maxInScreen && !gameOver && giustiInScreen < nGiustiMax)
				{
					// Kicks need the interval to have passed, a free slot, play not over and
					// PallaFruit balls left for the level. ballTimer grows only on frames without
					// a kick, and Kick zeroes it.
					Kick();
				}
				else
				{
					ballTimer += Time.deltaTime;
				}
	
			if (!gameOver)
			{
				
				
				// applico alle palle una SmoothDamp per farle muovere verso un target invisibile, montato sul piano
				for (int b = 0; b < maxInScreen; b++)
				{
					// Balls that are waiting for KickedBall stay at the start point.
					if (ballInScreen[b] != null && ballStarted[b])
					{	
						ballInScreen[b].transform.position = Vector3.SmoothDamp(ballInScreen[b].transform.position, 
																				targetBalls[b].position,
																				ref velocityBalls[b], 
																				smoothTimeBalls[b]);
						// A ball counts as arrived within 10 units of its target while its
						// collider is still on. Swiped balls instead wait for their cut animation
						// to end before their slot is freed.
						if (swipedBalls[b] == false && Vector3.Distance(ballInScreen[b].transform.position, targetBalls[b].position) < 10 && ballInScreen[b].collider.enabled)
						{
							StartCoroutine(ArrivedBall(b));
						}
						else if (swipedBalls[b] && !ballCutInScreen[b].animation.isPlaying)
						{
							RepoolBall(b);
						}
					}
				}
				
				
				// mi faccio una variabile globale del touch/mouse giusto da usare dopo su tutte le funzioni seguenti
				// così non ricopio il codice ogni volta.
			
				
				if (Input.touchCount > 0)
				{
					// Touch takes priority over the mouse; both are normalised for the swipe
					// length and kept in pixels for rays.
					panInput = new Vector3(Input.GetTouch(0).position.x/Screen.width, Input.GetTouch(0).position.y/Screen.height, 0);
					panInputPixel = Input.GetTouch(0).position;
				}
				else if (Input.GetMouseButton(0))
				{
					panInput = new Vector3(Input.mousePosition.x/Screen.width, Input.mousePosition.y/Screen.height, 0);
					panInputPixel = Input.mousePosition;
				}	
					
				// INPUT
	
				if (Time.timeScale != 0)
				{
					// A new press restarts swipe length and angle tracking; a zero timeScale skips
					// input while paused.
					if ((Input.GetMouseButtonDown(0)) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
					{
						startTouch=panInput;
						lastTouch=panInput;
						swipeLength=0;
						angleLength = 0;
						angleTouch = startTouch;
					}
				}
	
				if (Time.timeScale != 0)
				{
					if ((Input.GetMouseButton (0)) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
					{
						Ray swipe = secondCamera.ScreenPointToRay (panInputPixel);
						
						
						currentTouch=panInput;
						
						// The finger trail follows the pointer at depth 8 in front of the finger
						// camera.
						fingerTrail.position = fingerCamera.ScreenToWorldPoint(new Vector3(panInputPixel.x, panInputPixel.y, 8));
						
						
						// The angle is retaken after each further 0.2 of travel. Atan of dy/dx
						// yields -90 to 90 degrees, so a swipe of 0.1 up and 0.1 right gives 45,
						// and left and right swipes share angles.
						if (angleLength + 0.2f < swipeLength)
						{
							angle = Mathf.Atan ((currentTouch.y - angleTouch.y) /(currentTouch.x - angleTouch.x )) * Mathf.Rad2Deg;
							angleTouch = currentTouch;
							angleLength = swipeLength;
						}
							
						// Adds the step length, so the value measures the path travelled, not the
						// straight distance.
						swipeLength += Vector3.Distance(currentTouch, lastTouch);
						lastTouch=currentTouch;
						// QUI SWIPE
							
						RaycastHit hitInfo;
						
						// A hit only cuts after 0.2 of travel, so a plain tap never cuts.
						if (Physics.Raycast(swipe, out hitInfo) && swipeLength > 0.2f)
						{
							SwipedBall(hitInfo.transform.gameObject);
						}
					
					}
				}
			}
		}
	}
	
	public void TrackedCard (GameObject card)
	{
		startGame = true;
		// The tracked object becomes the kicker whose animations Kick, NewLevel and GameOverFunc
		// play.
		calciatore = card;
		ResetGame();
	}
	
	public void LostCard ()
	{
		// ResetGame runs before startGame is cleared; with startGame false the timer stays at 0,
		// so no kicks happen until a card is tracked again.
		ResetGame();
		startGame = false;
	}
}
