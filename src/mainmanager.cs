/*
 * Main menu. Start reads the four saved high scores and shows each one in its Text field; keys
 * never set read as 0. Each public method loads one scene by name, so each name must match a scene
 * included in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainmanager : MonoBehaviour
{
    public mainmanager()
    {

    }

    public Text crossbarHighText, topBinsHighText, freekickHighText, freekickTopBinsHighText;

    /// <summary>
    /// Read only in Start, so the shown values do not change while this scene stays open.
    /// </summary>
    private int crossbarHighScore, topBinsHighScore, freekickHighScore, freekickTopBinsHighScore;

    void Start ()
    {
        crossbarHighScore = PlayerPrefs.GetInt("cbhs");
        topBinsHighScore = PlayerPrefs.GetInt("tbhs");
        freekickHighScore = PlayerPrefs.GetInt("fkhs");
        freekickTopBinsHighScore = PlayerPrefs.GetInt("fths");

        crossbarHighText.text = crossbarHighScore.ToString();
        topBinsHighText.text = topBinsHighScore.ToString();
        freekickHighText.text = freekickHighScore.ToString();
        freekickTopBinsHighText.text = freekickTopBinsHighScore.ToString();

    }
	
	void Update () {
		
	}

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
