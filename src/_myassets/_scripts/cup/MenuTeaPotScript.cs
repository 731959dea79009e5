/*
 * Makes a menu teapot a clickable selector that launches after the menu zoom delay. Unlike the
 * locked items, every click is accepted: OnMouseDown records the scene, the touch position and the
 * time, and sets touched. Update launches the pot once GlobalScript.menuZoomTime has passed. It
 * plays a teacup clip, shakes the camera and applies a random spin and a push. A fall below y = -5
 * with no load or exit flagged saves "TeaPot" and loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuTeaPotScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    AudioSource audioSource;
    int soundNum, soundNumPrev;
    AudioClip bounce1, bounce2, bounce3, bounce4, bounce5, bounce6;
    Vector3 twist;
    float twistAmt;
    float touchStart;
    bool touched;

    void Start()
    {
        rb = GetComponent <Rigidbody>();
        // Taken once from the starting position, with z raised by 100. A pot at (0, 1, 0) gets (0,
        // 1, 100).
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);
        audioSource = GetComponent <AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/teacup1");
        bounce2 = (AudioClip)Resources.Load("Sounds/teacup2");
        bounce3 = (AudioClip)Resources.Load("Sounds/teacup3");
        bounce4 = (AudioClip)Resources.Load("Sounds/teacup4");
        bounce5 = (AudioClip)Resources.Load("Sounds/teacup5");
        bounce6 = (AudioClip)Resources.Load("Sounds/teacup6");

    }

    void Update()
    {
        // When box jumps and falls into abyss, CHANGE SCENES!!!
        if (rb.position.y < -5 && !GlobalScript.loading && !GlobalScript.leaving) {
            // Written to PlayerPrefs as well as GlobalScript, so the choice outlasts this scene
            // and later runs.
            GlobalScript.containerSelected = "TeaPot";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);
            GlobalScript.LoadScene(2);  
        }        

        // Runs only after more than menuZoomTime seconds have passed since the click, and only
        // once, because touched is cleared at the end.
        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime) {
            // Play sound when touched!
            audioSource.enabled = true;
            // Yields 1 to 6 with an exclusive upper bound. A repeat of soundNumPrev is re-rolled
            // up to twice.
            soundNum = Random.Range (1, 7);
            audioSource.clip = bounce1;
            if (soundNumPrev == soundNum) {
                soundNum = Random.Range (1, 7);
                if (soundNumPrev == soundNum) {
                    soundNum = Random.Range (1, 7);
                }
            }
            if (soundNum == 1) {
                audioSource.clip = bounce1;
            }
            if (soundNum == 2) {
                audioSource.clip = bounce2;
            }
            if (soundNum == 3) {
                audioSource.clip = bounce3;
            }
            if (soundNum == 4) {
                audioSource.clip = bounce4;
            }
            if (soundNum == 5) {
                audioSource.clip = bounce5;
            }
            if (soundNum == 6) {
                audioSource.clip = bounce6;
            }
            soundNumPrev = soundNum;
            audioSource.Play();
            // End of play sound

            GlobalScript.menuViewing = string.Empty;

            rb.isKinematic = false;
            // Range is -9999 to 9999, since Random.Range(1, 20000) returns 1 to 19999.
            twistAmt = Random.Range (1, 20000) - 10000;
            twist = new Vector3(0,twistAmt,0);

            // Shake on touch
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1, GlobalScript.shakeMag * 1));

            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Acceleration);
            touched = false;
        }
    }

    void OnMouseDown(){
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;
        GlobalScript.touchedPos = rb.position;
        GlobalScript.menuViewing = "Flippable";
        // No lock is checked here, so any click on the pot starts the launch timer.
        touched = true;
        touchStart = Time.time;
    }
}
