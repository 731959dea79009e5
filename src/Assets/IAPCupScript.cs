/*
 * Every six seconds, shakes the camera at five times GlobalScript's usual shake time and
 * magnitude, then kicks this rigidbody with a random torque and a mostly upward force.
 */
using UnityEngine;

public class IAPCupScript : MonoBehaviour
{
    private Rigidbody rb;
    private Vector3 push;
    private Vector3 twist;
    private AudioClip menuSong1;
    private int soundNum;
    private int soundNumPrev;
    private float twistAmt;
    private float wTime;


    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        wTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - wTime > 6)
        {


            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 5, GlobalScript.shakeMag * 5));
            // Each Random.Range(1f, 200f) - 100f offset falls in -99..100, and the body's own
            // position is added in, so at the origin push is (dx, 100, dz).
            push = new Vector3(rb.position.x + (Random.Range(1f, 200f) - 100f), rb.position.y + 100, rb.position.z + (Random.Range(1f, 200f) - 100f));
            twist = new Vector3((Random.Range(1f, 200f) - 100f), (Random.Range(1f, 200f) - 100f), (Random.Range(1f, 200f) - 100f));
            rb.AddTorque(twist);


            rb.AddForce(((push * 5 * 1)), ForceMode.Acceleration);


            // Resetting the timer here schedules the next kick six seconds after this one.
            wTime = Time.time;





        }
    }

}
