/*
 * Stores 1 under the "game" key when this object starts.
 */
using UnityEngine;

public class GameOneSelector : MonoBehaviour {
	
	void Start ()
    {
        PlayerPrefs.SetInt("game", 1);
	}
	
	void Update ()
    {
		
	}
}
