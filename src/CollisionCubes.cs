/*
 * Trigger for one button lane, index whoami: when a pooled cube passes through, it opens and
 * closes that lane's press window in SetLevel, moves the cube forward while more are needed, and
 * charges a miss if no good press came.
 */
using UnityEngine;

public class CollisionCubes : MonoBehaviour {

	public int whoami;
	private SetLevel setLevelScript;

	// Use this for initialization
	void Start () {
		setLevelScript = GameObject.Find("zGameControl").GetComponent<SetLevel>();
	}
	
	void OnTriggerEnter(Collider other) {
		// Instantiated copies carry the "(Clone)" suffix, so only cubes from the pool count here.
		if(other.gameObject.name == setLevelScript.cubePrefab.name+"(Clone)")
		{
			setLevelScript.arrayBoolButtons[whoami] = true;
			setLevelScript.arrayOkPressed[whoami] = true;
			
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.name == setLevelScript.cubePrefab.name+"(Clone)")
		{
			setLevelScript.arrayBoolButtons[whoami] = false;
			setLevelScript.totEseguiti++;
			
			//ripositiona cubo
			if(setLevelScript.totEseguiti - 1 < setLevelScript.totPalleggi){ 
				setLevelScript.RepositionBall(other.gameObject);
			}
			
			//se non è stato pressato il pulsante, subisce un miss
			if(setLevelScript.arrayOkPressed[whoami]) {
				setLevelScript.MissButton(whoami);
			}
			
			setLevelScript.arrayOkPressed[whoami] = false;
		}
			
	}
}
