/*
 * Drives the on-screen interface of a scanning scene. Start looks up child GUI elements and scene
 * objects, sizes them from the screen and the dim factor, hides the transient ones and plays every
 * audio source cached in Awake. Update then runs a black fade, watches presses on the play,
 * collector and qr buttons and loads a scene when a press ends on one, and pulses a "+N" counter
 * whenever NetMath's oldcoll grows. Other scripts switch the visible state through TakenTarget,
 * NoTarget, FirstTouch and FirstPlay, and loading any scene stops the cached audio first.
 */
using UnityEngine;

using System.Collections;

public class mecanimGUI : MonoBehaviour {
	/// <summary>
	/// Fraction of screen width used as the side of the square buttons; an 800px-wide screen with
	/// dim 0.2 gives playSize 160.
	/// </summary>
	public float dim;
	/// <summary>
	/// Scene name loaded when a press ends on the enabled play button.
	/// </summary>
	public string stocazzo;
	GUITexture play, playLight, loading, collector, collectorLight, collTextbg, scan, scanTouch, blackFade, qr;
	GUIText collText, scanTouchText, playText, qrText;
	TextMesh touch3DText;
	/// <summary>
	/// fadeIn and fadeOut start a fade; fadedOut is cleared in the frame it completes, while
	/// fadedIn is not cleared anywhere in this class.
	/// </summary>
	public bool fadeIn, fadeOut, fadedIn, fadedOut;
	AudioSource[] allAudioSources;
	GameObject redArrow, playButton, noConnection;
	Renderer palla, video;
	CardParticleScript cardAnim;
	NetMath netmath;
	/// <summary>
	/// pressing records a press that began on a button; fonce stops the counter from being set up
	/// again until oldcoll grows.
	/// </summary>
	bool pressing, fonce;
	/// <summary>
	/// cacheOld is the last oldcoll shown; endAlpha is the alpha the counter text is currently
	/// moving toward.
	/// </summary>
	float cacheOld, endAlpha;
	System.Collections.Hashtable lang, langsys;
	
