/*
 * Waits three seconds from Start and then hands the object's rigidbody to physics so it falls. One
 * second later it quits the application and destroys the object. exitMessagePhase steps from 1 to
 * 2 to 0, and startTime is reset at the first switch so that each wait is measured from the step
 * before it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitMessageScript : MonoBehaviour
{
    public int exitMessagePhase = 1;
    public float startTime;
    public Vector3 scoreexitMessagePos;
    public Rigidbody exitMessagerb;

    AudioClip fail1;
    AudioClip fail2;
    AudioClip fail3;
    AudioClip fail4;
    AudioClip fail5;
    AudioClip fail6;

    int soundNum;
    int soundNumPrev;
    int soundNum2;
    int soundNumPrev2;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;

        exitMessagerb = GetComponent<Rigidbody>();
        Debug.Log(" in start");
    }

    // Update is called once per frame
    void Update()
    {
        if (exitMessagePhase == 1 && (Time.time - startTime) > 3)
        {
            exitMessagePhase = 2;
            startTime = Time.time;
            exitMessagerb.isKinematic = false;
        }
        if (exitMessagePhase == 2 && (Time.time - startTime) > 1)
        {
            // Phase 0 matches neither branch, so this block cannot run again on later frames.
            // Application.Quit does nothing in the Editor, so the object is destroyed there
            // without quitting.
            exitMessagePhase = 0;
            Application.Quit();
            Destroy(this.gameObject);
        }
    }
}
