/*
 * Uses the loaded scene's name to bind to either the giocoParate or the giocoRigori controller on
 * "zGameControl", then forwards the keeper reaching the ball as SavedBall calls. Start disables
 * any Animator so the legacy Animation clips drive the model.
 */
using UnityEngine;

public class goalkeeper : MonoBehaviour {
    giocoParate zControllerParate;
    giocoRigori zControllerRigori;


    void Start()
    {
        if (Application.loadedLevelName == "AR_GiocoParate")
        {
            zControllerParate = GameObject.Find("zGameControl").GetComponent<giocoParate>();
            if (GetComponent<Animator>() != null)
            {
                GetComponent<Animator>().enabled = false;
            }
        }
        else if (Application.loadedLevelName == "AR_GiocoRigori")
        {
            zControllerRigori = GameObject.Find("zGameControl").GetComponent<giocoRigori>();
            if (GetComponent<Animator>() != null)
            {
                GetComponent<Animator>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Reports an unblocked save only when the controller says the keeper dove to the ball's
    /// target; in other scenes nothing happens.
    /// </summary>
    public void TakenBall()
    {
        if (Application.loadedLevelName == "AR_GiocoParate")
        {
            if (zControllerParate.rightTarget)
            {
                zControllerParate.SavedBall(false);
            }
        }
        else if (Application.loadedLevelName == "AR_GiocoRigori")
        {
            if (zControllerRigori.rightTarget)
            {
                zControllerRigori.SavedBall(false);
            }
        }
    }
    /// <summary>
    /// Same check as TakenBall, but asks for the blocked reaction, in which the ball is held and
    /// then dropped.
    /// </summary>
    public void TakenBallwithBlock()
    {
        if (Application.loadedLevelName == "AR_GiocoParate")
        {
            if (zControllerParate.rightTarget)
            {
                zControllerParate.SavedBall(true);
            }
        }
        else if (Application.loadedLevelName == "AR_GiocoRigori")
        {
            if (zControllerRigori.rightTarget)
            {
                zControllerRigori.SavedBall(true);
            }
        }
    }
    
    /// <summary>
    /// Half-speed idle, matching the speed the controller uses.
    /// </summary>
    public void Idle ()
    {
        animation["GkIdle"].speed = 0.5f;
        animation.Play("GkIdle");
    }
    
}