	// Use this for initialization
	void Awake(){
		// Only sources existing at Awake are cached, and this same list is later played and
		// stopped.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	void Start () {
		Application.targetFrameRate = 30;
		netmath = GameObject.Find ("NetMath").GetComponent<NetMath> ();
		cacheOld = netmath.oldcoll;
		langsys = netmath.getLangFile ("system");
		play = transform.Find("SCANplay").guiTexture;
		qr = transform.Find("SCANqr").guiTexture;
		playLight = transform.Find("SCANplayLight").guiTexture;
		playText = transform.Find("SCANplayText").guiText;
		qrText = transform.Find("SCANqrText").guiText;
		collector = transform.Find("SCANcollector").guiTexture;
		collectorLight = transform.Find("SCANcollectorLight").guiTexture;
		loading = transform.Find("loading").guiTexture;
		collTextbg = transform.Find("SCANcollectorTextbg").guiTexture;
		collText = transform.Find("SCANcollectorText").guiText;
		scan = transform.Find("SCAN").guiTexture;
		scanTouch = transform.Find("SCANTouch").guiTexture;
		touch3DText = transform.Find("SCANtouch3DText").GetComponent<TextMesh>();
		blackFade = transform.Find("BlackFade").guiTexture;
		redArrow = transform.Find("redArrow").gameObject;
		noConnection = GameObject.Find ("NoConnection");
		playButton = GameObject.Find ("PlayButton");
		video = GameObject.Find ("Video").renderer;
		palla = GameObject.Find ("Centro_Campista_Scarto_Palla").renderer;
		cardAnim = GameObject.Find ("CardParticle").GetComponent<CardParticleScript> ();
		
		float playSize = Screen.width*dim;
		// The half-size negative offsets centre these squares on their anchors; loading and
		// blackFade use screen height, scan uses screen width.
		loading.pixelInset = new Rect(-Screen.height*0.5f, -Screen.height*0.5f, Screen.height, Screen.height);
		play.pixelInset = new Rect(0, 0, playSize, playSize);
		// qr sits directly below play, with the same x and one button height lower.
		qr.pixelInset = new Rect(0, -playSize, playSize, playSize);
		playLight.pixelInset= new Rect(0, 0, playSize, playSize);
		playText.fontSize = Mathf.CeilToInt(playSize/6);
		playText.pixelOffset = new Vector2(playSize*0.5f, playSize*0.5f);
		qrText.fontSize = Mathf.CeilToInt(playSize*0.3f);
		qrText.pixelOffset = new Vector2(playSize*0.5f, -playSize*0.5f);
		// The negative offsets put the collector square to the lower left of its anchor.
		collector.pixelInset = new Rect(-playSize, -playSize, playSize, playSize);
		collectorLight.pixelInset = new Rect(-playSize, -playSize, playSize, playSize);
		// With playSize 160 on 800x480: x = 400-80*2.78 = 177.6, y = 240-80*1.515 = 118.8, side
		// 80; collText is offset into this box.
		collTextbg.pixelInset = new Rect(Screen.width*0.5f-playSize*0.5f*2.78f, Screen.height*0.5f-playSize*0.5f*1.515f, playSize*0.5f, playSize*0.5f);
		collText.pixelOffset = new Vector2(Screen.width*0.5f-playSize*0.5f*2.78f+playSize*0.25f, Screen.height*0.5f-playSize*0.5f*1.515f+playSize*0.22f);
		collText.fontSize = Mathf.CeilToInt(playSize*0.1685f);
		scan.pixelInset = new Rect(-Screen.width*0.5f, -Screen.width*0.5f, Screen.width, Screen.width);
		scanTouch.pixelInset = new Rect(-Screen.width*0.25f, -Screen.height*0.55f, Screen.width, Screen.width);
		blackFade.pixelInset = new Rect(-Screen.height*0.5f, -Screen.height*0.5f, Screen.height, Screen.height);
		
		touch3DText.text = langsys["touch"].ToString();
		playText.text = langsys["play"].ToString();
		
		collTextbg.enabled = false;
		collText.enabled = false;
		collectorLight.enabled = false;
		loading.enabled = false;
		scan.enabled = false;
		scanTouch.enabled = false;
		touch3DText.renderer.enabled = false;
		redArrow.SetActive(false);
		palla.enabled = false;
		video.enabled = false;
		playButton.SetActive(false);
		noConnection.SetActive(false);
		
		blackFade.enabled = false;
		playText.enabled = false;
		
		PlayAllAudio ();
	}
	
