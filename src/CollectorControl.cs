/*
 * Lays the children of Cards on a ring around rotatorGioc, places the camera facing the card at
 * angle 0, and lets touch or mouse turn the ring. A tap on a side card rotates until it is
 * centred. A tap on the centred card opens the GuiCard view if its celho flag from NetMath is set,
 * otherwise it plays an error sound. A fast wide drag spins freely, and after motion the ring
 * snaps to a multiple of the card spacing. Input is read only while GuiCard is disabled.
 */
using UnityEngine;

public class CollectorControl : MonoBehaviour {
	public Camera maincamera;
	public GameObject rotatorGioc;
	public GameObject cardPrefab;
	private int numCardGioc;
	public float cardRadius;
	public float swipeSpeed,rotSpeed,cameraDist,swipePercent,swipeMinTime;
	public GameObject Cards;
	public AudioClip click,clickWrong,frush;
	private Card[] cardarrayGioc;
	private Vector2 fp, lp,fpf;
	private bool swipe,rot,pos;
	private float totalRotation;
	private int dir,rotdir;
	private float midScreen;
	private int cardIndex;
	private float angleCentreCard;
	private float timacc;
	private bool raycas;
	[HideInInspector]
	public int cardAlCentro;
	private GameObject activeRotator;
	private GuiCard cardScript;
	[HideInInspector]
	public bool cardScreen;
	private NetMath netScript;
	private int lastCardCentro;

	void Start ()
	{
		//inizializzo le variabili
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		cardScript = GetComponent<GuiCard>();
		netScript = GameObject.Find("NetMath").GetComponent<NetMath>();
		numCardGioc = Cards.transform.childCount;
		cardarrayGioc = new Card[numCardGioc];
		for(int i=0 ; i < numCardGioc ; i++){
			// Children must be named 1 to N; child i+1 fills slot i, and instantiateCards later
			// renames them 0 to N-1, the index the raycast parses back.
			cardarrayGioc [i] = Cards.transform.Find(""+(i+1)).gameObject.GetComponent<Card>();
		}
		raycas=false;
		cardScreen = false;
		SetCelhoCards();
		// crea le carte
		instantiateCards (rotatorGioc, cardarrayGioc, numCardGioc);
		PutCamera(rotatorGioc,maincamera);
		// Card spacing in degrees, rounded to one decimal, e.g. 7 cards give 51.4.
		angleCentreCard= Mathf.Round(360f/numCardGioc*10f) * 0.1f;
		midScreen = Screen.width * 0.5f;
		cardScript.enabled=false;
		GameObject.Find("Background").guiTexture.pixelInset=new Rect(-Screen.height*0.6f,-Screen.height*0.6f,Screen.height*1.2f,Screen.height*1.2f);
		netScript.ppSetFloat("collector_news",0);
		Camera.main.audio.Play();
	}

	void SetCelhoCards(){
		for(int i=0 ; i < numCardGioc ; i++){
			// Cards without the card_i flag in NetMath show the mancaTexture sprite.
			cardarrayGioc[i].celho = netScript.ppGetBool("card_"+i);
			if(cardarrayGioc[i].celho == false){
				cardarrayGioc[i].gameObject.GetComponent<SpriteRenderer>().sprite = cardarrayGioc[i].mancaTexture;
			}
		}
	}
	
	void instantiateCards(GameObject rotator, Card[] cardarray, int numCard){
		//setto il punto del centro su cui ruotare
		Vector3 fwd = rotator.transform.position;
		for (int i = 0; i < numCard; i++) {
			
			// Card i sits at angle 2πi/N with x mirrored; with N=4 and radius 2, card 1 lands at
			// (-2,0,0) from the centre.
			float t = i * 1.0f / (numCard);
			float angle = t * Mathf.PI * 2.0f;
			
			float xAss= Mathf.Sin(angle) * cardRadius;
			float zAss= Mathf.Cos(angle) * cardRadius;
			
			Vector3 offs = new Vector3(-xAss,0.0f,zAss) + fwd;
			
			GameObject tempCard=cardarray[i].gameObject;
			tempCard.transform.position = offs;
			tempCard.transform.parent = rotator.transform;
			tempCard.transform.eulerAngles = new Vector3(0,tempCard.transform.eulerAngles.y,tempCard.transform.eulerAngles.z);
			tempCard.name=""+i;
		}
		cardAlCentro=0;
	}
	
