/*
 * Shows the first tutorial image and counts down presses of the primary mouse button from 3. The
 * prompt text follows the count, and the main scene loads once it drops below 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tutor : MonoBehaviour
{
    public Sprite[] TutorialSprites;

    private int tapsLeft;

    public Text ContinueText;
    // Use this for initialization
    void Start()
    {
        tapsLeft = 3;
        gameObject.GetComponent<Image>().sprite = TutorialSprites[0];
    }

    // Update is called once per frame
    void Update()
    {
        ContinueText.text = "Tap x" + tapsLeft + " to continue";

        if (Input.GetMouseButtonDown(0))
        {
            tapsLeft--;
        }

        if(tapsLeft < 1)
        {
            SceneManager.LoadScene("main");
        }
    }
}
