using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu that shows the four saved high scores and opens the challenge, locker and tutorial
/// scenes.
/// </summary>
public class mainmanager : MonoBehaviour
{
    public mainmanager()
    {

    }

    public Text crossbarHighText, topBinsHighText, freekickHighText, freekickTopBinsHighText;

    private int h1, h2, h3, h4;

    void Start ()
    {
        // High scores that were never saved read as 0.
        h1 = PlayerPrefs.GetInt("cbhs");
        h2 = PlayerPrefs.GetInt("tbhs");
        h3 = PlayerPrefs.GetInt("fkhs");
        h4 = PlayerPrefs.GetInt("fths");

        crossbarHighText.text = h1.ToString();
        topBinsHighText.text = h2.ToString();
        freekickHighText.text = h3.ToString();
        freekickTopBinsHighText.text = h4.ToString();

    }
	
	void Update () {
		
	}

    /// <summary>
    /// Scene names must match scenes added to the build. cbc, tbc, fkc and fktbc are the four
    /// challenges.
    /// </summary>
    public void LoadCrossbar()
    {
        SceneManager.LoadScene("cbc");
    }

    public void LoadTopBins()
    {
        SceneManager.LoadScene("tbc");
    }

    public void freekick()
    {
        SceneManager.LoadScene("fkc");
    }

    public void fktopbins()
    {
        SceneManager.LoadScene("fktbc");
    }

    public void locker()
    {
        SceneManager.LoadScene("locker");
    }

    public void LoadTutorial()
    {
        SceneManager.LoadScene("tut");
    }
}