	void PutCamera(GameObject rotator, Camera camera){
		Vector3 fwd = rotator.transform.position;
		
		float zAss= Mathf.Cos(0) * cardRadius;
		
		Vector3 offs = new Vector3(0.0f,0,zAss) + fwd;
		
		// fwd-offs points along -z, so the camera sits cardRadius+cameraDist along +z from the
		// centre and looks back at it.
		Quaternion newRot = Quaternion.FromToRotation(Vector3.forward,fwd-offs);

		camera.transform.position = offs + new Vector3(0,0,1)*cameraDist;
		camera.transform.rotation = newRot;
		camera.transform.eulerAngles = new Vector3(
			camera.transform.eulerAngles.x,
			camera.transform.eulerAngles.y,
			0);
		activeRotator = rotator;
	}
	
	void Update () {
		if(!cardScript.enabled){
			if(activeRotator.transform.name == rotatorGioc.transform.name){
				for(int i=0 ; i < numCardGioc ; i++){
					// Cards are held at world yaw 180 every frame, so they keep facing the camera
					// while the ring turns.
					cardarrayGioc[i].transform.eulerAngles = new Vector3(0,180,0);
				}
			}
			//inizo a toccare il touch screen
			if (Input.GetMouseButtonDown (0) || (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
				//fa ruotare le carte sia col tocco che con lo swipe
				swipe=false;
				rot=false;
				pos=false;
				Ray ray;
				if(Input.touchCount>0){
					fp = Input.GetTouch(0).position;
					ray = maincamera.ScreenPointToRay(Input.GetTouch(0).position);
				}
				else{
					fp = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
					ray = maincamera.ScreenPointToRay(Input.mousePosition);
				}
				fpf=fp;
				lp=fp;
				timacc= Time.deltaTime;
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit)){
					// Any hit object must be named by an integer index, as int.Parse requires.
					cardIndex = int.Parse(hit.transform.name);
					raycas=true;
					if(cardIndex == cardAlCentro && cardarrayGioc[cardIndex].celho){
						audio.PlayOneShot(click,0.2f);
						cardScreen = true;
					}
					else if(cardIndex == cardAlCentro && !cardarrayGioc[cardIndex].celho){
						audio.PlayOneShot(clickWrong,0.1f);
					}
					else if(Input.mousePosition.x >= midScreen || (Input.touchCount>0 && Input.GetTouch(0).position.x >= midScreen)){
						rotdir=-1;
					}
					else{
						rotdir=1;
					}
				}
				else{
					raycas=false;
				}
			}
			else if (Input.GetMouseButton (0) || (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Moved)) {
				pos=false;
				rot=false;
				if(Input.touchCount>0){
					lp = Input.GetTouch(0).position;
				}
				else{
					lp = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				}
				timacc += Time.deltaTime;
				// Moves under 2% of screen width are ignored; past that the yaw follows the drag
				// delta scaled by rotSpeed, and fp resets so each step counts only new movement.
				if(Mathf.Abs(fp.x-lp.x) > Screen.width*0.02f)
				{
					float swipeDelta = fp.x-lp.x;
					
					if(swipeDelta < 0 )
					{
						activeRotator.transform.eulerAngles = new Vector3( 0, activeRotator.transform.eulerAngles.y + rotSpeed*swipeDelta*Time.deltaTime,0);
						dir =1;
					}
					else if (swipeDelta > 0 ){
						activeRotator.transform.eulerAngles = new Vector3( 0, activeRotator.transform.eulerAngles.y + rotSpeed*swipeDelta*Time.deltaTime,0);
						dir = -1 ;
					}
					fp=lp;
					rotdir=dir;
				}
			}
			else if(Input.GetMouseButtonUp(0) || (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Ended)){
				if(Input.touchCount>0){
					lp = Input.GetTouch(0).position;
				}
				else{
					lp = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				}
				
				pos=false;
				var swipeDeltaf = fpf.x-lp.x;
				totalRotation=0;
				// On release: a tap with under 2% total movement on a card starts rot; a drag
				// wider than swipePercent of the screen within swipeMinTime starts swipe; anything
				// else only snaps.
				if(raycas && Mathf.Abs(swipeDeltaf) < Screen.width*0.02f){
					rot=true;
					if(cardScreen){
						cardScript.enabled =true;
					}
					swipe=false;
				}
				else if(Mathf.Abs(swipeDeltaf) > Screen.width*swipePercent && timacc < swipeMinTime){
					swipe=true;
					rot=false;
					cardScreen = false;
				}
				else{
					swipe=false;
					rot=false;
					pos=true;
					cardScreen=false;
				}
			}
			if(rot){
				// Turns at 55 degrees per second until yaw divided by the rounded spacing, modulo
				// N, equals the tapped index.
				if(Mathf.RoundToInt(activeRotator.transform.eulerAngles.y / Mathf.Round(angleCentreCard)) % numCardGioc!=cardIndex ){
					Rotate(activeRotator, 55 , rotdir);
					totalRotation+=Time.deltaTime;
				}
				else{
					rot=false;
					pos=true;
					cardAlCentro =cardIndex;
				}
			}
			if(swipe){
				// totalRotation grows 35 per second up to 35, so a swipe spins for about one
				// second.
				if(Mathf.Abs(totalRotation)<Mathf.Abs(35)){
					Rotate (activeRotator,swipeSpeed,dir);	
					totalRotation+=Time.deltaTime*35;
				}
				else{
					swipe=false;
					pos=true;
				}
			}
			if(pos){
				// Snapping stops when the rounded yaw is an exact multiple of the rounded spacing,
				// e.g. with spacing 51.4 rounded to 51, yaw 102 stops and 103 keeps turning.
				if(Mathf.Round(activeRotator.transform.eulerAngles.y) % Mathf.Round(angleCentreCard)!=0){
					Rotate(activeRotator,35,rotdir);
					totalRotation+=Time.deltaTime;
				}
				else{
					pos=false;
					rot=false;
					swipe=false;
				}
			}	
			// Centre index from yaw, e.g. yaw 102.8 with spacing 51.4 gives 2; a change plays the
			// frush sound.
			cardAlCentro = Mathf.RoundToInt(activeRotator.transform.eulerAngles.y / angleCentreCard) % numCardGioc;
			if(cardAlCentro != lastCardCentro){
				audio.PlayOneShot(frush,0.2f);
				lastCardCentro = cardAlCentro;
			}
		}
	}
	
	/// <summary>
	/// dir 1 lowers the yaw and -1 raises it by speed degrees per second, rebuilt as a pure yaw
	/// about Vector3.up; any other dir leaves the rotation unchanged.
	/// </summary>
	void Rotate(GameObject rotator, float speed, int dir){
		//prima prendo l'angolo corrente
		float a = rotator.transform.rotation.eulerAngles.y;
		
		if(dir == 1){
			//traslo l'angolo dell'angolo corrente
			rotator.transform.rotation = Quaternion.AngleAxis(a-Time.deltaTime*speed , Vector3.up);
		}
		else if(dir == -1){
			//o prendo la posizione corrente meno l'angolo tempo per rotationspeed
			rotator.transform.rotation = Quaternion.AngleAxis(a+Time.deltaTime*speed , Vector3.up);
		}
	}
}
