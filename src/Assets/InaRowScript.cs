/*
 * Plays the success sound when spawned, then runs a timed life of two stages. The object is held
 * kinematic for one second, then released to physics for about one second more, then destroyed.
 */
using UnityEngine;

public class InaRowScript : MonoBehaviour
{
    public float startTime;
    public Vector3 scoreinarowPos;
    public Rigidbody inarowrb;
    public int inarowPhase = 1;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        inarowrb = GetComponent<Rigidbody>();
        inarowrb.isKinematic = true;
        GlobalScript.playSuccessSound();
    }

    // Update is called once per frame
    void Update()
    {
        if ((inarowPhase == 1) && (Time.time - startTime > 1f))
        {
            // The clock restarts so the second stage gets its own one-second window.
            inarowPhase = 2;
            startTime = Time.time;
            // Clearing isKinematic lets physics move the body during the second stage.
            inarowrb.isKinematic = false;
        }
        if ((inarowPhase == 2) && (Time.time - startTime > 1f))
        {
            inarowPhase = 0;
            Destroy(gameObject);
        }
    }
}
