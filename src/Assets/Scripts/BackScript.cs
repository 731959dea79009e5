/*
 * Menu object that, when clicked, waits out the menu zoom, then plays a random clip, shakes the
 * camera and knocks itself over with a random spin and a scene-dependent push. OnMouseDown only
 * records the click in shared GlobalScript state (menuViewing = "Flippable") and in the local
 * touched flag. Update consumes that state once the zoom delay has passed. Separately, in the
 * "stats" and "cupwars" scenes, Update loads scene 1 once the object has fallen below a height
 * limit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.Networking;

public class BackScript : MonoBehaviour
{

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        startPos = rb.position;
        startRot = rb.rotation;
        if(SceneManager.GetActiveScene().name == "stats"){
            // push is built from the body's absolute position, not a pure direction. For example,
            // at (1, 2, 3) outside "stats" and "cupwars" it becomes (-1, 2, 3), and this is later
            // applied times 30.
            push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 40);
        }
        else if(SceneManager.GetActiveScene().name == "cupwars"){
            push = new Vector3(rb.position.x - 5, rb.position.y + 0, rb.position.z + 5);

        }
        else{
            push = new Vector3(rb.position.x - 2, rb.position.y, rb.position.z);
        }
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip) Resources.Load("Sounds/battery1");
        bounce2 = (AudioClip) Resources.Load("Sounds/battery2");
        bounce3 = (AudioClip) Resources.Load("Sounds/battery3");
        bounce4 = (AudioClip) Resources.Load("Sounds/battery4");
        bounce5 = (AudioClip) Resources.Load("Sounds/battery5");
        bounce6 = (AudioClip) Resources.Load("Sounds/battery6");
        // Start of the two-second grace period that the fall check in Update measures against.
        dropTime = Time.time;
    }

    void Update(){
        // if the user leaves the back button area but the back is not hit or touched, then that means the back button didnt register, so drop
        if(SceneManager.GetActiveScene().name == "stats" && rb.position.y < -5 && Time.time - dropTime > 2 || SceneManager.GetActiveScene().name == "cupwars" && rb.position.y < 0.9f && Time.time - dropTime > 2){
            GlobalScript.showSwipeTooSmall = false;
            rb.isKinematic = true;
            dropTime = Time.time;
            GlobalScript.LoadScene(1);
        }

        // The launch happens only after the zoom delay and only if no other object has changed
        // menuViewing since the click.
        if(touched && Time.time - touchStart > GlobalScript.menuZoomTime && GlobalScript.menuViewing == "Flippable"){
            audioSource.enabled = true;
            // The integer Range excludes the upper bound, so this gives 1 to 6, one value per
            // loaded clip.
            soundNum = UnityEngine.Random.Range(1, 7);
            audioSource.clip = bounce1;

            // Rerolls at most twice to avoid repeating the last clip, so a repeat is still
            // possible after the third roll.
            if (soundNumPrev == soundNum)
            {
                soundNum = UnityEngine.Random.Range(1, 7);
                if (soundNumPrev == soundNum)
                {
                    soundNum = UnityEngine.Random.Range(1, 7);
                }
            }


            if (soundNum == 1)
            {
                audioSource.clip = bounce1;
            }

            if (soundNum == 2)
            {
                audioSource.clip = bounce2;
            }

            if (soundNum == 3)
            {
                audioSource.clip = bounce3;
            }

            if (soundNum == 4)
            {
                audioSource.clip = bounce4;
            }

            if (soundNum == 5)
            {
                audioSource.clip = bounce5;
            }

            if (soundNum == 6)
            {
                audioSource.clip = bounce6;
            }

            soundNumPrev = soundNum;
            audioSource.Play();

            if(SceneManager.GetActiveScene().name == "stats"){
                StartCoroutine(GlobalScript.zoomShake(GlobalScript.shakeTime, GlobalScript.shakeMag * 20));
            }
            else{
                StartCoroutine(GlobalScript.zoomShake(GlobalScript.shakeTime, GlobalScript.shakeMag));
            }
            // Clearing menuViewing, together with touched = false below, keeps the launch from
            // running again on the next frame.
            GlobalScript.menuViewing = "";
            rb.isKinematic = false;
            // Range(1, 20000) yields 1 to 19999, so the yaw torque runs from -9999 to 9999 in
            // either direction.
            twistAmt = UnityEngine.Random.Range(1, 20000) - 10000;

            twist = new Vector3(0,twistAmt,0);
            rb.AddTorque(twist);
            // Acceleration mode ignores the body's mass, so only push and the factor 30 set the
            // result.
            rb.AddForce(push * 30, ForceMode.Acceleration);

            touched = false;
        }
    }

    void OnMouseDown(){
        GlobalScript.showSwipeTooSmall = false;

        // Clicks are ignored while a scene load is in progress.
        if(!GlobalScript.loading){
            GlobalScript.playZoom();

            GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;
            GlobalScript.prevFlipped = false;
            dropTime = Time.time;

            GlobalScript.touchedPos = rb.position;

            GlobalScript.menuViewing = "Flippable";

            touched = true;
            touchStart = Time.time;

            GlobalScript.showSwipeTooSmall = false;
        }
    }

    Rigidbody rb;
    Vector3 push;

    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;

    private AudioSource audioSource;

    private int soundNum;
    private int soundNumPrev;
    Vector3 twist;

    Vector3 startPos;
    Quaternion startRot;

    float twistAmt;
    float dropTime;

    float touchStart;

    bool touched;

}
