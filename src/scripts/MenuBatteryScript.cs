/*
 * A menu object for the Battery container. A tap registers only when batteryLocked is above zero.
 * After the menu zoom delay, the object plays one of six battery sounds, shakes the camera and
 * throws itself with a small random torque and a single impulse. The touched flag carries the tap
 * from OnMouseDown to Update. When the object falls below y -5, it stores "Battery" as the
 * selected container in PlayerPrefs and loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class MenuBatteryScript : MonoBehaviour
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
        // push comes from the starting position. For example, at (2, 1, 0) it is (2, 1, 100), and
        // it is applied unscaled as the impulse.
        push = new Vector3(rb.position.x, rb.position.y, rb.position.z + 100.0f);
        audioSource = GetComponent<AudioSource>();
        //bounce
        bounce1 = (AudioClip)Resources.Load("Sounds/battery1");
        bounce2 = (AudioClip)Resources.Load("Sounds/battery2");
        bounce3 = (AudioClip)Resources.Load("Sounds/battery3");
        bounce4 = (AudioClip)Resources.Load("Sounds/battery4");
        bounce5 = (AudioClip)Resources.Load("Sounds/battery5");
        bounce6 = (AudioClip)Resources.Load("Sounds/battery6");
    }

    // Update is called once per frame
    void Update()
    {
        // LoadScene is called on every frame in which the battery is below y -5 and neither
        // loading nor leaving is set.
        if (rb.position.y < -5 && !GlobalScript.loading && !GlobalScript.leaving)
        {
            GlobalScript.containerSelected = "Battery";
            PlayerPrefs.SetString("containerSelected", GlobalScript.containerSelected);
            GlobalScript.LoadScene(2);
        }
        if (touched && Time.time - touchStart > GlobalScript.menuZoomTime)
        {
            audioSource.enabled = true;
            // Integer Range(1, 7) returns 1 to 6. Two rerolls lower the chance of repeating the
            // previous sound without ruling it out.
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
            // Range(1, 10) returns 1 to 9, so twistAmt runs from -4 to 4, a far gentler spin than
            // the -99 to 99 used for the box.
            twistAmt = UnityEngine.Random.Range(1, 10) - 5.0f;
            twist = new Vector3(twistAmt, twistAmt, twistAmt);
            GlobalScript.mainCameraPos = GlobalScript.maincamera.transform.position;
            // This uses Shake with the base time and magnitude, not the zoomShake used by the coin
            // box.
            StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime*1f, GlobalScript.shakeMag*1f));
            rb.AddTorque(twist);
            rb.AddForce(push, ForceMode.Impulse);
            touched = false;
        }
    }

    private void OnMouseDown()
    {
        GlobalScript.comingFromScene = SceneManager.GetActiveScene().name;
        // comingFromScene is recorded even when batteryLocked is 0 or less. In that case the tap
        // is otherwise ignored and no throw follows.
        if (GlobalScript.batteryLocked > 0)
        {
            GlobalScript.touchedPos = rb.position;
            GlobalScript.menuViewing = "Flippable";
            touched = true;
            touchStart = Time.time;
        }
    }
}
