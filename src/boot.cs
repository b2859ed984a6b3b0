/*
 * Rotates this object around the ball each frame under two sliders. OrbitSlider turns it about the
 * vertical axis and lean tilts it about the x axis. A value of exactly 1 is the rest point, and
 * values below or above it pick the direction. Leaning turns at speed minus 10 degrees per second,
 * so with speed 10 the lean stops and below 10 it runs the other way.
 */
using UnityEngine;
using UnityEngine.UI;

public class boot : MonoBehaviour
{
    public GameObject ball;
    public float speed;

    public Slider OrbitSlider;

    public Slider lean;

    private void Start()
    {

    }

	void Update ()
    {
		if(OrbitSlider.value < 1)
        {
            OrbitAround();
        }

        if (OrbitSlider.value > 1)
        {
            OrbitAroundBack();
        }

        if (lean.value > 1)
        {
            leanforward();
        }

        if (lean.value < 1)
        {
            leanback();
        }
    }

    void OrbitAround()
    {
        transform.RotateAround(ball.transform.position, Vector3.up, speed * Time.deltaTime);
    }

    void OrbitAroundBack()
    {
        transform.RotateAround(ball.transform.position, Vector3.down, speed * Time.deltaTime);
    }

    void leanforward()
    {
        transform.RotateAround(ball.transform.position, Vector3.right, (speed - 10) * Time.deltaTime);
    }

    void leanback()
    {
        transform.RotateAround(ball.transform.position, Vector3.left, (speed - 10) * Time.deltaTime);
    }
}
