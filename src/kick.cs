/*
 * Runs one shot for the ball this script sits on. shoot launches the ball, hides the main UI group
 * and starts a 4 second timeout. Update then starts Curve once; after 0.2 s CurveSlider steers the
 * ball sideways. Trigger tags decide the result. A goal adds to the running score in PlayerPrefs
 * "score" and reloads the scene. A wall, a miss or the timeout ends the run: it saves the high
 * score under the key chosen by "game", resets "score" to 0 and reloads. Every field starts over
 * when the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class kick : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this script's own object.
    /// </summary>
    private GameObject ball;

    //main sprites
    public Sprite[] wins;

    public GameObject boot;
    public GameObject CameraObject;

    private Rigidbody rb;

    //power slider
    public Slider PowerSlider;
    //status bar
    public Image PowerIndicator;
    /// <summary>
    /// Result banner: it is shown by moving its local x to 0, and its sprite is taken from wins by
    /// result.
    /// </summary>
    public Image win;
    private Vector3 winpos;
    //what I based the seperate ui group on
    private Vector3 mainPosition;
    //how much to curve the ball when shot
    public Slider CurveSlider;

    /// <summary>
    /// 0 before the shot, 1 from shoot until Curve's wait ends, then 2 while CurveSlider steers the
    /// ball.
    /// </summary>
    private int shotPhase;
    //use this to stop double calls on the start of the coroutine
    private int curveStarted;

    public Text ScoreText;
    private int direction;
   
    /// <summary>
    /// 0 while the shot is undecided, 1 after a goal, 2 after a miss; it also indexes wins, so wins
    /// needs at least three sprites.
    /// </summary>
    private int result;

    //score
    private int score;

    public GameObject main;

    /// <summary>
    /// Saved best for the current mode, read in Start from the key that matches "game" 1 to 4; for
    /// any other value it stays 0.
    /// </summary>
    private int hsc;
    // Use this for initialization
    void Start()
    {
        score = PlayerPrefs.GetInt("score");

        if(PlayerPrefs.GetInt("game") == 1)
        {
            hsc = PlayerPrefs.GetInt("cbhs");
        }

        if (PlayerPrefs.GetInt("game") == 2)
        {
            hsc = PlayerPrefs.GetInt("tbhs");
        }

        if (PlayerPrefs.GetInt("game") == 3)
        {
            hsc = PlayerPrefs.GetInt("fkhs");
        }

        if (PlayerPrefs.GetInt("game") == 4)
        {
            hsc = PlayerPrefs.GetInt("fths");
        }

        ball = this.gameObject;

        rb = ball.GetComponent<Rigidbody>();

        ScoreText.text = score.ToString();

        // Both positions are stored so that later code changes only their x component.
        mainPosition = main.transform.localPosition;

        winpos = win.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Power colour bands: up to 12 is white, over 12 to 30 is yellow, over 30 to 40 is red.
        // Above 40 no band applies and the last colour stays.
        if(PowerSlider.value <= 12)
        {
            PowerIndicator.color = Color.white;
        }

        if (PowerSlider.value > 12 && PowerSlider.value <= 30)
        {
            PowerIndicator.color = Color.yellow;
        }

        if (PowerSlider.value > 30 && PowerSlider.value <= 40)
        {
            PowerIndicator.color = Color.red;
        }

        if (shotPhase == 1 && curveStarted == 0)
        {
            // Set before the coroutine starts so later frames in phase 1 do not start a second
            // Curve.
            curveStarted = 1;
            StartCoroutine(Curve());
        }

        //during the small window of time curve the ball
        if (shotPhase == 2)
        {
           if (CurveSlider.value > 0)
           {
               // Translate works in the ball's local space, so a value of 4 moves it 4 units per
               // second along its local x axis.
               rb.transform.Translate(Vector3.right * CurveSlider.value * Time.deltaTime);
           }
           if(CurveSlider.value < 0)
           {
               // -Vector3.left equals Vector3.right, so a value of -3 gives (-3, 0, 0) and moves
               // the ball 3 units per second to the left.
               rb.transform.Translate(-Vector3.left * CurveSlider.value * Time.deltaTime);
           }
        }
    }

    public void shoot()
    {
        // Launches the ball against the boot's right axis at the slider's value, so a power of 20
        // gives a speed of 20.
        rb.velocity = -boot.transform.right * PowerSlider.value;
        shotPhase = 1;
        // Moves the main UI group to x 3000, out of view, during the shot.
        mainPosition.x = 3000;

        main.transform.localPosition = mainPosition;

        // If no trigger has decided the shot within 4 seconds, the checkwin that follows ends it
        // as a miss.
        StartCoroutine(ShotTimeout());
    }

    IEnumerator Curve()
    {
        yield return new WaitForSeconds(.2f);
        shotPhase = 2;
    }

    public void right()
    {
        direction = 1;
    }

    public void left()
    {
        direction = 2;
    }

    /// <summary>
    /// Scoring tags count only while result is 0, so the first target hit decides the shot and later
    /// triggers are ignored. win and one give 1 point, two gives 2, tree gives 3.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        //for fun not neccescary
        if (col.gameObject.tag == "cam")
        {
           Debug.Log("cam");
            // Each "cam" trigger flips the camera on or off.
            CameraObject.GetComponent<Camera>().enabled = !CameraObject.GetComponent<Camera>().enabled;
        }

        if(col.gameObject.tag == "win")
        {
            Debug.Log("win");
            if (result == 0)
            {
                // The reload is queued before the score is updated, so the new "score" is saved
                // well within the 2 seconds before the scene loads again.
                StartCoroutine(reload());
                result = 1;
                score++;

                PlayerPrefs.SetInt("score", score);

                win.GetComponent<Image>().overrideSprite = wins[result];
                winpos.x = 0;

                win.transform.localPosition = winpos;
            }
        }

        if(col.gameObject.tag == "miss")
        {
            Debug.Log("miss");
            // A miss does not end the shot at once; checkwin gives a late goal one second to win.
            StartCoroutine(checkwin());
        }

        // A wall hit ends the run at once, but only if the shot is still undecided.
        if(col.gameObject.tag == "wall" && result == 0)
        {
            result = 2;

            // The mode's saved best is replaced only by a strictly higher running score.
            if(score > hsc)
            {
                if (PlayerPrefs.GetInt("game") == 1)
                {
                    PlayerPrefs.SetInt("cbhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 2)
                {
                    PlayerPrefs.SetInt("tbhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 3)
                {
                    PlayerPrefs.SetInt("fkhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 4)
                {
                    PlayerPrefs.SetInt("fths", score);
                }
            }
                    // Clears the running score, so the reloaded scene starts a fresh run at 0.
                    PlayerPrefs.SetInt("score", 0);

            win.GetComponent<Image>().overrideSprite = wins[result];
            winpos.x = 0;

            win.transform.localPosition = winpos;
            StartCoroutine(reload());
        }

        if (col.gameObject.tag == "tree")
        {
            Debug.Log("win");
            if (result == 0)
            {
                StartCoroutine(reload());
                result = 1;
                score += 3;

                PlayerPrefs.SetInt("score", score);

                win.GetComponent<Image>().overrideSprite = wins[result];
                winpos.x = 0;

                win.transform.localPosition = winpos;
            }
        }

        if (col.gameObject.tag == "two")
        {
            Debug.Log("win");
            if (result == 0)
            {
                StartCoroutine(reload());
                result = 1;
                score += 2;

                PlayerPrefs.SetInt("score", score);

                win.GetComponent<Image>().overrideSprite = wins[result];
                winpos.x = 0;

                win.transform.localPosition = winpos;
            }
        }

        if (col.gameObject.tag == "one")
        {
            Debug.Log("win");
            if (result == 0)
            {
                StartCoroutine(reload());
                result = 1;
                score++;

                PlayerPrefs.SetInt("score", score);

                win.GetComponent<Image>().overrideSprite = wins[result];
                winpos.x = 0;

                win.transform.localPosition = winpos;
            }
        }
    }

    /// <summary>
    /// Captures the active scene's name first, then loads that same scene 2 seconds later.
    /// </summary>
    IEnumerator reload()
    {
        string lvl = Application.loadedLevelName;

        yield return new WaitForSeconds(2);

        SceneManager.LoadScene(lvl);
    }

    IEnumerator checkwin()
    {
        Debug.Log("onit");
        yield return new WaitForSeconds(1f);

        // This is checked after the wait, because a goal in that second sets result to 1 and cancels
        // the miss.
        if (result == 0)
        {
            // Both the miss trigger and the timeout can run checkwin, but only the first to find
            // result at 0 ends the run.
            result = 2;

            if (score > hsc)
            {
                if (PlayerPrefs.GetInt("game") == 1)
                {
                    PlayerPrefs.SetInt("cbhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 2)
                {
                    PlayerPrefs.SetInt("tbhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 3)
                {
                    PlayerPrefs.SetInt("fkhs", score);
                }

                if (PlayerPrefs.GetInt("game") == 4)
                {
                    PlayerPrefs.SetInt("fths", score);
                }
            }
            
            PlayerPrefs.SetInt("score", 0);


            win.GetComponent<Image>().overrideSprite = wins[result];
            winpos.x = 0;

            win.transform.localPosition = winpos;
            StartCoroutine(reload());
            
        }
    }

    IEnumerator ShotTimeout()
    {
         // Time allowed from shoot before a miss is forced.
         yield return new WaitForSeconds(4f);

        StartCoroutine(checkwin());
    }

    /// <summary>
    /// Saves the running score as the mode's best if it is higher, then opens "main". The "score"
    /// key itself is left unchanged.
    /// </summary>
    public void back()
    {
        if (score > hsc)
        {
            if (PlayerPrefs.GetInt("game") == 1) PlayerPrefs.SetInt("cbhs", score);
            if (PlayerPrefs.GetInt("game") == 2) PlayerPrefs.SetInt("tbhs", score);
            if (PlayerPrefs.GetInt("game") == 3) PlayerPrefs.SetInt("fkhs", score);
            if (PlayerPrefs.GetInt("game") == 4) PlayerPrefs.SetInt("fths", score);
        }
        SceneManager.LoadScene("main");
    }
}
