/*
 * Stores 2 under the "game" key when this object starts.
 */
using UnityEngine;

public class GameTwoSelector : MonoBehaviour {

	
	void Start ()
    {
        PlayerPrefs.SetInt("game", 2);
    }
	
	void Update ()
    {
		
	}
}
