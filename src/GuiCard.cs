/*
 * Shows a full-screen card sheet while CollectorControl's cardScreen is true. On the first Update
 * after the component is enabled, it copies the fields of the Card at RotatorGioc/cardAlCentro,
 * and OnGUI then draws a background, a close icon, labelled fields and the card's texture. A click
 * or touch release only closes the sheet once 0.3 seconds have passed after loading. After a
 * further 0.1 seconds it clears cardScreen, disables itself and resets loaded, so the next enable
 * reloads the card.
 */
using UnityEngine;
using System.Collections;

public class GuiCard : MonoBehaviour {

	CollectorControl zGameControllerScript;
	
	private string pName;
	private string pLastname;
	private string pClub;
	private string pDate;
	private string pLieu;
	private string pTaille;
	private string pPoids;
	private string pPoste;
	private string pNum;
	
	
	/// <summary>
	/// While false, the next Update reloads the card data; waitCardScreenExit sets it back to false
	/// on close.
	/// </summary>
	private bool loaded = false;
	/// <summary>
	/// Turned on 0.3 seconds after loading, so a release must come after that delay to close the
	/// sheet.
	/// </summary>
	private bool exitCardScreen = false;
	
	private Texture textureGioc;
	
	public GUIStyle TextNomeStyle;
	public GUIStyle TextDescrStyle;
		
	public Texture sfondoCollector;
	public Texture close;
	
	private float percWidth;
	private float percHeight;
	
	// Use this for initialization
	void Start () {
		
		useGUILayout = false;
		loaded = false;
		exitCardScreen = false;
		
		zGameControllerScript = GameObject.Find("zGameController").GetComponent<CollectorControl>();	
		
		percWidth = Screen.width * 0.01f;
		percHeight = Screen.height * 0.01f;
		// Height-based sizes that OnGUI replaces with width-based ones every frame.
		TextDescrStyle.fontSize = Mathf.CeilToInt (percHeight * 2.5f);
		TextNomeStyle.fontSize = Mathf.CeilToInt (percHeight * 6.5f);
		
		StartCoroutine(waitCardScreenEnter());
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (loaded == false)
		{
			LoadDataScript(zGameControllerScript.cardAlCentro);	
			StartCoroutine(waitCardScreenEnter());
			
			
			loaded = true;		
		}
		
		if (exitCardScreen == true)
		{
			if (Input.GetMouseButtonUp(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				exitCardScreen = false;
				StartCoroutine(waitCardScreenExit());
			}
			
		}
	}
	
	void OnGUI() {
			
		percWidth = Screen.width * 0.01f;
		percHeight = Screen.height * 0.01f;
		// At 1280 pixels wide the text font is 32 and the name font is ceil(83.2) = 84.
		TextDescrStyle.fontSize = Mathf.CeilToInt (percWidth * 2.5f);
		TextNomeStyle.fontSize = Mathf.CeilToInt (percWidth * 6.5f);
				
		
		if (zGameControllerScript.cardScreen == true)
		{
			if (loaded == true)
			{
				// A square background as wide as the screen, centred vertically; at 1280x720 it
				// starts at y = -280.
				GUI.DrawTexture(new Rect(0, -(Screen.width - Screen.height) * 0.5f, Screen.width, Screen.width), sfondoCollector);
				// A close icon 6% of the width square, inset 2% from the top-right corner.
				GUI.DrawTexture(new Rect((percWidth * 100) - (percWidth * 6) - (percWidth * 2), percWidth * 2, percWidth * 6, percWidth * 6), close);
				
				
				GUI.Label(new Rect(percWidth * 1, percHeight * 50 - percWidth * 23, 0, 0), pName + " <b>" + pLastname + "</b>", TextNomeStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 40, 40, 40), "CLUB ACTUEL: <b>" + pClub + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 47, 40, 40), "DATE DE NAISSANCE: <b>" + pDate + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 54, 40, 40), "LIEU DE NAISSANCE: <b>" + pLieu + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 61, 40, 40), "TAILLE: <b>" + pTaille + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 68, 40, 40), "POIDS: <b>" + pPoids + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 75, 40, 40), "POSTE: <b>" + pPoste + "</b>", TextDescrStyle);
				GUI.Label(new Rect(percWidth * 1, percHeight * 82, 40, 40), "NUMERO: <b>" + pNum + "</b>", TextDescrStyle);
				
				// The card texture is a square 60% of the width, anchored from the bottom and
				// starting at 45% across.
				GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height - Screen.width * 0.6f, Screen.width * 0.6f, Screen.width * 0.6f), textureGioc);
				
			}
		}
	}
	
	
	/// <summary>
	/// Finds the card by the path RotatorGioc/index, so the index must match a child's name under
	/// that object.
	/// </summary>
	void LoadDataScript(int index)
	{
		
		string giocName = "RotatorGioc/" + index + "";
		Card thisCard = GameObject.Find(giocName).GetComponent<Card>();
		
		pName = thisCard.pName;
		pLastname = thisCard.pLastname;
		pClub = thisCard.pClub;
		pDate = thisCard.pDate;
		pLieu = thisCard.pLieu;
		pTaille = thisCard.pTaille;
		pPoids = thisCard.pPoids;
		pPoste = thisCard.pPoste;
		pNum = thisCard.pNum;
		
		textureGioc = thisCard.textureGioc;
		
	}
	
	IEnumerator waitCardScreenEnter()
	{
		yield return new WaitForSeconds(0.3f);
		exitCardScreen = true;
	}
	
	IEnumerator waitCardScreenExit()
	{
		yield return new WaitForSeconds(0.1f);
		zGameControllerScript.cardScreen = false;
		// Disabling stops Update and OnGUI until something enables the component again.
		enabled = false;
		loaded = false;
	}
	
}