	void Update() {
		//FADE
		if(fadeIn || fadeOut){
			blackFade.enabled = true;
			float tempEndAlpha = 1f;
			if(fadeIn){
				tempEndAlpha = 1f;
			} else if(fadeOut){
				tempEndAlpha = 0f;
			}
			// At 30fps deltaTime is about 0.033, so each frame closes roughly 10% of the remaining
			// gap; the 0.9 and 0.1 thresholds end the fade since Lerp never quite reaches the
			// target.
			blackFade.color = new Color(0, 0, 0, Mathf.Lerp(blackFade.color.a, tempEndAlpha, Time.deltaTime*3f));
			if(fadeIn && blackFade.color.a > 0.9){
				fadedIn = true;
			}else if (fadeOut && blackFade.color.a < 0.1) {
				fadedOut = true;
			}
		}
			
		// Completed fade-in snaps alpha to 1; completed fade-out hides the overlay and resets
		// alpha and flags.
		if(fadedIn){
			fadeIn = false;
			blackFade.color = new Color(0, 0, 0, 1f);
		} else if (fadedOut){
			fadeOut = false;
			fadedOut = false;
			blackFade.enabled = false;
			blackFade.color = new Color(0, 0, 0, 0f);
		}
		
		//START
		if(Input.GetMouseButtonDown(0) && (collector.HitTest(Input.mousePosition) || qr.HitTest(Input.mousePosition) || (play.enabled && play.HitTest(Input.mousePosition))) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && (collector.HitTest(Input.GetTouch(0).position) || qr.HitTest(Input.GetTouch(0).position) || (play.enabled && play.HitTest(Input.GetTouch(0).position))))){
			pressing = true;
		}
		if(pressing){ 
			if(play.enabled) {	
				// The release must also land on the enabled play button; releasing elsewhere loads
				// nothing.
				if (Input.GetMouseButtonUp(0) && play.HitTest(Input.mousePosition) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && play.HitTest(Input.GetTouch(0).position))) {
					LoadScene(stocazzo);
				}
			}
		}
		
		//CARD GO TO COLL
		if(cacheOld < netmath.oldcoll){
			fonce = false;
		}
		if(netmath.oldcoll > 0 && !fonce){
			fonce = true;
			collText.text = "+"+netmath.oldcoll;
			collText.enabled = true;
			collectorLight.enabled = true;
			collTextbg.enabled = true;
			cacheOld = netmath.oldcoll;
		}
		if(collText.enabled){
			// Flipping the target at 0.1 and 0.9 keeps the text pulsing for as long as it is
			// enabled.
			if(collText.color.a < 0.1f){
				endAlpha = 1f;
			} else if (collText.color.a > 0.9f){
				endAlpha = 0f;
			}
			collText.color = new Color(1, 1, 1, Mathf.Lerp(collText.color.a, endAlpha, Time.deltaTime*2));
		}
		
		if(pressing){
			if(Input.GetMouseButtonUp(0) && collector.HitTest(Input.mousePosition) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && collector.HitTest(Input.GetTouch(0).position))) {
				LoadScene("Collector");
			}
		}
		if(pressing){
			if(Input.GetMouseButtonUp(0) && qr.HitTest(Input.mousePosition) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && qr.HitTest(Input.GetTouch(0).position))) {
				LoadScene("QRScanner");
			}
		}
	}
	
	void PlayAllAudio(){
		foreach(AudioSource audio in allAudioSources){
			audio.Play();
		}
	}
	void StopAllAudio(){
		foreach(AudioSource audio in allAudioSources){
			audio.Stop();
		}
	}
	
	/// <summary>
	/// The loading image and audio stop happen before the level load.
	/// </summary>
	void LoadScene(string lvlName){
		loading.enabled = true;
		StopAllAudio();
		Application.LoadLevel(lvlName);
	}
	public void TakenTarget(bool isVideo = false){
		StartCoroutine(TakenTimed(isVideo));
	}
	/// <summary>
	/// Waits about one frame's duration, then shows either the touch prompt or the video, play
	/// button and no-connection object; the scan frame is hidden in both cases.
	/// </summary>
	IEnumerator TakenTimed(bool isVideo){
		yield return new WaitForSeconds(Time.deltaTime);
		if(!isVideo){
			scanTouch.enabled = true;
			touch3DText.renderer.enabled = true;
			redArrow.SetActive(true);
		}else{
			video.enabled = true;
			playButton.SetActive(true);
			noConnection.SetActive(true);
		}
		scan.enabled = false;
	}
	/// <summary>
	/// Back to scanning: shows scan and hides what TakenTarget and FirstPlay showed, plus palla.
	/// </summary>
	public void NoTarget(){
		scan.enabled = true;
		video.enabled = false;
		playButton.SetActive(false);
		noConnection.SetActive(false);
		scanTouch.enabled = false;
		touch3DText.renderer.enabled = false;
		redArrow.SetActive(false);
		palla.enabled = false;
		play.enabled = false;
		playLight.enabled = false;
		playText.enabled = false;
	}
	public void FirstTouch(){
		scanTouch.enabled = false;
		touch3DText.renderer.enabled = false;
		redArrow.SetActive(false);
	}
	public void FirstPlay(){
		play.enabled = true;
		playLight.enabled = true;
		playText.enabled = true;
	}
	public void CollectThis(string cardName){
		// The card particle is enabled only when CollectCard returns true.
		bool playParticle = netmath.CollectCard (cardName);
		if (playParticle) {
			cardAnim.enab = true;
		}
	}
}
