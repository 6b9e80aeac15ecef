/*
 * Runs a penalty shootout in which an upward swipe launches the ball at one of the targets and a
 * goalkeeper model reacts. Start caches scene objects and TrackedCard begins play. ResetGame,
 * SetSeries and SetLevel reset the series and each kick. Update reads the swipe, picks a target,
 * moves the ball in stages and tallies goals and saves, and the goalkeeper script calls SavedBall
 * when it reaches a ball aimed at its dive. The bool fields form a per-kick state machine that
 * SetLevel clears, and flags such as goalSetText and levelSet make each step run once per kick.
 */
using UnityEngine;
using System.Collections;

public class giocoRigori : MonoBehaviour {

    /// <summary>
    /// Saves in the current series; SetLevel ends the game once this exceeds 4, so the fifth save
    /// loses.
    /// </summary>
    public int savedCount;
    /// <summary>
    /// Goals in the current series; its sum with savedCount is compared with kickNumber to detect a
    /// finished series.
    /// </summary>
    public int goalCount;
    public GameObject palla;
    public Transform portiere;
    public Transform fingerTrail;
    /// <summary>
    /// Units per second for the second flight stage, the MoveTowards that starts once the ball is
    /// within 500 units of its target.
    /// </summary>
    public float speed;
    /// <summary>
    /// Base SmoothDamp time for the first flight stage; Update divides it by swipeVelocity, so a
    /// faster swipe arrives sooner.
    /// </summary>
    public float smoothTime = 0.3F;
    /// <summary>
    /// Clamp bounds for swipeVelocity, which is squared normalized-screen distance per second; they
    /// also map it to the 0–1 percentage that drives the odds of each outcome.
    /// </summary>
    public float maxSwipeVel = 2f;
    public float minSwipeVel = 0.7f;
    public Camera GUICamera;
    Camera shakeCamera;
    Camera fingerCamera;
    Camera arCamera;
    [HideInInspector]
    public bool startBall, moveToOut, moveToDown, saved, rightTarget;
    [HideInInspector]
    public Transform target;
    Transform[] griglia;
    /// <summary>
    /// Targets in the child order of the "Targets" object. Indices 0–9 count as goals unless the
    /// keeper saves them, and 10–12 always end as saves and are used only in the branch that
    /// enables the post colliders.
    /// </summary>
    Transform[] targets;
    GUITexture[] palloni;
    /// <summary>
    /// startVelocity and animVel are the ref velocities SmoothDamp keeps between frames;
    /// startVelocity is seeded at launch so the ball leaves with a push.
    /// </summary>
    Vector3 startVelocity, animVel, calciatoreStartPos, jointStartPos;
    bool smoothDamp, moveToGrid, goal, spinBall, lanciato, kicked, goalSetText, savedSetText, levelSet, startGame, levelLabel;
    Rigidbody pallaModel;
    /// <summary>
    /// Index into targets for the current kick; BallRepulsion treats indices below 5 as one row and
    /// reads the column from (targetInd + 1) % 5.
    /// </summary>
    int targetInd;
    /// <summary>
    /// timer counts up to 1 s after each reset before input is read; endTimer waits 2 s after a
    /// goal or save before the next kick.
    /// </summary>
    float timer, endTimer;
    int grigliaCount, targetCount, animIndex;
    Vector3 pallaStartScale, pallaStartPos;
    TextMesh textMsg;
    GameObject terrenoPorta;
    TrailRenderer codaPalla;
    ParticleSystem firePalla;
    Vector3 panInput;
    Vector3 panInputPixel;
    Vector3 startTouch;
    Vector3 endTouch;
    float startTouchTime;
    float endTouchTime;
    float swipeVelocity;
    /// <summary>
    /// level is 0-based; kickNumber is how many kicks the current series holds.
    /// </summary>
    int level, kickNumber;
    menuGUI menuGUIScript;
    audioController audioScript;
    MeshCollider paliCollider;
    BoxCollider portaCollider;
    Vector3 shakeRotation;
    bool shaking;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Application.targetFrameRate = 24;
        // Target indices follow the child order under this object, so reordering its children
        // changes which swipe hits which target.
        Transform TargetsList = GameObject.Find("Targets").transform;
        targetCount = TargetsList.childCount;
        targets = new Transform[targetCount];
        for (int i = 0; i < targetCount; i++)
        {
            targets[i] = TargetsList.GetChild(i);
        }
        terrenoPorta = GameObject.Find("TerrenoPorta");
        pallaModel = palla.transform.Find("PallaModel").rigidbody;
        textMsg = GameObject.Find("TextMsg").GetComponent<TextMesh>();
        codaPalla = palla.GetComponent<TrailRenderer>();
        firePalla = palla.GetComponent<ParticleSystem>();
        menuGUIScript = GameObject.Find("MenuGUI").GetComponent<menuGUI>();
        audioScript = GetComponent<audioController>();
        paliCollider = GameObject.Find("Pali Regolamentari").GetComponent<MeshCollider>();
        portaCollider = GameObject.Find("Pali Regolamentari").GetComponent<BoxCollider>();
        // The post colliders stay off until a kick takes the branch that aims at targets 10–12.
        paliCollider.enabled = false;
        portaCollider.enabled = false;
        arCamera = Camera.main;
        shakeCamera = GameObject.Find("ShakeCamera").camera;
        fingerCamera = GameObject.Find("FingerCamera").camera;
        // Captured before any kick; SetLevel returns the ball here under GUICamera, and the
        // scale's z and x components scale the launch velocity.
        pallaStartScale = palla.transform.localScale;
        pallaStartPos = palla.transform.localPosition;
        // The goal ground stays hidden until TrackedCard shows it.
        terrenoPorta.SetActive(false);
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
        // Level 0 gives 10 kicks and level 9 gives 28.
        kickNumber = 10 + level * 2;
        levelLabel = false;
        SetLevel();
    }

    /// <summary>
    /// Plays one of the keeper's KickerLose1–3 clips (the integer Random.Range excludes 4) and
    /// queues a half-speed idle. After 3 s it either declares a win or starts the next, longer
    /// series. Because level is incremented before the wait, the check above 9 fires after the
    /// series for level index 9, that is after ten series.
    /// </summary>
    IEnumerator NewLevel()
    {
        int rndInt = Random.Range(1, 4);
        portiere.animation.Play("KickerLose" + rndInt);
        portiere.animation["GkIdle"].speed = 0.5f;
        portiere.animation.CrossFadeQueued("GkIdle");
        level++;
        yield return new WaitForSeconds(3f);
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
        // Checked before the series-complete test, so a fifth save on the last kick still ends the
        // game.
        if (savedCount > 4)
        {
            menuGUIScript.GameOver();
            return;
        }
        if (goalCount + savedCount == kickNumber)
        {
            textMsg.text = "You win!";
            StartCoroutine(DeleteMsg(2f));
            // Started by name so ResetGame's StopCoroutine("NewLevel") can cancel it. The per-kick
            // flags are left set here, so Update does not call SetLevel again while the coroutine
            // waits.
            StartCoroutine("NewLevel");
        }
        else
        {
            // While aiming, GUICamera rides on the AR camera and the ball rides on GUICamera, so
            // the ball stays fixed in view; Update detaches both at launch.
            GUICamera.transform.parent = arCamera.transform;
            GUICamera.transform.localPosition = Vector3.zero;
            GUICamera.transform.localEulerAngles = Vector3.zero;
            saved = goal = spinBall = lanciato = kicked = spinBall = rightTarget = startBall = levelSet = goalSetText = savedSetText = false;
            moveToGrid = moveToOut = moveToDown = false;
            // Every kick's flight begins with the SmoothDamp stage.
            smoothDamp = true;
            endTimer = 0f;
            timer = 0f;
            paliCollider.enabled = false;
            portaCollider.enabled = false;
            palla.transform.parent = GUICamera.transform;
            palla.transform.localPosition = pallaStartPos;
            // Gravity stays off until the ball ends its MoveTowards stage; velocities are cleared
            // so a previous kick's push does not carry over.
            pallaModel.useGravity = false;
            pallaModel.transform.localPosition = Vector3.zero;
            pallaModel.velocity = Vector3.zero;
            pallaModel.angularVelocity = Vector3.zero;
            pallaModel.transform.localPosition = Vector3.zero;
            codaPalla.enabled = false;
            // Layer 9 while waiting; Update switches both objects to layer 8 at launch.
            palla.layer = 9;
            pallaModel.gameObject.layer = 9;
        }
    }

    /// <summary>
    /// Runs once per kick, on the first Update after the 1 s timer; kicked keeps it from repeating.
    /// </summary>
    void Kick()
    {
        kicked = true;
        audioScript.StartSound();
    }

    /// <summary>
    /// Called by the goalkeeper script when the ball was aimed at its dive. Setting saved ends
    /// Update's easing toward the target and makes the tally block count a save and schedule the
    /// next kick. The ball is snapped onto the target before BallRepulsion reacts.
    /// </summary>
    public void SavedBall(bool blocked)
    {
        saved = true;
        StartCoroutine(DeleteMsg(1.5f));
        codaPalla.enabled = false;
        firePalla.Play();
        audioScript.SavedSound();
        audioScript.LoseSound();
        palla.transform.position = target.position;
        BallRepulsion(blocked);
    }
    
    /// <summary>
    /// Always starts the slow downward drift through moveToDown. Unblocked, it pushes the ball back
    /// with vertical and sideways parts taken from the target's row and column; for example,
    /// targetInd 3 adds up*1, and (3+1)%5 = 4 subtracts right*2, giving a VelocityChange of
    /// forward*-250 + up*50 - right*100. Blocked, it freezes the keeper's dive clip and lets
    /// BallBlocked drop the ball.
    /// </summary>
    public void BallRepulsion(bool blocked)
    {
        moveToDown = true;
        firePalla.Stop();
        if (!blocked)
        {
            Vector3 repulsion = - palla.transform.forward * 5f;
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
            pallaModel.AddForce(repulsion * 50f, ForceMode.VelocityChange);
        }
        else
        {
            // Holds the dive clip at its current pose; BallBlocked resumes it at speed 1 after the
            // drop.
            portiere.animation["Parata"+(targetInd+1)].speed = 0f;
            StartCoroutine(BallBlocked());
        }
    }

    IEnumerator BallBlocked()
    {
        // The half-second pause keeps the ball held in the keeper's pose before it is forced down.
        yield return new WaitForSeconds (0.5f);
        pallaModel.AddForce(Vector3.down * 100f, ForceMode.VelocityChange);
        portiere.animation["Parata"+(targetInd+1)].speed = 1f;
    }

    void Update()
    {
        // Shows the level label once per series, since SetSeries clears levelLabel, and zeroes the
        // score display.
        if (!levelLabel && startGame && !menuGUIScript.tutorialing)
        {
            levelLabel = true;
            menuGUIScript.ShowMessage(menuGUIScript.langsys["level"].ToString() + " " + (level + 1));
            menuGUIScript.SetGreen(0);
            menuGUIScript.SetRed(0);
        }
        
        if (shaking)
        {
            // Eases the shake camera's tilt back toward zero and disables that camera once it is
            // within 0.01 squared degrees.
            shakeCamera.transform.localEulerAngles = Vector3.Lerp(shakeCamera.transform.localEulerAngles, Vector3.zero, Time.deltaTime * 10f);
            if ((shakeCamera.transform.localEulerAngles - Vector3.zero).sqrMagnitude < 0.01f)
            {
                shakeCamera.transform.localEulerAngles = Vector3.zero;
                shakeCamera.enabled = false;
                shaking = false;
            }
        }

        // Input is ignored for the first second after each reset; the timer only runs while a card
        // is tracked and no tutorial is shown.
        if (timer < 1f)
        {
            if (startGame && !menuGUIScript.tutorialing)
            {
                timer += Time.deltaTime;
            }
        }
        else
        {
            if (!kicked)
            {
                Kick();
            }
            if (!startBall)
            {
                // Touch takes priority over the mouse; panInput is the position normalized to 0–1
                // of screen width and height, and panInputPixel is the raw pixel position.
                if (Input.touchCount > 0)
                {
                    panInput = new Vector3(Input.GetTouch(0).position.x / Screen.width, Input.GetTouch(0).position.y / Screen.height, 0f);
                    panInputPixel = Input.GetTouch(0).position;
                }
                else if (Input.GetMouseButton(0))
                {
                    panInput = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, 0f);
                    panInputPixel = Input.mousePosition;
                }
                // All three cases are skipped while Time.timeScale is 0, and the else-if chain
                // handles only one of press, drag or release per frame.
                if (Time.timeScale != 0 && (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)))
                {
                    startTouch = panInput;
                    startTouchTime = Time.time;
                }
                else if (Time.timeScale != 0 && (Input.GetMouseButton(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)))
                {
                    // Keeps the finger trail 4 units in front of the finger camera, under the
                    // pointer.
                    fingerTrail.transform.position = fingerCamera.ScreenToWorldPoint(new Vector3(panInputPixel.x, panInputPixel.y, 4f));
                }
                else if (Time.timeScale != 0 && (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)))
                {
                    endTouch = panInput;
                    endTouchTime = Time.time;
                    // Only upward swipes launch; a flat or downward release is ignored and the
                    // player can swipe again.
                    if (endTouch.y > startTouch.y)
                    {
                        float swipeDistance = (endTouch - startTouch).sqrMagnitude; //distanza dello swipe
                        float swipeDeltaTime = endTouchTime - startTouchTime; //tempo impiegato per lo swipe
                        // For example, a swipe from (0.5, 0.2) to (0.5, 0.8) in 0.3 s gives 0.36 /
                        // 0.3 = 1.2.
                        swipeVelocity = swipeDistance / swipeDeltaTime;

                        //Velocita'
                        if (swipeVelocity < minSwipeVel)
                        {
                            swipeVelocity = minSwipeVel;
                            
                        }
                        else if (swipeVelocity > maxSwipeVel)
                        {
                            swipeVelocity = maxSwipeVel;
                        }
                        // With the defaults 0.7 and 2, a speed of 1.2 gives (1.2 - 0.7) / 1.3 ≈
                        // 0.385, so the branch below is taken when rndInt < 19.2, which is 20 of
                        // the 100 values.
                        float percentage = (swipeVelocity - minSwipeVel) / (maxSwipeVel - minSwipeVel);
                        int rndInt = Random.Range(0, 100);
                        if (rndInt < 50 * percentage) //Estrarre per il goal!
                        {
                            paliCollider.enabled = true;
                            portaCollider.enabled = true;
                            // A difference below -0.17 is a swipe more than 17% of the screen
                            // width to the right, and one above 0.17 is a swipe to the left. At
                            // exactly ±0.17 no branch matches, so targetInd keeps its value from
                            // the previous kick.
                            if (startTouch.x - endTouch.x < -0.17f)
                            {
                            targetInd = 12;
                            }
                            else if (startTouch.x - endTouch.x > -0.17f && startTouch.x - endTouch.x < 0.17f)
                            {
                                targetInd = 10;
                            }
                            else if (startTouch.x - endTouch.x > 0.17f)
                            {
                                targetInd = 11;
                            }
                            target = targets[targetInd];
                            // Seeds SmoothDamp's velocity with a push along -z scaled by ball size
                            // and swipe speed; here the sideways part is random.
                            startVelocity = new Vector3(0f, 0f, -30f * pallaStartScale.z * swipeVelocity);
                            startVelocity.x = Random.Range(-1f, 1f) * 10f * pallaStartScale.x;
                        }
                        else //target di non goal
                        {
                            // Candidate indices as strings; the filters below remove entries by
                            // value, and removing an entry that is already gone does nothing.
                            ArrayList ballstargets = new ArrayList();
                            ballstargets.Add("0");
                            ballstargets.Add("1");
                            ballstargets.Add("2");
                            ballstargets.Add("3");
                            ballstargets.Add("4");
                            ballstargets.Add("5");
                            ballstargets.Add("6");
                            ballstargets.Add("7");
                            ballstargets.Add("8");
                            ballstargets.Add("9");
                            
                            //Velocita'
                            if (swipeVelocity < 1.5f)
                            {
                                ballstargets.Remove("0");
                                ballstargets.Remove("1");
                                ballstargets.Remove("2");
                                ballstargets.Remove("3");
                                ballstargets.Remove("4");
                            }
                            else
                            {
                                ballstargets.Remove("5");
                                ballstargets.Remove("6");
                                ballstargets.Remove("7");
                                ballstargets.Remove("8");
                                ballstargets.Remove("9");
                            }

                            //Direzione
                            if (startTouch.x - endTouch.x < -0.17f)
                            {
                                ballstargets.Remove("2");
                                ballstargets.Remove("3");
                                ballstargets.Remove("4");
                                ballstargets.Remove("6");
                                ballstargets.Remove("7");
                                ballstargets.Remove("8");
                                ballstargets.Remove("9");
                            }
                            else if (startTouch.x - endTouch.x > -0.17f && startTouch.x - endTouch.x < 0.17f)
                            {
                                ballstargets.Remove("0");
                                ballstargets.Remove("1");
                                ballstargets.Remove("3");
                                ballstargets.Remove("4");
                                ballstargets.Remove("5");
                                ballstargets.Remove("9");
                                if (startTouch.x - endTouch.x < 0f)
                                {
                                   ballstargets.Remove("7");
                                }
                                else
                                {
                                    ballstargets.Remove("9");
                                }
                            }
                            else if (startTouch.x - endTouch.x > 0.17f)
                            {
                                ballstargets.Remove("0");
                                ballstargets.Remove("1");
                                ballstargets.Remove("2");
                                ballstargets.Remove("5");
                                ballstargets.Remove("6");
                                ballstargets.Remove("7");
                                ballstargets.Remove("8");
                            }
                            
                            // Each path above leaves at least one candidate, so the pick always
                            // has something to choose from.
                            int rndTogliTarget = Random.Range(0, ballstargets.Count);
                            targetInd = int.Parse(ballstargets[rndTogliTarget].ToString());
                            target = targets[targetInd];
                            startVelocity = new Vector3(0f, 0f, -30f * pallaStartScale.z * swipeVelocity);
                            // Column from (targetInd + 1) % 5: values 1 and 2 get a negative x, 4
                            // and 0 get a positive x, and 3 keeps x at 0. For example, targetInd 6
                            // gives 7 % 5 = 2, so a negative x.
                            if ((targetInd + 1) % 5 == 1 || (targetInd + 1) % 5 == 2)
                            {
                                startVelocity.x = -10f * pallaStartScale.x;
                            }
                            else if ((targetInd + 1) % 5 == 4 || (targetInd + 1) % 5 == 0)
                            {
                                startVelocity.x = 10f * pallaStartScale.x;
                            }

                            //Paratina?
                            int rndInt2 = Random.Range(0, 100);
                            // The chance that the keeper goes to the ball's target falls with
                            // swipe speed, from 60% at percentage 0 to 20% at 1; the 1.2 example
                            // gives 45%.
                            if (rndInt2 < 60 - 40 * percentage)
                            {
                                rightTarget = true;   
                            }
                        }
                        startBall = true;
                        // Detaches the ball and GUICamera from the AR camera so the ball flies in
                        // scene space instead of following the view.
                        palla.transform.parent = transform.parent;
                        GUICamera.transform.parent = transform;
                    }
                }
            }
            if (startBall)
            {
                //Effetti speciali
                if (!spinBall)
                {
                    // Runs once per kick: spin, trail, layer 8 and the kick sound.
                    pallaModel.AddTorque((Vector3.right + Vector3.up) * 20f * pallaStartScale.z, ForceMode.Impulse);
                    spinBall = true;
                    codaPalla.enabled = true;
                    palla.layer = 8;
                    pallaModel.gameObject.layer = 8;
                    audioScript.KickSound();
                }
                //Fine effetti
                
                float pallaTarget = Vector3.Distance(target.position, palla.transform.position);

                //Animazione Parata Precedente
                if (!lanciato && !rightTarget && pallaTarget < 500f)
                {
                    int rndInt = Random.Range(0, 10);
                    lanciato = true;
                    portiere.animation.Play("Parata" + (rndInt + 1));
                    portiere.animation.PlayQueued("Ritorno" + (rndInt + 1));
                    portiere.animation["GkIdle"].speed = 0.5f;
                    portiere.animation.PlayQueued("GkIdle");
                }
                
                //inizio movimento
                if (smoothDamp)
                {
                    // Stage one eases the ball toward the target until it is 500 units away, then
                    // turns it to face the target and hands over to stage two.
                    if (pallaTarget > 500f)
                    {
                        palla.transform.position = Vector3.SmoothDamp(palla.transform.position, target.position, ref startVelocity, smoothTime / swipeVelocity);
                    }
                    else
                    {
                        smoothDamp = false;
                        moveToGrid = true;
                        palla.transform.LookAt(target.position);
                    }
                }
                //fine movimento

                //inizio movimento al target senza goal
                if (moveToGrid && !rightTarget)
                {
                    // Stage two, with the keeper elsewhere, moves the ball at constant speed to
                    // within 100 units. It then enables gravity, applies a push along the ball's
                    // facing, and decides goal or save by target index.
                    if (pallaTarget > 100f)
                    {
                        palla.transform.position = Vector3.MoveTowards(palla.transform.position, target.position, speed * Time.deltaTime);
                    }
                    else
                    {
                        moveToGrid = false;
                        moveToOut = true;
                        pallaModel.useGravity = true;
                        pallaModel.AddForce(palla.transform.forward * 500f - Vector3.forward * 50, ForceMode.VelocityChange);
                        if (targetInd < 10)
                        {
                            goal = true;
                            audioScript.WinSound();
                        }
                        else
                        {
                            saved = true;
                            audioScript.LoseSound();
                        }
                    }
                }
                else if (moveToGrid && rightTarget && !saved) //target saved
                {
                    if (!lanciato)
                    {
                        lanciato = true;
                        portiere.animation.Play("Parata" + (targetInd + 1));
                        portiere.animation.PlayQueued("Ritorno" + (targetInd + 1));
                        portiere.animation["GkIdle"].speed = 0.5f;
                        portiere.animation.PlayQueued("GkIdle");
                    }
                    palla.transform.position = Vector3.SmoothDamp(palla.transform.position, target.position, ref animVel, 0.33f);
                }
                
                if (moveToDown)
                {
                    // The post-save drift moves the ball 0.6 units per second along its own down
                    // direction.
                    palla.transform.position = Vector3.MoveTowards(palla.transform.position, palla.transform.position - palla.transform.up, 0.6f * Time.deltaTime);
                }
            }
        }
        
        // The SetText flags count each kick once, and after 2 s levelSet lets SetLevel run once.
        if (goal || saved)
        {
            if (goal && !goalSetText)
            {
                goalSetText = true;
                goalCount += 1;
                menuGUIScript.SetGreen(goalCount);
            }
            if (saved && !savedSetText)
            {
                savedSetText = true;
                savedCount += 1;
                menuGUIScript.SetRed(savedCount);
            }
            
            if (endTimer < 2f)
            {
                endTimer += Time.deltaTime;
            }
            else
            {
                if (!levelSet)
                {
                    levelSet = true;
                    SetLevel();
                }
            }
        }
    }

    /// <summary>
    /// Clears whatever text is showing when the delay ends, including a newer message.
    /// </summary>
    IEnumerator DeleteMsg(float time)
    {
        yield return new WaitForSeconds(time);
        textMsg.text = string.Empty;
    }
    
    /// <summary>
    /// Ignored while a shake is running; it tilts the shake camera by 2–5 degrees on x and z and
    /// lets Update ease it back.
    /// </summary>
    public void DoTheShake()
    {
        if (!shaking)
        {
            Handheld.Vibrate();
            audioScript.PaloSound();
            shaking = true;
            shakeRotation = new Vector3(Random.Range(2f, 5f), 0f, Random.Range(2f, 5f));
            shakeCamera.transform.localEulerAngles = shakeRotation;
            shakeCamera.enabled = true;
        }
    }
    
    /// <summary>
    /// Hides the goal ground; TrackedCard shows it again.
    /// </summary>
    public void SpegniPorta()
    {
        terrenoPorta.SetActive(false);
    }

    /// <summary>
    /// Starts play when a card is tracked: the card's transform becomes the keeper in a half-speed
    /// idle, startGame opens the input timer, and a fresh game begins.
    /// </summary>
    public void TrackedCard(GameObject card, Transform imageTarget)
    {
        terrenoPorta.SetActive(true);
        portiere = card.transform;
        portiere.animation["GkIdle"].speed = 0.5f;
        portiere.animation.Play("GkIdle");
        startGame = true;
        ResetGame();
    }

    /// <summary>
    /// ResetGame runs first; with startGame false afterwards, timer stays at 0, so no kick can
    /// start until a card is tracked again.
    /// </summary>
    public void LostCard()
    {
        ResetGame();
        startGame = false;
    }
}
