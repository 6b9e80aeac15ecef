/*
 * Runs the levels of a juggling game. Pooled cubes ride a moving grid toward lane triggers, and
 * the player releases the matching on-screen button while a cube is inside. SetLevels builds a
 * level from the level number. Update checks for loss and completion, reads input and moves the
 * grid, and starts the PalleggiLoop coroutine once the cubes arrive. CollisionCubes writes the two
 * lane arrays and calls RepositionBall and MissButton. TrackedCard must run before play begins.
 */
using UnityEngine;
using System.Collections;

public class SetLevel : MonoBehaviour {

	public int numCube = 5;
	public GameObject calciatore;
	public int level;
	public GameObject griglia;
	public GameObject cubePrefab;
	public float grigliaSpeedIncrement;
	public float grigliaSpeed = 1f;
	public int offsetCube = 10;
	public GameObject pallone;
	public Transform[] mosse;
	public Camera GUICamera;
	public Sprite[] clickedButtons;
	private SpriteRenderer[] buttons;
	private ParticleSystem[] buttonGood;
	private ParticleSystem[] buttonMiss;
	public GameObject aduken;
	public int maxMiss = 1;
	private int numButtons = 5;

	/// <summary>
	/// True from the moment a cube enters lane i's trigger until it leaves or the button is
	/// released on it; a release while this is false counts as a miss.
	/// </summary>
	[HideInInspector]
	public bool[] arrayBoolButtons;
	
	[HideInInspector]
	public int dimPos;

	public float currentGrigliaSpeed;
	private int startGriglia = 8;
	
	private ObjectRecycler cubePool;
	[HideInInspector]
	public int totEseguiti;
	
	private int indexPosCalc;
	/// <summary>
	/// Set on game over and on level completion alike. While it is true, Update skips input and
	/// grid motion, and PalleggiLoop stops after its current step.
	/// </summary>
	private bool errore;

	/// <summary>
	/// True while a cube in lane i has had no good press. A good press clears it; if it is still
	/// set when the cube leaves, CollisionCubes charges a miss.
	/// </summary>
	[HideInInspector]
	public bool[] arrayOkPressed;
	
	private Animator anim;
	
	private GameObject livello;
	private GameObject collcu;

	
	[HideInInspector]
	public int miss;
	[HideInInspector]
	public int good;
	[HideInInspector]
	public int totPalleggi;
	
	private System.Collections.Generic.List<GameObject> objectList;
	private Transform[] pallaModels;
	private bool startPalleggi;
	public float waitPalleggioNext;
	
	/// <summary>
	/// One lane from 1 to 5 for each juggle; it sets the cube's x offset and which mosse entry the
	/// ball and the kicker animation target.
	/// </summary>
	private int[] arrayPos;
	
	private liftBallPlane plane;
	private Animation calciatoreAnim;
	private lobBallGuitar lobBallScript;
	private float timer;
	private bool startGame;
	private bool levelLabel;
	
	private menuGUI menuGUIScript;
	private audioController audioScript;
	
	private ParticleEmitter[] adukenParticles;

	// Use this for initialization
	void Start () {		
		Screen.orientation = ScreenOrientation.Portrait;
		
		livello = GameObject.Find("Livello");
		collcu = GameObject.Find("CollisionCubes");
		
		lobBallScript = pallone.GetComponent<lobBallGuitar>();
		
		adukenParticles = aduken.GetComponentsInChildren<ParticleEmitter>();
		
		buttons = new SpriteRenderer[numButtons];
		buttonGood = new ParticleSystem[numButtons];
		buttonMiss = new ParticleSystem[numButtons];
		
		
		for(int i = 0; i < numButtons; i++) {
			buttons[i] = GameObject.Find("SpriteButtons/"+i).GetComponent<SpriteRenderer>();
			buttonGood[i] = buttons[i].transform.Find("Good").particleSystem;
			buttonMiss[i] = buttons[i].transform.Find("Miss").particleSystem;
		}
		
		plane = GameObject.Find("liftBallPlane").GetComponent<liftBallPlane>();		
		menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
		audioScript = GetComponent<audioController>();
		
		// SetLevels, reached through ResetGame, frees the pool and clears these arrays, so both
		// must exist before any reset.
		SetArrays();
		LoadPool();
	}
	
