/*
 * Lobs this object to targetPosition. The root slides there linearly over lobTime while the core
 * child climbs lobHeight and drops back, which traces an arc, and the model turns about z
 * according to the direction of travel. ResetBall snaps to the target and zeroes both children.
 */
using UnityEngine;

public class lobBallGuitar : MonoBehaviour {

	public GameObject core;
	public GameObject model;
	public float lobHeight;
	public float lobTime;
	public Vector3 targetPosition;
	
	public void MoveBall() {
		// The rise and the fall each take half of lobTime, and the fall is delayed by that half,
		// so the core is back at its start height when the move ends.
		iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime/2f, "easeType", iTween.EaseType.easeOutQuad));
        iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime/2f, "delay", lobTime/2f, "easeType", iTween.EaseType.easeInCubic));
        iTween.MoveTo(gameObject, iTween.Hash("position", targetPosition, "time", lobTime, "easeType", iTween.EaseType.linear));
        
        if(transform.position.x < targetPosition.x) {
        	iTween.RotateBy(model, iTween.Hash("z", 1f, "time", lobTime * 2f, "easeType", iTween.EaseType.easeOutQuad));
        }
        else if(transform.position.x > targetPosition.x) {
        	iTween.RotateBy(model, iTween.Hash("z", -1f, "time", lobTime * 2f, "easeType", iTween.EaseType.easeOutQuad));
        }
	}
	
	public void ResetBall() {
		transform.position = targetPosition;
		
		core.transform.localPosition = Vector3.zero;
		
		model.transform.localPosition = Vector3.zero;			
		
		// Removing the tween components stops tweens in flight so a new lob starts clean; the core
		// can hold two, the rise and the delayed fall.
		foreach(iTween tween in gameObject.GetComponents<iTween>()) Destroy(tween);
		foreach(iTween tween in core.GetComponents<iTween>()) Destroy(tween);
		foreach(iTween tween in model.GetComponents<iTween>()) Destroy(tween);

	}
}
