/*
 * When the saved running score is at least 1, moves this object at start to a random x between
 * -9.9 and 10.
 */
using UnityEngine;

public class goalmove : MonoBehaviour
{
    private Vector3 pos;

    private int score;

    void Start ()
    {
        pos = gameObject.transform.position;

        score = PlayerPrefs.GetInt("score");

        if(score >=1)
        {
            pos.x = Random.Range(-9.9f, 10f);
            gameObject.transform.position = pos;
        }
	}
	
	void Update ()
    {
		
	}
}