	public void ResetGame() {
		// A juggling loop or celebration still running from before the reset would run beside the
		// new one.
		StopAllCoroutines();
		level = 0;
		SetLevels();
	}

	
	/// <summary>
	/// Celebrates for 2 s and plays the win animation. After 3 s more it starts the next level or,
	/// past level index 9, shows the win screen.
	/// </summary>
	IEnumerator GotoNextLevel() {	
		for(int i = 0; i < 2; i++) {
			adukenParticles[i].emit = true;
		}
		
		audioScript.Hadoken();
		
		yield return new WaitForSeconds(2f);
		
		for(int i = 0; i < 2; i++) {
			adukenParticles[i].emit = false;
		}
		lobBallScript.ResetBall();
		pallone.SetActive(false);
		
		calciatore.animation.Play("KickerWin1");
		audioScript.WinSound();
		
		level++;
		
		
		yield return new WaitForSeconds(3f);
		if(level > 9) {
			menuGUIScript.YouWin();
		}
		else SetLevels();
	}

	private void SetLevels() {
		
		// Each level needs two more juggles: level 0 needs 10, level 3 needs 16.
		totPalleggi = 10 + 2 * level;
		
		lobBallScript.ResetBall();

		// Level 0 runs at grigliaSpeed. Later levels run at grigliaSpeed × (1.15 + 0.1 × level),
		// which is 1.35 × grigliaSpeed at level 2.
		if(level == 0) currentGrigliaSpeed = grigliaSpeed + grigliaSpeedIncrement * level;
		else currentGrigliaSpeed = grigliaSpeed + grigliaSpeed * 0.15f + grigliaSpeed * 0.1f * level;
		// The time the grid takes to travel one cube spacing; each juggle step lasts exactly this
		// long, e.g. offsetCube 10 at speed 2 gives 5 s.
		waitPalleggioNext = offsetCube / currentGrigliaSpeed;
		
		cubePool.freeAllObjects();

	    LoadPos();
		LoadGriglia();
		
		//svuotaArray
		for(int i = 0; i < numButtons; i++) {
			arrayBoolButtons[i] = false;
			arrayOkPressed[i] = false;
		}
		
		levelLabel = false;
		errore = false;
		miss = 0;
		good = 0;
		indexPosCalc = 0;
		timer = 0f;
		pallone.transform.position = mosse[0].transform.position;
		pallone.rigidbody.useGravity = false;
		pallone.rigidbody.velocity = Vector3.zero;
		pallone.collider.enabled = false;
		startPalleggi = false;
		plane.fire = false;
		
		for(int i = 0; i < 2; i++) {
			adukenParticles[i].emit = false;
		}
	}
	
	private void LoadGriglia() {
		griglia.transform.position = livello.transform.position;
		totEseguiti = 0;
		GameObject tempCube;
		for(int i = 0; i < numCube; i++) {
			tempCube = cubePool.nextObject();
			tempCube.transform.parent = griglia.transform;

			tempCube.GetComponentInChildren<ParticleSystem>().Stop();
			
			// RepositionBall reads totEseguiti before the increment, so the cubes take slots 0 to
			// 4, at z 8, 18, 28, 38 and 48 with the default offsets.
			RepositionBall(tempCube);

			totEseguiti++;
		}
	}
	
	public void RepositionBall(GameObject ball) {
		
		// The last cubes show particles when they rise: with totPalleggi 10, fire turns on once
		// totEseguiti reaches 8.
		if(totEseguiti > totPalleggi - 3) {
			plane.fire = true;
		}
		
		// Below 6 the slot is totEseguiti itself; from 6 on it is totEseguiti − 1. LoadGriglia
		// fills slots 0–4, the first trigger exit (count 6) gives slot 5, and the next exits give
		// 6, 7 and so on.
		int indexFirst = totEseguiti - 1;
		if(indexFirst < 5) indexFirst = totEseguiti;
		float lScale = indexFirst * offsetCube + startGriglia;
		// x is the lane minus 3, so lanes 1–5 sit at −2 to 2; the child model stays hidden until
		// liftBallPlane shows it.
		ball.transform.localPosition = new Vector3(arrayPos[indexFirst] - 3, 0.4f, lScale);
		ball.transform.GetChild(0).renderer.enabled = false;
	}

	
	//setta gli array a zero
	private void SetArrays() {
		arrayBoolButtons = new bool[numButtons];
		arrayOkPressed = new bool[numButtons];
		
		for(int i = 0; i < numButtons; i++) {
			arrayBoolButtons[i] = false;
			arrayOkPressed[i] = false;
		}
	}
	
