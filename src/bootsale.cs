using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows boots 0 to 3 in turn with each boot's unlock rule. A boot can only be equipped once all
/// four challenge high scores meet its thresholds.
/// </summary>
public class bootsale : MonoBehaviour
{
    private int boot;

    /// <summary>
    /// Needs at least four entries, one for each boot index from 0 to 3.
    /// </summary>
    public Material[] BootMaterials;

    /// <summary>
    /// Three entries: 0 locked, 1 unlocked but not equipped, 2 equipped.
    /// </summary>
    public Sprite[] UnlockSprites;

    /// <summary>
    /// High scores are read once in Start, so changes made elsewhere show only after the scene
    /// reloads.
    /// </summary>
    private int h1;
    private int h2;
    private int h3;
    private int h4;

    public Button buut;

    public Text PrimaryDescription;
    public Text SecondaryDescription;

    void Start ()
    {
        h1 = PlayerPrefs.GetInt("cbhs");
        h2 = PlayerPrefs.GetInt("tbhs");
        h3 = PlayerPrefs.GetInt("fkhs");
        h4 = PlayerPrefs.GetInt("fths");

        // Browsing starts on the boot that is equipped now.
        boot = PlayerPrefs.GetInt("bt");

        buut.GetComponent<Image>();
        
        gameObject.GetComponent<MeshRenderer>();
	}
	
	/// <summary>
	/// The sprite is recalculated every frame, so it always matches the boot on show, including
	/// right after select().
	/// </summary>
	void Update ()
    {
        gameObject.GetComponent<MeshRenderer>().material = BootMaterials[boot];

        if (boot == 0)
        {
            PrimaryDescription.text = "This Boot is free";
            SecondaryDescription.text = string.Empty;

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

            if (h1 < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h2 < 1)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h3 < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            // All four scores must meet the thresholds together (here 5, 2, 5 and 10). If any one
            // is short, the boot stays locked.
            if (h1 < 5 || h2 < 2 || h3 < 5 || h4 < 10)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }
            else
            {
                // Only a match with the saved choice shows as equipped. Any other saved boot shows
                // the plain unlocked sprite.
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

            if (h1 < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h2 < 4)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h3 < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h1 < 10 || h2 < 5 || h3 < 10 || h4 < 25)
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

            if (h1 < 19)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h2 < 9)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h3 < 19)
            {
                buut.GetComponent<Image>().sprite = UnlockSprites[0];
            }

            if (h1 < 20 || h2 < 10 || h3 < 20 || h4 < 50)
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
    /// Wraps from 3 back to 0, which keeps boot inside the 0 to 3 range the arrays are indexed
    /// with.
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
    /// Wraps from 0 back to 3, e.g. 0 becomes -1 and then 3.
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
    /// Saves the boot on show only when its thresholds are met; otherwise nothing is stored. These
    /// thresholds must stay in step with Update and the description texts.
    /// </summary>
    public void select()
    {
        if(boot == 0)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq"+boot);
        }
        if(boot == 1 && h1 >= 5 && h3 >= 5 && h2 >= 2 && h4 >= 10)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
        if (boot == 2 && h1 >= 10 && h3 >= 10 && h2 >= 5 && h4 >= 25)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
        if(boot == 3 && h1 >= 20 && h3 >= 20 && h2 >= 10 && h4 >= 50)
        {
            PlayerPrefs.SetInt("bt", boot);
            buut.GetComponent<Image>().sprite = UnlockSprites[2];
            Debug.Log("eq" + boot);
        }
    }
}
