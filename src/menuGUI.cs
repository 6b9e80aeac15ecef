/*
 * Drives the on-screen overlay for four mini-game scenes. It sizes GUITexture and GUIText elements
 * from the screen dimensions, shows or hides them as a card is found or lost, and turns button
 * taps into pause, retry, back and share actions. Start looks up the child elements, then uses the
 * loaded scene name to choose the game controller, the language tables and the prefs keys. Game
 * controllers call SetGreen and SetRed during play and GameOver or YouWin at the end; TakenTarget,
 * NoTarget and EndTutorial move the overlay between scan, tutorial and play states. Update reacts
 * to a press followed by a release over a button, linked through the shared pressing flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class menuGUI : MonoBehaviour
{

	/// <summary>
	/// Fraction of Screen.width used as the pause button's side length: a 1000-pixel-wide screen
	/// with dim 0.1 gives a 100-pixel square.
	/// </summary>
	public float dim;

	/// <summary>
	/// Shown on the pause button while the game is paused; pauseTexture, read from the button in
	/// Start, puts the normal look back.
	/// </summary>
	public Texture playTexture;
	/// <summary>
	/// retryPush, backPush, gameOverPush and facebookPush are the pressed looks, swapped in for 0.2
	/// seconds by clickButton or the share handler.
	/// </summary>
	public Texture retryPush;
	public Texture backPush;
	public Texture gameOverPush;
	public Texture facebookPush;

	GUITexture pauseButton;
	GUITexture backButton;
	GUITexture retryButton;
	GUITexture gameOver;
	GUITexture label;
	GUITexture pointsRecord;
	GUITexture loading;
	GUITexture facebookButton;
	GUITexture facebookLightButton;
	GUITexture greenGUI;
	GUITexture redGUI;
	GUITexture scan;
	GUITexture title;
	
	GUIText gameOverText;
	GUIText labelText;
	GUIText pointsText;
	GUIText recordText;
	GUIText titleText;
	GUIText wrongTargetText;
	GUIText greenGUIText;
	GUIText redGUIText;
	
	/// <summary>
	/// Each button's scene texture, read in Start before anything swaps it, so clickButton and
	/// FacebookClick can restore it.
	/// </summary>
	Texture pauseTexture;
	Texture retryTexture;
	Texture backTexture;
	Texture gameOverTexture;
	Texture facebookTexture;
	
	/// <summary>
	/// Set to 0 by RetryRestart and by each card detection outside the end screen; SetGreen and
	/// SetRed change it, and EndGame displays it and compares it with record.
	/// </summary>
	int punteggio;
	int record;
	int tutorialNum;
	/// <summary>
	/// Set by a press over any enabled button and cleared by the next release over an enabled
	/// button, so it records that a press happened but not which button got it.
	/// </summary>
	private bool pressing = false;
	
	/// <summary>
	/// Extra scene cameras that stay off until play starts; only the four scene branches in Start
	/// fill this array.
	/// </summary>
	Camera[] otherCamera;
	SetLevel zControllerGuitar;
	giocoParate zControllerParate;
	giocoRigori zControllerRigori;
	GiocoFruit zControllerFruit;
	tutorialNew tutorial;
	
	public FacebookKA facebook;
	AudioSource[] allAudioSources;
	
	/// <summary>
	/// True while the tutorial runs after a detection, so NoTarget knows to shut it down if the
	/// card is lost.
	/// </summary>
	[HideInInspector]
	public bool tutorialing;
	/// <summary>
	/// Set by EndTutorial; while it stays false, each detection in this scene starts the tutorial
	/// again.
	/// </summary>
	[HideInInspector]
	public bool tutorialOnce;
	
	/// <summary>
	/// fader moves between 0 and 1 to pulse the share highlight; dir true means it is falling.
	/// </summary>
	private float fader;
	private bool dir;
	
	/// <summary>
	/// Colour the wrong-target text is blending toward; Update switches it between red and white.
	/// </summary>
	Color endColor = Color.red;
	bool colordir;
	
	GameObject zolletta;
	Renderer palloneGuitar;
	NetMath netScript;
	[HideInInspector]
	public Hashtable lang;
	[HideInInspector]
	public Hashtable langsys;
	[HideInInspector]
	public string tutorial01;
	[HideInInspector]
	public string tutorial02;
	/// <summary>
	/// "0" to "3" depending on the scene, forming prefs keys such as game_0_record and
	/// game_0_tutorialNum.
	/// </summary>
	string giocoIndex;
	
	/// <summary>
	/// Collected once here, so PlayAllAudio and StopAllAudio only affect sources that exist when
	/// this component wakes.
	/// </summary>
	void Awake(){
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}

	void Start(){
		GameObject netMath_GameObject = GameObject.Find("NetMath");
		facebook = netMath_GameObject.GetComponent<FacebookKA>();
		netScript = netMath_GameObject.GetComponent<NetMath>();
		
		// transform.Find returns null when no child has that name, so each path below must exist
		// under this object or the member access after it throws.
		tutorial = transform.Find("Tutorial").GetComponent<tutorialNew>();
		
		pauseButton = transform.Find("PauseButton").guiTexture;
		retryButton = transform.Find("RetryButton").guiTexture;
		backButton = transform.Find("BackButton").guiTexture;
		gameOver = transform.Find("GameOver").guiTexture;
		gameOverText = transform.Find("GameOver/GameOverText").guiText;
		label = transform.Find("Label").guiTexture;
		labelText = transform.Find("Label/LabelText").guiText;
		pointsRecord = transform.Find("PointsRecord").guiTexture;
		pointsText = transform.Find("PointsRecord/PointsText").guiText;
		recordText = transform.Find("PointsRecord/RecordText").guiText;
		facebookButton = transform.Find("FacebookButton").guiTexture;
		facebookLightButton = transform.Find("FacebookLightButton").guiTexture;
		loading = transform.Find("LoadingScene").guiTexture;
		scan = transform.Find("SCAN").guiTexture;
		greenGUI = transform.Find("GreenGUI").guiTexture;
		greenGUIText = transform.Find("GreenGUI/GreenGUIText").guiText;
		redGUI = transform.Find("RedGUI").guiTexture;
		redGUIText = transform.Find("RedGUI/RedGUIText").guiText;
		title = transform.Find("Title").guiTexture;
		titleText = transform.Find("Title/TitleText").guiText;
		wrongTargetText = transform.Find("WrongTargetText").guiText;
		
		// Read right after lookup, before any handler swaps textures, so these are the unpressed
		// looks.
		pauseTexture = pauseButton.texture;
		retryTexture = retryButton.texture;
		backTexture = backButton.texture;
		gameOverTexture = gameOver.texture;
		facebookTexture = facebookButton.texture;
		
		// riferimenti  images
		float dimension = Screen.width*dim;
		// Worked example: width 1000 and dim 0.1 give dimension 100, so the pause inset (0, -100,
		// 100, 100) is a 100-pixel square below its anchor. Retry and back get half that, 50
		// pixels.
		pauseButton.pixelInset = new Rect(0, -dimension, dimension, dimension);
		retryButton.pixelInset = new Rect(-Screen.width * 0.5f + dimension * 0.5f*1.790f, Screen.height * 0.5f - dimension * 0.5f*1.515f, dimension * 0.5f, dimension*0.5f);
		backButton.pixelInset = new Rect(-Screen.width * 0.5f + dimension * 0.5f*1.150f, Screen.height * 0.5f - dimension * 0.5f*2.477f, dimension * 0.5f, dimension*0.5f);
		// Sized from Screen.width alone, so the panel is always twice as wide as it is tall (900
		// by 450 on a 1000-pixel-wide screen), and the negative half offsets centre it on its
		// anchor.
		gameOver.pixelInset = new Rect(-Screen.width*0.45f, -Screen.width*0.225f, Screen.width*0.9f, Screen.width*0.45f);
		// Screen.width/13 divides two ints, so 1000 gives 76 before CeilToInt. The green and red
		// sizes use /9.4f, a float division, so 1000 gives 106.38, rounded up to 107.
		gameOverText.fontSize = Mathf.CeilToInt(Screen.width/13);
		gameOverText.pixelOffset = new Vector2(gameOverText.fontSize *0.7f, gameOverText.fontSize*0.45f);
		label.pixelInset = new Rect(-Screen.width*0.45f, -Screen.width*0.45f, Screen.width*0.9f, Screen.width*0.9f);
		labelText.fontSize = Mathf.CeilToInt(Screen.width/13);
		labelText.pixelOffset = new Vector2(0, labelText.fontSize * 0.45f);
        pointsRecord.pixelInset = new Rect(-Screen.width*0.235f, -Screen.width*0.409f, Screen.width*0.497f, Screen.width*0.497f);
        pointsText.fontSize = Mathf.CeilToInt(Screen.width*0.070f);
        pointsText.pixelOffset = new Vector2(0, -Screen.width*0.1033f);
        recordText.fontSize = Mathf.CeilToInt(Screen.width*0.0467f);
		recordText.pixelOffset = new Vector2(0, -Screen.width*0.1871f);
		facebookButton.pixelInset = new Rect(-Screen.width*0.4f, -Screen.width*0.6f, Screen.width*0.8f, Screen.width*0.4f);
	    facebookLightButton.pixelInset = new Rect(-Screen.width*0.4f, -Screen.width*0.6f, Screen.width*0.8f, Screen.width*0.4f);
		// The loading image is the only square sized by Screen.height, centred on its anchor.
		loading.pixelInset = new Rect(-Screen.height*0.5f, -Screen.height*0.5f, Screen.height, Screen.height);
		scan.pixelInset = new Rect(-Screen.width*0.5f, -Screen.width*0.5f, Screen.width, Screen.width);
		greenGUI.pixelInset = new Rect(-Screen.width*0.2f, -Screen.width*0.2f, Screen.width*0.2f, Screen.width*0.2f);
		greenGUIText.pixelOffset = new Vector2(-Screen.width*0.1f, -Screen.width*0.1f);
		greenGUIText.fontSize = Mathf.CeilToInt(Screen.width/9.4f);
		redGUI.pixelInset = new Rect(-Screen.width*0.2f, -Screen.width*0.2f, Screen.width*0.2f, Screen.width*0.2f);
		redGUIText.pixelOffset = new Vector2(-Screen.width*0.1f, -Screen.width*0.1f);
		redGUIText.fontSize = Mathf.CeilToInt(Screen.width/9.4f);
		title.pixelInset = new Rect(-Screen.width*0.45f, -Screen.width*1f, Screen.width*0.9f, Screen.width*0.9f);
		titleText.fontSize = Mathf.CeilToInt(Screen.width/16);
		titleText.pixelOffset = new Vector2(0, -titleText.fontSize*0.45f - Screen.width*0.5f);
		wrongTargetText.fontSize = Mathf.CeilToInt(Screen.width/17f);
		
		greenGUIText.text = "0";
		redGUIText.text = "0";
		
		// Hide every element that belongs to the pause, end, message, scan and play states; title,
		// titleText and pauseButton are left as the scene has them.
		retryButton.enabled = false;
		backButton.enabled = false;
		gameOver.enabled = false;
		gameOverText.enabled = false;
		label.enabled = false;
		labelText.enabled = false;
		pointsRecord.enabled = false;
		pointsText.enabled = false;
		recordText.enabled = false;
		facebookButton.enabled = false;
	    facebookLightButton.enabled = false;
		loading.enabled = false;
		scan.enabled = false;
		greenGUI.enabled = false;
		greenGUIText.enabled = false;
		redGUI.enabled = false;
		redGUIText.enabled = false;
		// zolletta is optional; when it exists, its renderer is hidden until a card is detected.
		zolletta = GameObject.Find("zolletta");
		if(zolletta != null){
			zolletta.renderer.enabled = false;
		}
		
		langsys = netScript.getLangFile("system");
		string secondaryTarget = string.Empty;

		// The scene name chooses the controller, the extra cameras, giocoIndex, the language table
		// and the langsys word put into the wrong-target message. The guitar scene also hides its
		// ball model and adds ButtonCamera.
		if(Application.loadedLevelName == "AR_GiocoParate"){
			zControllerParate = GameObject.Find("zGameControl").GetComponent<giocoParate>();
			otherCamera = new Camera[1];
			otherCamera[0] = GameObject.Find("SecondCamera").camera;
			giocoIndex = "0";
			lang = netScript.getLangFile("giocoParate");
			secondaryTarget = langsys["attaccante"].ToString ();
		} else if(Application.loadedLevelName == "AR_GiocoRigori"){
			zControllerRigori = GameObject.Find("zGameControl").GetComponent<giocoRigori>();
			otherCamera = new Camera[1];
			otherCamera[0] = GameObject.Find("SecondCamera").camera;
			giocoIndex = "1";
			lang = netScript.getLangFile("giocoRigori");
			secondaryTarget = langsys["portiere"].ToString ();
		} else if(Application.loadedLevelName == "AR_GiocoGuitar"){
			zControllerGuitar = GameObject.Find("zGameControl").GetComponent<SetLevel>();
			otherCamera = new Camera[2];
			otherCamera[0] = GameObject.Find("SecondCamera").camera;
			otherCamera[1] = GameObject.Find("ButtonCamera").camera;
			palloneGuitar = GameObject.Find("Pallone/pallaChild/pallaModel").renderer;
			palloneGuitar.enabled = false;
			giocoIndex = "2";
			lang = netScript.getLangFile("giocoGuitar");
			secondaryTarget = langsys["centrocampista"].ToString ();
		} else if(Application.loadedLevelName == "AR_GiocoFruit"){
			zControllerFruit = GameObject.Find("zGameControl").GetComponent<GiocoFruit>();
			otherCamera = new Camera[1];
			otherCamera[0] = GameObject.Find("SecondCamera").camera;
			giocoIndex = "3";
			lang = netScript.getLangFile("giocoFruit");
			secondaryTarget = langsys["difensore"].ToString ();
		}
		
		// In any other scene secondaryTarget stays empty, so the text is langsys["wrongTarget"]
		// alone.
		wrongTargetText.text = langsys["wrongTarget"] + secondaryTarget;
		wrongTargetText.enabled = false;
		
		tutorial01 = lang["tutorial"].ToString();
		tutorial02 = lang["tutorial2"].ToString();
		
		// Both values are stored as floats and rounded up, so a stored 3.0 becomes 3.
		record = Mathf.CeilToInt(netScript.ppGetFloat("game_"+giocoIndex+"_record"));
		tutorialNum = Mathf.CeilToInt(netScript.ppGetFloat("game_"+giocoIndex+"_tutorialNum"));
		titleText.text = lang["title"].ToString();
		
		PlayAllAudio();
		
		// Scene cameras stay off until TakenTimed or EndTutorial switches them on.
		foreach(Camera cam in otherCamera){
			cam.enabled = false;
		}
	}
	
	/// <summary>
	/// Shows punti, but each call with a nonzero value adds a flat 100 regardless of its size:
	/// calls with 1, 2 and 3 leave punteggio at 300. A call with 0 only updates the text.
	/// </summary>
	public void SetGreen(int punti){
		greenGUIText.text = "" + punti;
		if(punti != 0){
			punteggio += 100;
		}
	}
	
	/// <summary>
	/// Only the guitar scene takes off 50 per nonzero call, and punteggio can then go below zero;
	/// other scenes just update the text.
	/// </summary>
	public void SetRed(int punti){
		redGUIText.text ="" + punti;
		if(Application.loadedLevelName == "AR_GiocoGuitar"){
			if(punti != 0){
				punteggio -= 50;
			}
		}
	}
	
	/// <summary>
	/// GameOver and YouWin differ only in the heading text passed to EndGame.
	/// </summary>
	public void GameOver(){
		gameOverText.text = langsys["gameOver"].ToString();
		EndGame();
	}
	
	public void YouWin(){
		gameOverText.text = langsys["youWin"].ToString();
		EndGame();
	}
	
	/// <summary>
	/// Clearing pressing stops a press made before this moment from firing on the panel that now
	/// appears.
	/// </summary>
	void EndGame(){
		gameOver.enabled = true;
		gameOverText.enabled = true;
		pressing = false;
		
		pointsText.text = "" + punteggio;
		
		// The test is strictly greater: with record 400, a punteggio of 500 saves 500, while 400
		// saves nothing.
		if(punteggio > record){
			record = punteggio;
			netScript.ppSetFloat("game_"+giocoIndex+"_record", punteggio);
		}
		
		recordText.text = "" + record;
		
		pointsRecord.enabled = true;
		pointsText.enabled = true;
		recordText.enabled = true;
		facebookButton.enabled = true;
	    facebookLightButton.enabled = true;
	}
	
	/// <summary>
	/// Each frame runs the visual effects first, then detects a press, then checks each button for
	/// its release.
	/// </summary>
	void Update(){
		if(facebookLightButton.enabled){
		    // fader climbs by deltaTime to 1, which takes about a second, then dir flips and it
		    // falls back to 0. Alpha is fader*0.5, so the highlight peaks at half opacity.
		    if(!dir && fader < 1){
		        fader += Time.deltaTime;
		    }
		    else if(dir && fader > 0){
		        fader -= Time.deltaTime;
		    }
		    
		    if (fader <= 0){
		        dir = false;
		    } else if (fader >= 1){
		        dir = true;
		    }
		    
		    facebookLightButton.color = new Color(1, 1, 1, fader*0.5f);
		}
		
		if(wrongTargetText.enabled){
			// The Lerp factor deltaTime*3 only moves part of the way each frame. Red has green 0
			// and white has green 1, so the 0.1 and 0.9 thresholds flip the target before it is
			// reached, making the text blink.
			if(wrongTargetText.color.g < 0.1){
				endColor = Color.white;
			} else if(wrongTargetText.color.g > 0.9){
				endColor = Color.red;
			}
			wrongTargetText.color = Color.Lerp(wrongTargetText.color, endColor, Time.deltaTime*3);
		}
		
	    // The mouse and the first touch are tested separately; a press counts only if it lands on
	    // a button that is currently enabled.
	    if(Input.GetMouseButtonDown(0) && ((pauseButton.enabled && pauseButton.HitTest(Input.mousePosition)) ||
	    	(gameOver.enabled && gameOver.HitTest(Input.mousePosition)) ||
			(backButton.enabled && backButton.HitTest(Input.mousePosition)) ||
			(retryButton.enabled && retryButton.HitTest(Input.mousePosition)) ||
			(facebookButton.enabled && facebookButton.HitTest(Input.mousePosition)))
		       || (Input.touchCount > 0 &&  Input.GetTouch(0).phase == TouchPhase.Began && 
	        	((pauseButton.enabled && pauseButton.HitTest( Input.GetTouch(0).position ) == true) ||
				 (retryButton.enabled && retryButton.HitTest( Input.GetTouch(0).position ) == true) ||
				 (backButton.enabled && backButton.HitTest( Input.GetTouch(0).position ) == true) ||
				 (gameOver.enabled && gameOver.HitTest( Input.GetTouch(0).position ) == true) ||
				 (facebookButton.enabled && facebookButton.HitTest( Input.GetTouch(0).position ) == true)))
        ) {
			pressing = true;
		}

		// Releasing over the end panel acts as a retry.
		if(pressing && gameOver.enabled){
			if((Input.GetMouseButtonUp(0) && gameOver.HitTest (Input.mousePosition)) || 
					(Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Ended && gameOver.HitTest(Input.GetTouch(0).position)==true)){
				pressing = false;
				// RetryRestart sets Time.timeScale back to 1 before clickButton starts.
				// WaitForSeconds counts scaled time, so if the game were still paused the
				// 0.2-second wait would not end and the panels would stay up.
				RetryRestart();
				StartCoroutine(clickButton(gameOver, gameOverPush));
			}
		}

		// Back leaves the scene: it shows the loading image, stops the collected audio, then loads
		// "Mecanim".
		if(pressing && backButton.enabled){
			if((Input.GetMouseButtonUp(0) && backButton.HitTest (Input.mousePosition)) || 
					(Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Ended && backButton.HitTest(Input.GetTouch(0).position)==true)){
				pressing = false;
				loading.enabled = true;
				StopAllAudio();
				Application.LoadLevel("Mecanim");
			}
		}
		
		if(pressing && retryButton.enabled){
			if((Input.GetMouseButtonUp(0) && retryButton.HitTest (Input.mousePosition)) || 
					(Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Ended && retryButton.HitTest(Input.GetTouch(0).position)==true)){
				pressing = false;
				RetryRestart();
				StartCoroutine(clickButton(retryButton, retryPush));
			}
		}

		if(pressing && pauseButton.enabled){
			if((Input.GetMouseButtonUp(0) && pauseButton.HitTest (Input.mousePosition)) || 
					(Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Ended && pauseButton.HitTest(Input.GetTouch(0).position)==true)){
				pressing = false;
				// Whether backButton is visible serves as the paused state. If the end panel is
				// showing while back is visible, neither branch runs and the tap does nothing.
				if(!backButton.enabled){
					Time.timeScale = 0;
					pauseButton.guiTexture.texture = playTexture;
					backButton.enabled = true;
					retryButton.enabled = true;
				} else if(!gameOver.enabled){
					Time.timeScale = 1;
					pauseButton.guiTexture.texture = pauseTexture;
					backButton.enabled = false;
					retryButton.enabled = false;
				}
			}
		}
		
		if(pressing && facebookButton.enabled){
			if((Input.GetMouseButtonUp(0) && facebookButton.HitTest (Input.mousePosition)) || 
					(Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Ended && facebookButton.HitTest(Input.GetTouch(0).position)==true)){
				pressing = false;
				// The highlight is turned off and the pushed look shown; FacebookClick restores
				// the normal texture after 0.2 seconds.
				facebookLightButton.enabled = false;
				facebookButton.texture = facebookPush;
				
				// Title and description are built from two langsys pieces each, with punteggio
				// between them.
				facebook.PrintScore("http://qr.example/cardgame/",
					langsys["fb_title_0"].ToString()+punteggio+langsys["fb_title_1"].ToString(),
					langsys["fb_descr_0"].ToString()+ punteggio+ langsys["fb_descr_1"].ToString(),
					langsys["fb_capt"].ToString(),
					"http://collector.example/images/icon.png"
				);
				
				StartCoroutine(FacebookClick());
			}
		}
	}
	
	/// <summary>
	/// Resets only the scene controller, punteggio and the pause icon; the panels are hidden by
	/// clickButton after its delay.
	/// </summary>
	void RetryRestart(){
		pressing = false;
		Time.timeScale = 1;
		if(Application.loadedLevelName == "AR_GiocoParate"){
			zControllerParate.ResetGame();
		} else if(Application.loadedLevelName == "AR_GiocoGuitar"){
			zControllerGuitar.ResetGame();
		} else if(Application.loadedLevelName == "AR_GiocoRigori"){
			zControllerRigori.ResetGame();
		} else if(Application.loadedLevelName == "AR_GiocoFruit"){
			zControllerFruit.ResetGame();
		}
        punteggio = 0;
		pauseButton.guiTexture.texture = pauseTexture;
	}
	
	IEnumerator FacebookClick(){
		yield return new WaitForSeconds(0.2f);
		facebookButton.texture = facebookTexture;
	}
	
	/// <summary>
	/// Whichever button was pressed, all three textures are restored and every pause and end
	/// element is hidden after the delay.
	/// </summary>
	IEnumerator clickButton(GUITexture button, Texture clicked){
		button.texture = clicked;
		yield return new WaitForSeconds(0.2f);
		backButton.texture = backTexture;
		retryButton.texture = retryTexture;
		gameOver.texture = gameOverTexture;
		backButton.enabled = false;
		retryButton.enabled = false;
		gameOver.enabled = false;
		gameOverText.enabled = false;
		pointsRecord.enabled = false;
		pointsText.enabled = false;
		recordText.enabled = false;
		facebookButton.enabled = false;
	    facebookLightButton.enabled = false;
	}
	
	/// <summary>
	/// StopCoroutine with a string only stops coroutines started by that name, so both calls use
	/// "DeleteMsg". A new message restarts the 2-second timer, and the latest text stays for the
	/// full 2 seconds.
	/// </summary>
	public void ShowMessage(string msg){
		labelText.text = msg;
		label.enabled = true;
		labelText.enabled = true;
		StopCoroutine("DeleteMsg");
		StartCoroutine("DeleteMsg");
	}
	
	IEnumerator DeleteMsg(){
		yield return new WaitForSeconds(2);
		labelText.text = string.Empty;
		label.enabled = false;
		labelText.enabled = false;
	}
	
	void PlayAllAudio(){
		foreach(AudioSource aud in allAudioSources){
			aud.Play();
		}
	}
	
	void StopAllAudio(){
		foreach(AudioSource aud in allAudioSources){
			aud.Stop();
		}
	}
	
	/// <summary>
	/// The work runs in a coroutine so it can wait before changing the overlay.
	/// </summary>
	public void TakenTarget(GameObject calciatore, Transform imageTarget){
		StartCoroutine(TakenTimed(calciatore, imageTarget));
	}
	
	IEnumerator TakenTimed(GameObject calciatore, Transform imageTarget){
		// Waiting Time.deltaTime seconds delays the switch by about one frame.
		yield return new WaitForSeconds(Time.deltaTime);
		// Runs the tutorial when tutorialOnce is false or when the stored tutorialNum is above 5;
		// otherwise it goes straight to play, with cameras, pause button and counters shown.
		if(!tutorialOnce || tutorialNum > 5){
			tutorialing = true;
			tutorial.enabled = true;
			tutorial.TutorialON();
			pauseButton.enabled = false;
		} else {
			foreach(Camera cam in otherCamera){
				cam.enabled = true;
			}
			pauseButton.enabled = true;
			greenGUI.enabled = true;
			greenGUIText.enabled = true;
			redGUI.enabled = true;
			redGUIText.enabled = true;
		}
		scan.enabled = false;
		title.enabled = false;
		titleText.enabled = false;
		
		if(zolletta != null){
			zolletta.renderer.enabled = true;
		}
		
		// While the end panel is up, a new detection only restores visuals: punteggio, the panels
		// and the controller are left as they are.
		if(!gameOver.enabled){
			punteggio = 0;
			gameOver.enabled = false;
			gameOverText.enabled = false;
			label.enabled = false;
			labelText.enabled = false;
			pointsRecord.enabled = false;
			pointsText.enabled = false;
			recordText.enabled = false;
			facebookButton.enabled = false;
		    facebookLightButton.enabled = false;
			
			if(Application.loadedLevelName == "AR_GiocoParate"){
				zControllerParate.TrackedCard(calciatore, imageTarget);
			} else if(Application.loadedLevelName == "AR_GiocoGuitar"){
				// The guitar controller takes only the card, and its ball becomes visible again.
				zControllerGuitar.TrackedCard(calciatore);
				palloneGuitar.enabled = true;
			} else if(Application.loadedLevelName == "AR_GiocoRigori"){
				zControllerRigori.TrackedCard(calciatore, imageTarget);
			} else if(Application.loadedLevelName == "AR_GiocoFruit"){
				zControllerFruit.TrackedCard(calciatore);
			}
		}
	}
	
	/// <summary>
	/// The tutorial is shut down only if one was running, and the pause button comes back.
	/// </summary>
	public void NoTarget(){
		if(tutorialing){
			tutorialing = false;
			tutorial.TutorialOFF();
			tutorial.enabled = false;
			pauseButton.enabled = true;
		}
		foreach(Camera cam in otherCamera){
			cam.enabled = false;
		}
		// The penalty scene calls SpegniPorta, and the guitar scene hides its ball.
		if(Application.loadedLevelName == "AR_GiocoRigori"){
			zControllerRigori.SpegniPorta();
		} else if(Application.loadedLevelName == "AR_GiocoGuitar"){
			palloneGuitar.enabled = false;
		}
		
		if(zolletta != null){
			zolletta.renderer.enabled = false;
		}
		
		// If the end panel is showing it stays, and scan and title are not brought back, so the
		// result remains readable after the card is lost.
		if(!gameOver.enabled){
			scan.enabled = true;
			title.enabled = true;
			titleText.enabled = true;
			
			if(Application.loadedLevelName == "AR_GiocoParate"){
				zControllerParate.LostCard();
			} else if(Application.loadedLevelName == "AR_GiocoGuitar"){
				zControllerGuitar.LostCard();
			} else if(Application.loadedLevelName == "AR_GiocoRigori"){
				zControllerRigori.LostCard();
			} else if(Application.loadedLevelName == "AR_GiocoFruit"){
				zControllerFruit.LostCard();
			}
			
			gameOver.enabled = false;
			gameOverText.enabled = false;
			label.enabled = false;
			labelText.enabled = false;
			pointsRecord.enabled = false;
			pointsText.enabled = false;
			recordText.enabled = false;
			facebookButton.enabled = false;
		    facebookLightButton.enabled = false;
			greenGUI.enabled = false;
			greenGUIText.enabled = false;
			redGUI.enabled = false;
			redGUIText.enabled = false;
		}
	}
	
	/// <summary>
	/// Called when the tutorial finishes; it then shows the same play elements as TakenTimed's
	/// non-tutorial branch.
	/// </summary>
	public void EndTutorial(){
		tutorialing = false;
		tutorialOnce = true;
		// The pre-increment saves the new count: a stored 0 becomes 1.
		netScript.ppSetFloat("game_"+giocoIndex+"_tutorialNum", ++tutorialNum);
		foreach(Camera cam in otherCamera){
			cam.enabled = true;
		}
		pauseButton.enabled = true;
		greenGUI.enabled = true;
		greenGUIText.enabled = true;
		redGUI.enabled = true;
		redGUIText.enabled = true;
	}
	
	public void TakenWrongTarget(){
		StartCoroutine(TakenWrongTimed());
	}
	
	/// <summary>
	/// Uses the same one-frame delay as TakenTimed; NoWrongTarget hides the text at once, without a
	/// delay.
	/// </summary>
	IEnumerator TakenWrongTimed(){
		yield return new WaitForSeconds(Time.deltaTime);
		wrongTargetText.enabled = true;
	}
	
	public void NoWrongTarget(){
		wrongTargetText.enabled = false;
	}
}
