/*
 * Stores 3 under the "game" key when this object starts.
 */
using UnityEngine;

public class GameThreeSelector : MonoBehaviour {

	
	void Start ()
    {
        PlayerPrefs.SetInt("game", 3);
    }
	
	void Update ()
    {
		
	}
}