	//setta l'ordine delle pallonate da fare nel livello
	private void LoadPos() {
		dimPos = totPalleggi;
		arrayPos = new int[dimPos];
		for(int i = 0; i < dimPos; i++) {
			arrayPos[i] = Random.Range(1, 6);
		}
	}
	
	//carica pool cubi
	private void LoadPool() {
		cubePool = new ObjectRecycler(cubePrefab, numCube);
		objectList = cubePool.getObjectList();
		
		pallaModels = new Transform[numCube];
		for(int i = 0; i < numCube; i++) {
			pallaModels[i] = objectList[i].transform.Find("pallaModel");
		}
	}



	//pressione di un bottone alla volta
	private void checkButton(int i) {
		
		//se è stato pressato
		if(arrayBoolButtons[i]) {
			
			buttonGood[i].Play();
			
			audioScript.RightGuitar();
			arrayBoolButtons[i] = false;
			arrayOkPressed[i] = false;
			good++;
			
			menuGUIScript.SetGreen(good);
		}
		else {
			MissButton(i);
		}

	}
	
	public void MissButton(int i) {
		buttonMiss[i].Play();

		audioScript.WrongGuitar();
		miss++;
		
		menuGUIScript.SetRed(miss);
	}
	

	
	/// <summary>
	/// Each step lasts waitPalleggioNext: 6/20 of it for the kicker's move, then the kick, then the
	/// remaining 14/20 before the next lane.
	/// </summary>
	IEnumerator PalleggiLoop() {
		//fa palleggiare in loop finché il player non sbaglia
		for(int i = 0; i < dimPos; i++) {
			
			
			indexPosCalc = arrayPos[i];
			
			// The kicker animates from the previous lane, arrayPos[i − 1], so step 0 has no kicker
			// move and the ball starts at mosse[0].
			if(i > 0) {
				PalleggioCalciatore(i);
			}
			

			yield return new WaitForSeconds(waitPalleggioNext / 20f * 6f);
		
			PalleggioPalla(indexPosCalc);
	
			yield return new WaitForSeconds(waitPalleggioNext / 20f * 14f);
			
			
			if(errore) {
				//visto che c'è stato un errore, esci
				break;
			}
			
		}
		
		
		if((!errore)) {
			PalleggioCalciatore(dimPos);
	
			yield return new WaitForSeconds(waitPalleggioNext / 20f * 6f);
		
			PalleggioPalla(0);
	
			yield return new WaitForSeconds(waitPalleggioNext / 20f * 14f);

		}
		else {
			yield return new WaitForSeconds(1f);
			
		}
	}			

	private void PalleggioCalciatore(int index) {
		
		float tempTime;
		
		
		// Sets the animation speed to 0.84 × wait above 1 s and to 2 × wait otherwise, e.g. 5 s
		// gives 4.2 and 0.8 s gives 1.6.
		if(waitPalleggioNext > 1f) {
			tempTime = waitPalleggioNext * 0.84f;
		}
		else {
			tempTime = waitPalleggioNext / 0.5f;
		}
					
		calciatoreAnim[("Palleggio"+(mosse[arrayPos[index -1]]).name)].speed = tempTime;
		calciatoreAnim.CrossFade("Palleggio"+(mosse[arrayPos[index -1]]).name, 0.1f);
		
		calciatoreAnim["PalleggioIdle"].speed = tempTime;
		calciatoreAnim.CrossFadeQueued("PalleggioIdle", 0.1f);
		
	}	
	
