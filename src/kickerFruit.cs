/*
 * Forwards the kicker's kickBall to the GiocoFruit controller's KickedBall.
 */
using UnityEngine;

public class kickerFruit : MonoBehaviour {
    GiocoFruit controlScript;

    void Awake()
    {
        controlScript = GameObject.Find("zGameControl").GetComponent<GiocoFruit>();
    }

    public void kickBall()
    {
        controlScript.KickedBall();
    }
}
