/*
 * When the running score is at least 1, moves this object at start to a random local x between
 * -19.9 and -12; at 0 it keeps its placed position.
 */
using UnityEngine;

public class wallmanager : MonoBehaviour
{
    private Vector3 pos;

    private int score;

    void Start()
    {
        pos = gameObject.transform.localPosition;

        score = PlayerPrefs.GetInt("score");

        if (score >= 1)
        {
            pos.x = Random.Range(-19.9f, -12f);
            gameObject.transform.localPosition = pos;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
