using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class timertwo : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(LoadNextScene());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// This scene is held for two seconds before snim loads.
    /// </summary>
    IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(2);

        SceneManager.LoadScene("snim");
    }
}
