/*
 * Spins this object about the vertical axis through its own position at speed degrees per second,
 * starting half a second after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    public mainmenu()
    {

    }

    public int speed;

    private int spinning;

    private int boot;
    // Use this for initialization
    void Start () {

        StartCoroutine(SpinAfterDelay());
	}
	
	// Update is called once per frame
	void Update () {

        if (spinning >= 1)
        {
            transform.RotateAround(gameObject.transform.position, Vector3.up, speed * Time.deltaTime);
        }
	}

    IEnumerator SpinAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Update spins the object for any value of 1 or more, and this coroutine raises it once.
        spinning++;
    }
}
