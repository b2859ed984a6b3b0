/*
 * Runs the boot shop screen. Start caches the four saved high scores and the equipped boot index
 * "bt". NextBoot and PreviousBoot then move the browsed index through 0 to 3. Every frame, Update
 * shows the browsed boot's material and its unlock text, and sets the button sprite from the
 * thresholds. select saves the browsed boot as equipped only when the same thresholds are met.
 * UnlockSprites index 0 is shown while locked, 1 when unlocked but not equipped, and 2 when
 * equipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class bootsale : MonoBehaviour
{
    /// <summary>
    /// Index of the boot being browsed, kept between 0 and 3 by NextBoot and PreviousBoot; it
    /// starts at the equipped boot.
    /// </summary>
    private int boot;

    public Material[] BootMaterials;

    public Sprite[] UnlockSprites;

    /// <summary>
    /// Read once in Start, so scores saved while this scene is open are not seen until it reloads.
    /// </summary>
    private int crossbarHighScore;
    private int topBinsHighScore;
    private int freekickHighScore;
    private int freekickTopBinsHighScore;

    public Button buut;

    public Text PrimaryDescription;
    public Text SecondaryDescription;

    void Start ()
    {
        crossbarHighScore = PlayerPrefs.GetInt("cbhs");
        topBinsHighScore = PlayerPrefs.GetInt("tbhs");
        freekickHighScore = PlayerPrefs.GetInt("fkhs");
        freekickTopBinsHighScore = PlayerPrefs.GetInt("fths");

        boot = PlayerPrefs.GetInt("bt");
	}
	
	void Update ()
    {
        // Indexes BootMaterials with the browsed boot, so the array needs at least four entries.
        gameObject.GetComponent<MeshRenderer>().material = BootMaterials[boot];

        if (boot == 0)
        {
            PrimaryDescription.text = "This Boot is free";
            SecondaryDescription.text = string.Empty;

            // Reads "bt" from PlayerPrefs each frame instead of caching it, so the sprite changes
            // on the next frame after select saves a boot.
            if (PlayerPrefs.GetInt("bt") == boot)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[2];
            }
            else
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[1];
            }
        }

        if (boot == 1)
        {
            PrimaryDescription.text = "score 5 pts in crossbar and freekick challenge";
            SecondaryDescription.text = "score 2 pts in top bins and 10 in beat the board";

            if (crossbarHighScore < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (topBinsHighScore < 1)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (freekickHighScore < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            // The boot unlocks only when all four scores reach their thresholds: 5 crossbar, 2 top
            // bins, 5 freekick and 10 under "fths". For example, scores of 5, 2, 5 and 9 keep it
            // locked with sprite 0.
            if (crossbarHighScore < 5 || topBinsHighScore < 2 || freekickHighScore < 5 || freekickTopBinsHighScore < 10)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }
            else
            {
                // Once unlocked, shows sprite 1 when any other boot is equipped and sprite 2 when
                // this one is.
                if (PlayerPrefs.GetInt("bt") < boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") > boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") == boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[2];
                }
            }
        }

        if (boot == 2)
        {
            PrimaryDescription.text = "score 10 pts in crossbar and freekick challenge";
            SecondaryDescription.text = "score 5 pts in top bins and 25 in beat the board";

            if (crossbarHighScore < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (topBinsHighScore < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (freekickHighScore < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            // Boot 2 needs 10 crossbar, 5 top bins, 10 freekick and 25 under "fths".
            if (crossbarHighScore < 10 || topBinsHighScore < 5 || freekickHighScore < 10 || freekickTopBinsHighScore < 25)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }
            else
            {
                if (PlayerPrefs.GetInt("bt") < boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") > boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") == boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[2];
                }
            }
        }

        if (boot == 3)
        {
            PrimaryDescription.text = "score 20 pts in crossbar and freekick challenge";
            SecondaryDescription.text = "score 10 pts in top bins and 50 in beat the board";

            if (crossbarHighScore < 19)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (topBinsHighScore < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (freekickHighScore < 19)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            // Boot 3 needs 20 crossbar, 10 top bins, 20 freekick and 50 under "fths".
            if (crossbarHighScore < 20 || topBinsHighScore < 10 || freekickHighScore < 20 || freekickTopBinsHighScore < 50)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }
            else
            {
                if (PlayerPrefs.GetInt("bt") < boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") > boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[1];
                }
                if (PlayerPrefs.GetInt("bt") == boot)
                {
                    buut.GetComponent<Image>().sprite = UnlockSprites[2];
                }
            }
        }
    }

    /// <summary>
    /// Steps forward and wraps. From 3 the increment gives 4, which the second test resets to 0.
    /// </summary>
    public void NextBoot()
    {
        if(boot <= 3)
        {
            boot++;
        }

        if(boot > 3)
        {
            boot = 0;
        }

        Debug.Log(boot);
    }

    /// <summary>
    /// Steps back and wraps. From 0 the decrement gives -1, which the second test resets to 3.
    /// </summary>
    public void PreviousBoot()
    {
        if(boot >= 0)
        {
            boot--;
        }

        if(boot < 0)
        {
            boot = 3;
        }

        Debug.Log(boot);
    }

    /// <summary>
    /// Saves the browsed boot under "bt" only when its thresholds, the same ones Update checks, are
    /// met; boot 0 is always allowed. Otherwise nothing is saved and the sprite stays as Update set
    /// it.
    /// </summary>
    public void select()
    {
        if(boot == 0)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq"+boot);
        }
        if(boot == 1 && crossbarHighScore >= 5 && freekickHighScore >= 5 && topBinsHighScore >= 2 && freekickTopBinsHighScore >= 10)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
        if (boot == 2 && crossbarHighScore >= 10 && freekickHighScore >= 10 && topBinsHighScore >= 5 && freekickTopBinsHighScore >= 25)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
        if(boot == 3 && crossbarHighScore >= 20 && freekickHighScore >= 20 && topBinsHighScore >= 10 && freekickTopBinsHighScore >= 50)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
    }
}
