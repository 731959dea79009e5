/*
 * A tappable box that takes the player to the coin screen. A tap only records the touch, the scene
 * and the position, and starts the zoom. Once GlobalScript.menuZoomTime has passed, Update plays a
 * random box sound, shakes the camera and throws the box with a random torque and an impulse, then
 * clears touched so that each tap fires only once. The push vector is fixed in Start from the
 * starting position and the scene name. When the box falls below a height that depends on the
 * scene, it stores "getCoins" as the selected container and loads scene 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class IAPScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    AudioSource audioSource;
    int soundNum;
    int soundNumPrev;
    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;
    Vector3 twist;
    float twistAmt;
    float touchStart;
    bool touched = false;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
        // push is built from the object's absolute position, so the direction and strength of the
        // throw depend on where the box sits. For example, at (0, 1, 0) in a scene other than
        // cupwars or stats, push is (0, 0.25, 100).
        if (SceneManager.GetActiveScene().name == "cupwars")
        {
            push = new Vector3(rb.position.x + 30.0f, rb.position.y - 0.75f, rb.position.z + 30.0f);
        }
        else if (SceneManager.GetActiveScene().name == "stats")
        {
            push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100.0f);
        }
        else
        {
            push = new Vector3(rb.position.x, rb.position.y - 0.75f, rb.position.z + 100.0f);
        }
        //bounce
        bounce1 = (AudioClip)Resources.Load("Sounds/box1");
        bounce2 = (AudioClip)Resources.Load("Sounds/box2");
        bounce3 = (AudioClip)Resources.Load("Sounds/box3");
        bounce4 = (AudioClip)Resources.Load("Sounds/box4");
        bounce5 = (AudioClip)Resources.Load("Sounds/box5");
        bounce6 = (AudioClip)Resources.Load("Sounds/box6");
    }

    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so this reads as: in cupwars, below y 0.5; in any other scene,
        // below y -8; in both cases only while neither loading nor leaving is set. LoadScene is
        // called on every frame in which this holds.
        if (SceneManager.GetActiveScene().name == "cupwars" && rb.position.y < 0.5f && !GlobalScript.loading && !GlobalScript.leaving || SceneManager.GetActiveScene().name != "cupwars" && rb.position.y < -8f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            GlobalScript.containerSelected = "getCoins";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);
            GlobalScript.LoadScene(4);
        }
        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Integer Range(1, 7) returns 1 to 6. Up to two rerolls make a repeat of the previous
            // sound less likely but do not rule it out.
            soundNum = UnityEngine.Random.Range(1, 7);
            audioSource.clip = bounce1;
            if (soundNumPrev == soundNum)
            {
                soundNum = UnityEngine.Random.Range(1, 7);
                if (soundNumPrev == soundNum)
                {
                    soundNum = UnityEngine.Random.Range(1, 7);
                }
            }
            if (soundNum == 1)
                audioSource.clip = bounce1;
            if (soundNum == 2)
                audioSource.clip = bounce2;
            if (soundNum == 3)
                audioSource.clip = bounce3;
            if (soundNum == 4)
                audioSource.clip = bounce4;
            if (soundNum == 5)
                audioSource.clip = bounce5;
            if (soundNum == 6)
                audioSource.clip = bounce6;
            soundNumPrev = soundNum;
            audioSource.Play();
            GlobalScript.menuViewing = "";
            rb.isKinematic = false;
            // Range(1, 200) returns 1 to 199, so twistAmt lies between -99 and 99. The same amount
            // is applied on all three axes.
            twistAmt = UnityEngine.Random.Range(1, 200) - 100.0f;
            twist = new Vector3(twistAmt, twistAmt, twistAmt);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            if (SceneManager.GetActiveScene().name == "cupwars")
            {
                StartCoroutine(GlobalScript.zoomShake(GlobalScript.shakeTime, GlobalScript.shakeMag));
            }
            else
            {
                // Outside cupwars the shake magnitude is twenty times larger.
                StartCoroutine(GlobalScript.zoomShake(GlobalScript.shakeTime, GlobalScript.shakeMag*20f));
            }
            rb.AddTorque(twist);
            // The impulse is four times push. For example, (0, 0.25, 100) becomes (0, 1, 400).
            rb.AddForce(push * 4f, ForceMode.Impulse);
            touched = false;
        }
    }

    /// <summary>
    /// There is no lock check here, so every tap starts the zoom and, after the delay, the launch.
    /// </summary>
    private void OnMouseDown()
    {
        GlobalScript.playZoom();
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;
        GlobalScript.touchedPos = rb.position;
        GlobalScript.menuViewing = "Flippable";
        touched = true;
        touchStart = Time.time;
    }
}
