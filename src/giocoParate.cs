using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one goalkeeping series: the tracked striker kicks at a spot the grill shows, a tap on
/// that spot while the bar is green makes the keeper save, with a slow-motion replay; goals and
/// saves are counted, and the series restarts or advances the level.
/// </summary>
public class giocoParate : MonoBehaviour {

    public int savedCount;
    public int goalCount;
    public GameObject palla;
    public Transform portiere;
    public lightTheGrill grill;
    public GUITexture bar;
    public BulletTimer bulletTimer;
    public float speed = 7f;
    public float saveDistance = 3f;
    [HideInInspector]
    public bool startBall, rightTarget;
    [HideInInspector]
    public float animSpeed = 1f;
    [HideInInspector]
    public Transform target;
    Transform calciatore;
    Transform[] targets;
    Camera arCamera;
    Vector3 pallaStartPos;
    bool goal, saved, kicked, tapped, goalSetText, savedSetText, levelSet, startGame, levelLabel;
    int targetInd;
    float timer, endTimer;
    int level, kickNumber;
    menuGUI menuGUIScript;
    audioController audioScript;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Application.targetFrameRate = 24;
        Transform TargetsList = GameObject.Find("Targets").transform;
        targets = new Transform[TargetsList.childCount];
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = TargetsList.GetChild(i);
        }
        menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
        audioScript = GetComponent<audioController>();
        arCamera = Camera.main;
        pallaStartPos = palla.transform.position;
    }

    public void ResetGame()
    {
        // A celebration still running from before the reset would restart the new game's series.
        StopCoroutine("NewLevel");
        level = 0;
        SetSeries();
    }

    void SetSeries()
    {
        goalCount = 0;
        savedCount = 0;
        kickNumber = 10 + level * 2;
        levelLabel = false;
        SetLevel();
    }

    IEnumerator NewLevel()
    {
        calciatore.animation.Play("KickerLose" + Random.Range(1, 4));
        calciatore.animation.CrossFadeQueued("IdleAnimations");
        level++;
        yield return new WaitForSeconds(3f);
        // Levels run 0 to 9; finishing the tenth series wins the game.
        if (level > 9)
        {
            menuGUIScript.YouWin();
        }
        else
        {
            SetSeries();
        }
    }

    void SetLevel()
    {
        // Five goals end the game at once, before the kick count is checked.
        if (goalCount > 4)
        {
            menuGUIScript.GameOver();
            return;
        }
        if (goalCount + savedCount == kickNumber)
        {
            StartCoroutine("NewLevel");
        }
        else
        {
            goal = saved = kicked = tapped = rightTarget = startBall = levelSet = goalSetText = savedSetText = false;
            endTimer = 0f;
            timer = 0f;
            palla.transform.position = pallaStartPos;
            palla.rigidbody.useGravity = false;
            palla.rigidbody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Picks the spot, lights it on the grill and starts the run-up; the kicker's kickBall event
    /// then sets startBall. It is cleared here, since a run-up cut short by a retry may have set it.
    /// </summary>
    void Kick()
    {
        kicked = true;
        startBall = false;
        targetInd = Random.Range(0, targets.Length);
        target = targets[targetInd];
        palla.transform.LookAt(target.position);
        StartCoroutine(grill.LightingNow(targetInd + 1));
        calciatore.animation.Play(Random.Range(0, 2) == 0 ? "Tiro1" : "TiroFinto");
        audioScript.StartSound();
    }

    /// <summary>
    /// Called by the keeper's clip once he holds the ball: the slow-motion replay starts, and
    /// BulletTimer hands back to BallRepulsion at its end.
    /// </summary>
    public void SavedBall(bool blocked)
    {
        saved = true;
        audioScript.SavedSound();
        palla.transform.position = target.position;
        bulletTimer.bulletTarget = palla.transform;
        bulletTimer.blocked = blocked;
        bulletTimer.bulletStart = true;
    }

    public void BallRepulsion(bool blocked)
    {
        // A retry or a lost card during the replay has reset the kick: nothing is left to push.
        if (!saved)
        {
            return;
        }
        calciatore.animation.Play("KickerLose" + Random.Range(1, 4));
        calciatore.animation.CrossFadeQueued("IdleAnimations");
        if (!blocked)
        {
            Vector3 repulsion = - palla.transform.forward * 5f;
            // Targets 0 to 4 are the upper row and 5 to 9 the lower, so the rebound rises or dips
            // to match; the outer columns push it aside.
            if (targetInd < 5)
            {
                repulsion += palla.transform.up * 1f;
            }
            else
            {
                repulsion -= palla.transform.up * 0.25f;
            }
            if ((targetInd + 1) % 5 == 1 || (targetInd + 1) % 5 == 2)
            {
                repulsion += palla.transform.right * 2f;
            }
            else if ((targetInd + 1) % 5 == 4 || (targetInd + 1) % 5 == 0)
            {
                repulsion -= palla.transform.right * 2f;
            }
            palla.rigidbody.useGravity = true;
            palla.rigidbody.AddForce(repulsion, ForceMode.VelocityChange);
        }
        else
        {
            // Freezing the save clip holds the keeper still with the ball for half a second.
            portiere.animation["Parata"+(targetInd+1)].speed = 0f;
            StartCoroutine(BallBlocked());
        }
    }

    IEnumerator BallBlocked()
    {
        yield return new WaitForSeconds (0.5f);
        palla.rigidbody.useGravity = true;
        portiere.animation["Parata"+(targetInd+1)].speed = 1f;
    }

    void Update()
    {
        if (!levelLabel && startGame && !menuGUIScript.tutorialing)
        {
            levelLabel = true;
            menuGUIScript.ShowMessage(menuGUIScript.langsys["level"].ToString() + " " + (level + 1));
            menuGUIScript.SetGreen(0);
            menuGUIScript.SetRed(0);
        }
        bar.enabled = startGame && !menuGUIScript.tutorialing;
        // During the replay animSpeed is 0: the ball, the kicker and the keeper stand still.
        portiere.animation.enabled = animSpeed > 0f;
        if (calciatore != null)
        {
            calciatore.animation.enabled = animSpeed > 0f;
        }

        if (timer < 1f)
        {
            if (startGame && !menuGUIScript.tutorialing)
            {
                timer += Time.deltaTime * animSpeed;
            }
        }
        else
        {
            if (!kicked)
            {
                Kick();
            }
            float pallaTarget = Vector3.Distance(target.position, palla.transform.position);
            // The save window: the ball is in flight and near the goal.
            bool green = startBall && !goal && !saved && pallaTarget < saveDistance;
            bar.color = green ? Color.green : Color.red;

            RaycastHit hit;
            // One tap a kick, on a spot of the goal (layer 10); a wrong one costs the goal.
            if (!tapped && !levelSet && Time.timeScale != 0 && Input.GetMouseButtonDown(0) && Physics.Raycast(arCamera.ScreenPointToRay(Input.mousePosition), out hit, 100f, 1 << 10))
            {
                tapped = true;
                int tapInd = System.Array.IndexOf(targets, hit.transform);
                portiere.animation.Play("Parata" + (tapInd + 1));
                portiere.animation.PlayQueued("Ritorno" + (tapInd + 1));
                if (tapInd != targetInd)
                {
                    menuGUIScript.ShowMessage(menuGUIScript.lang["miss"].ToString());
                }
                else if (green)
                {
                    rightTarget = true;
                }
                else
                {
                    menuGUIScript.ShowMessage(menuGUIScript.lang[goal ? "late" : "soon"].ToString());
                }
            }

            if (startBall && !goal && !saved)
            {
                if (pallaTarget > 0.01f)
                {
                    palla.transform.position = Vector3.MoveTowards(palla.transform.position, target.position, speed * animSpeed * Time.deltaTime);
                }
                else if (!rightTarget)
                {
                    // Into the net: gravity and a push past the goal line.
                    goal = true;
                    palla.rigidbody.useGravity = true;
                    palla.rigidbody.AddForce(palla.transform.forward * 5f, ForceMode.VelocityChange);
                    calciatore.animation.Play("KickerWin" + Random.Range(1, 3));
                    calciatore.animation.CrossFadeQueued("IdleAnimations");
                    audioScript.LoseSound();
                }
            }
        }

        if (goal || saved)
        {
            if (goal && !goalSetText)
            {
                goalSetText = true;
                goalCount += 1;
                menuGUIScript.SetRed(goalCount);
            }
            if (saved && !savedSetText)
            {
                savedSetText = true;
                savedCount += 1;
                menuGUIScript.SetGreen(savedCount);
            }
            // Two seconds show the result before the next kick; the replay does not count.
            if (endTimer < 2f)
            {
                endTimer += Time.deltaTime * animSpeed;
            }
            else if (!levelSet)
            {
                levelSet = true;
                SetLevel();
            }
        }
    }

    /// <summary>
    /// Each newly tracked striker becomes the kicker and restarts the game from level 0.
    /// </summary>
    public void TrackedCard(GameObject card, Transform imageTarget)
    {
        calciatore = card.transform;
        calciatore.animation.Play("IdleAnimations");
        startGame = true;
        ResetGame();
    }

    public void LostCard()
    {
        ResetGame();
        startGame = false;
    }
}
