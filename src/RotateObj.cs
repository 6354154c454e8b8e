/*
 * Spins the object about Y, alternating direction: Start begins the negative phase, then
 * RotateClock and RotateAntiClock reschedule each other via Invoke.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour
{
    public bool antiRotate;

    public float speed;
    public float clockwiseTime, anticlockiseTime;

    void Start()
    {
        antiRotate = false;
        RotateAntiClock();
    }

    void Update()
    {
        // Turns speed * 10 degrees per second, so a speed of 3 gives 30.
        if(antiRotate == false)
            gameObject.transform.Rotate(0, speed * 10 * Time.deltaTime, 0);
        else
            gameObject.transform.Rotate(0, -speed * 10 * Time.deltaTime, 0);

    }

    void RotateClock()
    {
        antiRotate = false;
        // Invoke finds the method by its string name, so renaming either method breaks the cycle.
        Invoke("RotateAntiClock", clockwiseTime);
    }

    void RotateAntiClock()
    {
        antiRotate = true;
        Invoke("RotateClock", anticlockiseTime);
    }

}
