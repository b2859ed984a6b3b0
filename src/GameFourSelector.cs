/*
 * Stores 4 under the "game" key when this object starts.
 */
using UnityEngine;

public class GameFourSelector : MonoBehaviour {

	
	void Start ()
    {
        PlayerPrefs.SetInt("game", 4);
    }
	
	void Update ()
    {
		
	}
}
