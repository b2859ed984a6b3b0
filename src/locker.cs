/*
 * Handles two locker screen buttons: one opens the bootroom scene, and the other writes 50 into
 * all four saved high scores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class locker : MonoBehaviour
{
    public locker()
    {

    }

    void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    public void LoadBootRoom()
    {
        SceneManager.LoadScene("bootroom");
    }

    public void ResetHighScores()
    {
        PlayerPrefs.SetInt("cbhs", 50);
        PlayerPrefs.SetInt("tbhs", 50);
        PlayerPrefs.SetInt("fkhs", 50);
        PlayerPrefs.SetInt("fths", 50);
    }
}
