/*
 * Menu objects the player taps to launch, each picking a container or leaving the game once it has
 * fallen far enough. OnMouseDown accepts a click when the object's lock counter is above zero,
 * then writes touchedPos, menuViewing and comingFromScene into GlobalScript. Update waits
 * menuZoomTime seconds before acting on the click. It then plays a random clip of six, turns
 * physics on, adds a push and a random twist, and starts a camera shake. When the body drops below
 * a set height, the container name goes into GlobalScript and PlayerPrefs and scene index 2 is
 * loaded, unless GlobalScript.loading or leaving is set. MenuScript holds stateless scene and quit
 * actions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Cup menu object: launched after an accepted click, and it selects "Cup" when it falls out of
/// view.
/// </summary>
public class MenuCupScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    Vector3 twist;
    AudioClip menuSong1;
    AudioSource audioSource;
    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;

    int soundNum;
    /// <summary>
    /// Starts at 0, outside the 1 to 6 range of soundNum, so the first pick never re-rolls.
    /// </summary>
    int soundNumPrev;

    float twistAmt;

    float touchStart;
    /// <summary>
    /// touched and touchStart carry a click from OnMouseDown to Update, where the launch happens
    /// after the delay.
    /// </summary>
    bool touched;

    private void Start()
    {

        rb = GetComponent<Rigidbody>();
        // Built once from the starting world position with 100 added to z, and later used directly
        // as an acceleration vector, so its x and y follow where the object sat at Start. Example:
        // a start at (2, 1, 3) gives (2, 1, 103).
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);

        audioSource = GetComponent<AudioSource>();
        // Resources.Load returns null for a missing asset, which leaves that clip unset.
        bounce1 = (AudioClip)Resources.Load("Sounds/plasticcupbounce1");
        bounce2 = (AudioClip)Resources.Load("Sounds/plasticcupbounce2");
        bounce3 = (AudioClip)Resources.Load("Sounds/plasticcupbounce3");
        bounce4 = (AudioClip)Resources.Load("Sounds/plasticcupbounce4");
        bounce5 = (AudioClip)Resources.Load("Sounds/plasticcupbounce5");
        bounce6 = (AudioClip)Resources.Load("Sounds/plasticcupbounce6");

    }

    private void Update()
    {

        // This check runs every frame, so while the body stays below -5 only the loading and
        // leaving flags hold back further LoadScene calls.
        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            GlobalScript.containerSelected = "Cup";
            // Keeping the choice in PlayerPrefs as well as in the static field lets it persist
            // beyond this session's memory.
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);
        }

        // Fires on the first frame more than menuZoomTime seconds after the accepted click. With a
        // menuZoomTime of 1 and a click at 3.0 s, it waits for a frame past 4.0 s. A second click
        // before then resets touchStart and delays the launch.
        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            // Play has no effect on a disabled AudioSource, so it is enabled first.
            audioSource.enabled = true;
            // With int arguments Random.Range excludes the upper bound, giving 1 to 6.
            soundNum = UnityEngine.Random.Range(1, 7);
            // This default is always replaced below, because soundNum is 1 to 6.
            audioSource.clip = bounce1;
            // Up to two re-rolls avoid repeating the previous clip. A repeat can still stand if
            // all three rolls match it, a 1 in 216 chance.
            if (soundNumPrev == soundNum)
            {
                soundNum = UnityEngine.Random.Range(1, 7);
                if (soundNumPrev == soundNum)
                {
                    soundNum = UnityEngine.Random.Range(1, 7);
                }

            }
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            // Clearing menuViewing ends the "Flippable" state that the click set.
            GlobalScript.menuViewing = string.Empty;
            // Forces are ignored on a kinematic body, so isKinematic is cleared before the torque
            // and push below.
            rb.isKinematic = false;
            // Integer range 1 to 199 minus 100 gives a twist from -99 to 99, applied here about
            // the z axis.
            twistAmt = UnityEngine.Random.Range(1, 200) - 100;
            twist = new Vector3(0, 0, twistAmt);
            // The camera position is recorded just before the shake coroutine starts.
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));

            rb.AddTorque(twist);
            // Acceleration mode ignores mass. This single call acts as a one-off kick, not a
            // steady thrust.
            rb.AddForce(push, ForceMode.Acceleration);

            // Clearing touched makes the launch run once per accepted click.
            touched = false;
        }


    }

    private void OnMouseDown()
    {
        // Recorded on every click, even when the object is still locked.
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        // A counter above zero accepts the click; at zero or below, the click only records the
        // scene.
        if (GlobalScript.cupLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }

}

/// <summary>
/// Cylinder menu object: launches like the cup but spins about the y axis and selects "Cylinder".
/// </summary>
public class MenuCylinderScript : MonoBehaviour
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
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Same push rule as the cup: starting position with z raised by 100, reused as an
        // acceleration.
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/cylinder1");
        bounce2 = (AudioClip)Resources.Load("Sounds/cylinder2");
        bounce3 = (AudioClip)Resources.Load("Sounds/cylinder3");
        bounce4 = (AudioClip)Resources.Load("Sounds/cylinder4");
        bounce5 = (AudioClip)Resources.Load("Sounds/cylinder5");
        bounce6 = (AudioClip)Resources.Load("Sounds/cylinder6");
    }

    private void Update()
    {

        // Below -5, and while neither loading nor leaving is set, this stores "Cylinder" and loads
        // scene index 2.
        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            GlobalScript.containerSelected = "Cylinder";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);
        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Picks clip 1 to 6 and re-rolls up to twice to avoid the previous number.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            // The body must leave kinematic mode for the force and torque below to act.
            rb.isKinematic = false;
            // Range 1 to 19999 minus 10000 gives -9999 to 9999 about the y axis, about a hundred
            // times the cup's spread.
            twistAmt = UnityEngine.Random.Range(1, 20000) - 10000;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));

            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Acceleration);

            // Reset so the launch is not repeated on later frames.
            touched = false;
        }
    }
    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        // Only a positive cylinderLocked lets the click start a launch.
        if (GlobalScript.cylinderLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }

}

/// <summary>
/// Exit object: any click launches it, and falling below -10 sets leaving and shows the exit
/// message instead of loading a scene.
/// </summary>
public class MenuExitScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    Quaternion origRot;
    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;
    AudioSource audioSource;
    int soundNum;
    int soundNumPrev;

    Vector3 twist;
    Vector3 origPos;
    float twistAmt;

    float touchStart;
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        origRot = rb.transform.rotation;
        origPos = rb.transform.position;
        // Same as the other pushes but 0.75 lower in y. Example: a start at (0, 1, 5) gives (0,
        // 0.25, 105).
        push = new Vector3(rb.position.x, rb.position.y - 0.75f, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/tap1");
        bounce2 = (AudioClip)Resources.Load("Sounds/tap2");
        bounce3 = (AudioClip)Resources.Load("Sounds/tap3");
        bounce4 = (AudioClip)Resources.Load("Sounds/tap4");
        bounce5 = (AudioClip)Resources.Load("Sounds/tap5");
        bounce6 = (AudioClip)Resources.Load("Sounds/tap6");
    }

    private void Update()
    {

        // A deeper threshold than the containers' -5, checked only while not loading or leaving.
        if (rb.position.y < -10.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {

            // Freezing the body stops it falling further once the exit sequence begins.
            rb.isKinematic = true;
            // Setting leaving stops this block from repeating. It also blocks the fall checks in
            // every menu script here, since each tests GlobalScript.leaving.
            GlobalScript.leaving = true;
            GlobalScript.SpawnExitMessage();

        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Clip choice from the tap sounds, with up to two re-rolls against the previous
            // number.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            // Logs the chosen clip number on each launch.
            Debug.Log("soundNum : " + soundNum);
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            rb.isKinematic = false;
            // Twist of -99 to 99 about the y axis.
            twistAmt = UnityEngine.Random.Range(1, 200) - 100;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));

            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Acceleration);

            touched = false;
        }

    }

    /// <summary>
    /// No lock counter is checked, so every click on this object is accepted.
    /// </summary>
    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;
        GlobalScript.touchedPos = rb.position;
        GlobalScript.menuViewing = "Flippable";
        touched = true;
        touchStart = Time.time;
    }

}

/// <summary>
/// Green bottle meno object: launches with a 1.5 times push and selects "greenbottle".
/// </summary>
public class MenuGreenBottleScript : MonoBehaviour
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
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        // Uses the same cylinder clips as MenuCylinderScript.
        bounce1 = (AudioClip)Resources.Load("Sounds/cylinder1");
        bounce2 = (AudioClip)Resources.Load("Sounds/cylinder2");
        bounce3 = (AudioClip)Resources.Load("Sounds/cylinder3");
        bounce4 = (AudioClip)Resources.Load("Sounds/cylinder4");
        bounce5 = (AudioClip)Resources.Load("Sounds/cylinder5");
        bounce6 = (AudioClip)Resources.Load("Sounds/cylinder6");
    }

    private void Update()
    {

        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            // The stored name here is lower case, unlike "Cup", "Cylinder", "Hammer" and "Mug".
            GlobalScript.containerSelected = "greenbottle";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);
        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Random clip 1 to 6, re-rolled up to twice if it equals the last one.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            rb.isKinematic = false;
            // Twist of -9999 to 9999 about the y axis.
            twistAmt = UnityEngine.Random.Range(1, 20000) - 10000;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));
            rb.AddTorque(twist);
            // The push is scaled by 1.5. Example: a start at (0, 1, 3) gives push (0, 1, 103) and
            // an applied (0, 1.5, 154.5).
            rb.AddForce(push * 1.5f, ForceMode.Acceleration);

            touched = false;
        }


    }

    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        // A positive greenbottleLocked is required to accept the click.
        if (GlobalScript.greenbottleLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }

}

/// <summary>
/// Hammer menu object: launches with box clips and selects "Hammer" when it falls below -5.
/// </summary>
public class MenuHammerScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    Vector3 twist;
    int soundNum;
    int soundNumPrev;
    AudioSource audioSource;

    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;
    float twistAmt;

    float touchStart;
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // The push is fixed at Start from the starting position, with z plus 100.
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/box1");
        bounce2 = (AudioClip)Resources.Load("Sounds/box2");
        bounce3 = (AudioClip)Resources.Load("Sounds/box3");
        bounce4 = (AudioClip)Resources.Load("Sounds/box4");
        bounce5 = (AudioClip)Resources.Load("Sounds/box5");
        bounce6 = (AudioClip)Resources.Load("Sounds/box6");
    }

    private void Update()
    {

        // Repeated every frame below -5 until loading or leaving is set.
        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            GlobalScript.containerSelected = "Hammer";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);
        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Clip number 1 to 6, with up to two re-rolls against the previous one.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            rb.isKinematic = false;
            // Twist of -9999 to 9999 about the y axis.
            twistAmt = UnityEngine.Random.Range(1, 20000) - 10000;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));

            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Acceleration);

            touched = false;
        }

    }

    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        // A positive hammerLocked is required to accept the click.
        if (GlobalScript.hammerLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }

}

/// <summary>
/// Mug menu object: launches with mug clips and selects "Mug" when it falls below -5.
/// </summary>
public class MenuMugScript : MonoBehaviour
{
    Rigidbody rb;
    Vector3 push;
    AudioClip bounce1;
    AudioClip bounce2;
    AudioClip bounce3;
    AudioClip bounce4;
    AudioClip bounce5;
    AudioClip bounce6;
    AudioSource audioSource;
    int soundNum;
    int soundNumPrev;

    Vector3 twist;
    float twistAmt;

    float touchStart;
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/mug1");
        bounce2 = (AudioClip)Resources.Load("Sounds/mug2");
        bounce3 = (AudioClip)Resources.Load("Sounds/mug3");
        bounce4 = (AudioClip)Resources.Load("Sounds/mug4");
        bounce5 = (AudioClip)Resources.Load("Sounds/mug5");
        bounce6 = (AudioClip)Resources.Load("Sounds/mug6");
    }

    private void Update()
    {

        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            // The container name is stored in both the static field and PlayerPrefs before scene
            // index 2 loads.
            GlobalScript.containerSelected = "Mug";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);
        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Clip number 1 to 6, re-rolled up to twice to avoid the last clip.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            rb.isKinematic = false;
            // Twist of -9999 to 9999 about the y axis.
            twistAmt = UnityEngine.Random.Range(1, 20000) - 10000;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));

            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Acceleration);

            touched = false;
        }

    }

    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        // A positive mugLocked is required to accept the click.
        if (GlobalScript.mugLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }

}

/// <summary>
/// Shared by several menu objects. The selected container comes from the GameObject's tag, and the
/// lock check from its name.
/// </summary>
public class MenuObjectScript : MonoBehaviour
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
    /// <summary>
    /// Set by OnMouseDown and never reset, so once unlocked the object accepts every later click.
    /// </summary>
    bool thisUnLocked;

    float touchStart;
    bool touched;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Raised by 2 in y, unlike the other pushes, and scaled by 1.5 at launch.
        push = new Vector3(rb.position.x, rb.position.y + 2, rb.position.z + 100);
        audioSource = GetComponent<AudioSource>();
        bounce1 = (AudioClip)Resources.Load("Sounds/battery1");
        bounce2 = (AudioClip)Resources.Load("Sounds/battery2");
        bounce3 = (AudioClip)Resources.Load("Sounds/battery3");
        bounce4 = (AudioClip)Resources.Load("Sounds/battery4");
        bounce5 = (AudioClip)Resources.Load("Sounds/battery5");
        bounce6 = (AudioClip)Resources.Load("Sounds/battery6");
    }

    private void Update()
    {

        if (rb.position.y < -5.0f && !GlobalScript.loading && !GlobalScript.leaving)
        {
            // The tag is stored as is, so the tag text is what later code receives as the
            // container name.
            GlobalScript.containerSelected = tag;
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);

            GlobalScript.LoadScene(2);

        }

        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Clip number 1 to 6 from the battery clips, re-rolled up to twice against the
            // previous one.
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
            if (soundNum == 1) { audioSource.clip = bounce1; }
            if (soundNum == 2) { audioSource.clip = bounce2; }
            if (soundNum == 3) { audioSource.clip = bounce3; }
            if (soundNum == 4) { audioSource.clip = bounce4; }
            if (soundNum == 5) { audioSource.clip = bounce5; }
            if (soundNum == 6) { audioSource.clip = bounce6; }
            soundNumPrev = soundNum;
            audioSource.Play();

            GlobalScript.menuViewing = string.Empty;
            rb.isKinematic = false;
            // Twist of -99 to 99 about the y axis.
            twistAmt = UnityEngine.Random.Range(1, 200) - 100;
            twist = new Vector3(0, twistAmt, 0);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime * 1.0f, GlobalScript.shakeMag * 1.0f));
            rb.AddTorque(twist);
            // Example: a start at (1, 0, 4) gives push (1, 2, 104), applied as (1.5, 3, 156).
            rb.AddForce(push * 1.5f, ForceMode.Acceleration);

            touched = false;
        }


    }

    private void OnMouseDown()
    {
        // Names must match exactly. An object with any other name never becomes unlocked and
        // ignores clicks.
        if (name == "marker" && GlobalScript.markerLocked > 0)
        {
            thisUnLocked = true;
        }
        if (name == "discus" && GlobalScript.discusLocked > 0)
        {
            thisUnLocked = true;
        }
        if (name == "dumptruck" && GlobalScript.dumptruckLocked > 0)
        {
            thisUnLocked = true;
        }

        // Recorded whether or not the object is unlocked.
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;

        if (thisUnLocked)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }

    }



}

/// <summary>
/// Stateless scene actions; each method acts immediately when called.
/// </summary>
public class MenuScript : MonoBehaviour
{

    public void PlayGame()
    {
        // Loading by name requires a scene called "cupwars" in the build settings.
        SceneManager.LoadScene("cupwars");
    }

    public void QuitGame()
    {
        // Application.Quit is ignored when running inside the Unity editor.
        Application.Quit();
    }

    public void BackToMenu()
    {
        // Loads the scene named "menu" by name, so that scene must be in the build settings.
        SceneManager.LoadScene("menu");
    }
}
