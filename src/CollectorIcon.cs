/*
 * Shows a collection badge and opens the Collector level when tapped. Start sizes the text and its
 * background from the screen width, hides them along with the glow and the loading image, and
 * records NetMath's oldcoll. Update shows "+oldcoll" with the glow whenever oldcoll is positive
 * and has risen since it was last shown. A click or touch release on this object's own GUITexture
 * shows the loading image and loads the level.
 */
using UnityEngine;

public class CollectorIcon : MonoBehaviour {
	
	public GameObject glow;
	public float dim;
	private GUITexture loading;
	
	
	public GUIText collText;
	public GUITexture collTextbg;
	
	private NetMath netmath;
	
	private bool once;
	
	private bool fonce;
	private float cacheOld;
	// Use this for initialization
	void Start () {
		
		glow.SetActive(false);
		
		netmath = GameObject.Find("NetMath").GetComponent<NetMath>();
		
		// Layout scales with screen width times dim. With width 1000 and dim 0.2, the text moves
		// 110 pixels down and the font is 45.
		collText.pixelOffset = new Vector2(0, -Screen.width * dim * 0.55f);
		collText.fontSize = Mathf.CeilToInt(Screen.width * 0.045f);
		collTextbg.pixelInset = new Rect(-Screen.width * dim * 0.5f, -Screen.width * (dim * 0.775f), Screen.width * dim * 0.5f, Screen.width * dim * 0.5f );
		collTextbg.enabled = false;
		
		loading = GameObject.Find("loading").guiTexture;
		loading.enabled = false;
		
		cacheOld = netmath.oldcoll;
	}
	
	// Update is called once per frame
	void Update () {
		
		// A rise in oldcoll since the last shown value re-arms fonce, so the new total gets
		// displayed.
		if (cacheOld < netmath.oldcoll)
		{
			fonce = false;
			Debug.Log("honoMa");
		}
		
		if (netmath.oldcoll > 0 && fonce == false)
		{
			fonce = true;
			collText.text = "+" + netmath.oldcoll;
			glow.SetActive(true);
			collTextbg.enabled = true;
			cacheOld = netmath.oldcoll;
			Debug.Log("hono");
		}
		
		
		// once guards both the mouse and the touch branch, so the level is loaded once.
		if (once == false && ((Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition)) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.HitTest(Input.GetTouch(0).position)))) 
		{
			once = true;
			loading.enabled = true;
			LoadLevel();
		}
		
	}
	
	void LoadLevel()
	{
		Application.LoadLevel("Collector");
	}
}
