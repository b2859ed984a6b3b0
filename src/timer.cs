using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class timer : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(LoadNextScene());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The intro scene is held for three seconds, then the tutorial opens.
    /// </summary>
    IEnumerator LoadNextScene()
    {
        yield return new WaitForSeconds(3);

        SceneManager.LoadScene("tut");
    }
}