	//metodo che muove la pallina verso la posizione
	private void PalleggioPalla(int index) {
		lobBallScript.ResetBall();
		lobBallScript.targetPosition = mosse[index].position;
		// The lob lands just before the step ends, and its height scales with wait: 5 s gives a
		// 4.8 s lob 250 high.
		lobBallScript.lobTime = waitPalleggioNext * 0.96f;
		lobBallScript.lobHeight = waitPalleggioNext * 1000f / 20f;
		lobBallScript.MoveBall();
		
		audioScript.KickSound();
	}

	void Update () {
		
		if(!levelLabel && startGame && !menuGUIScript.tutorialing) {
			levelLabel = true;
			menuGUIScript.ShowMessage(menuGUIScript.langsys["level"].ToString() + " " + (level + 1));
			menuGUIScript.SetGreen(0);
			menuGUIScript.SetRed(0);
		}
		
		// For one second after a start or reset, only the timer runs. It stays frozen while
		// startGame is false or the tutorial is showing.
		if(timer < 1f) {
			if(startGame && !menuGUIScript.tutorialing) {
				timer += Time.deltaTime;
			}
		}
		else if((miss > maxMiss) && !errore) {
			pallone.SetActive(false);
			errore = true;
			audioScript.LoseSound();
			menuGUIScript.GameOver();
			int rand = Random.Range(1, 4);
			calciatore.animation.Play("KickerLose"+rand);
			calciatoreAnim.CrossFadeQueued("PalleggioIdle", 0.1f);
		}
	    else if(((totEseguiti - numCube) >= totPalleggi) && !errore) {
			errore = true;
			StartCoroutine(GotoNextLevel());
		}
		else if(!errore) {

			
			if(Time.timeScale != 0) {
				//rilevamento input mouse/touch e controllo del suo significato
				if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Ended))) {
					Ray ray;
					if(Input.touchCount > 0) {
						ray = GUICamera.ScreenPointToRay(Input.GetTouch(0).position);
					}
					else {
						ray = GUICamera.ScreenPointToRay(Input.mousePosition);
					}
					RaycastHit hit;
	
					// Only colliders on layer 13 within 50 units count, and the name of the hit
					// object is parsed as its button index.
					if (Physics.Raycast(ray, out hit, 50.0f, 1<<13))
					{
						int buttonHit = int.Parse(hit.transform.name);
						
						buttons[buttonHit].sprite = clickedButtons[buttonHit + 5];
						
						if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
							checkButton(buttonHit);
						}
					}
				}					
				else {
					for(int i = 0; i < numButtons; i++) 
						buttons[i].sprite = clickedButtons[i];
				}
			}
			else {
				for(int i=0; i < numButtons; i++) {
					buttons[i].sprite = clickedButtons[i];
				}				
			}
			
			
			// Moves the grid backward along its forward axis at currentGrigliaSpeed units per
			// second, carrying the cubes toward the triggers.
			griglia.transform.Translate(-griglia.transform.forward * Time.deltaTime * currentGrigliaSpeed, Space.World);
			
			for(int i=0; i < numCube; i++) {
				pallaModels[i].Rotate(-pallaModels[i].right * 80f * currentGrigliaSpeed * Time.deltaTime, Space.World);
			}
			
			if(!startPalleggi) {
				// Juggling starts once the first pooled cube comes within offsetCube of the
				// trigger along z.
				if((Mathf.Abs(collcu.transform.position.z - objectList[0].transform.position.z) <=offsetCube)) {
					
					startPalleggi = true;
					pallone.SetActive(true);
					audioScript.StartSound();
					StartCoroutine(PalleggiLoop());
				}
			}
		}
	}
	
	/// <summary>
	/// Update uses calciatoreAnim and startGame, so this must run before play begins.
	/// </summary>
	public void TrackedCard(GameObject card) {
		calciatore = card;
		calciatoreAnim = calciatore.animation;
		calciatoreAnim.Play("PalleggioIdle");
		startGame = true;
		ResetGame();
	}
	
	/// <summary>
	/// Clearing startGame freezes the Update timer, so nothing plays until a card is tracked again.
	/// </summary>
	public void LostCard() {
		ResetGame();
		startGame = false;
	}
}
