/*
 * Drives the kicker in the giocoParate scene: kickBall marks the ball as launched on that
 * controller, finta switches to one of two feint clips, and StartAnim and EndAnim move the model
 * to a clip-specific offset and back to the origin with idle.
 */
using UnityEngine;

public class kicker : MonoBehaviour {
    
    giocoParate controlScript;

    void Awake()
    {
        controlScript = GameObject.Find("zGameControl").GetComponent<giocoParate>();
    }
    
    public void kickBall ()
    {
        controlScript.startBall = true;
    }

    public void finta()
    {
        // The integer Random.Range excludes 3, so only cases 1 and 2 occur.
        int rndInt = Random.Range(1, 3);
        switch (rndInt)
        {
            case 1:
                animation.CrossFade("TiroF1");
                break;
            case 2:
                animation.CrossFade("TiroF2");
                break;
        }
    }

    public void StartAnim()
    {
        // Only the two listed clips move the model; any other clip leaves its position unchanged.
        if (animation.IsPlaying("Tiro1"))
        {
            transform.localPosition = new Vector3(-0.5f, 0f, -3.05f);
        }
        else if (animation.IsPlaying("TiroFinto"))
        {
            transform.localPosition = new Vector3(-0.465f, 0f, -2.573f);
        }
    }

    public void EndAnim()
    {
        transform.localPosition = Vector3.zero;
        animation.CrossFade("IdleAnimations");
    }
}
