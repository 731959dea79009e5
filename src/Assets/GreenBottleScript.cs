/*
 * Drives the flip game for the "greenbottle" container and removes its own object at start when
 * another container is selected. A pending reset is eased first in each frame. While the body is
 * simulated, its tilt then becomes flipAmount and a hand angle on the static GlobalScript.
 * Releasing a finger launches the body, and a later check scores the landing, freezes the body and
 * starts the reset. OnCollisionEnter gives shake and bounce feedback between a touch beginning and
 * that check.
 */
using UnityEngine;


public class GreenBottleScript : MonoBehaviour
{

    private Rigidbody rb;

    private Vector3 StartPos;
    private Vector3 flickDir;
    private Vector3 flickPoint;
    private Quaternion StartRot;
    private float flipTime = 0f;
    private float objVel;
    private float objVelPrev;
    private bool flipped = false;
    private bool firstSetOnTable = true;
    private bool firstShake = true;
    private bool moveBackToNeutral = false;
    private Vector2 touchOrigin = -Vector2.one;
    private float touchLength;
    private float touchStart;
    private float ez;
    private float ex;
    private float flickAmount;

    // Use this for initialization
    void Start()
    {
        if (GlobalScript.containerSelected == "greenbottle")
        {
            rb = GetComponent<Rigidbody>();
            firstShake = true;
            firstSetOnTable = true;
            flipTime = 0f;
            flipped = false;
            // The reset target is the pose placed in the scene, so moving the object in the scene
            // moves where it returns.
            StartPos = transform.position;
            StartRot = transform.rotation;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (moveBackToNeutral)
        {
            // With t = 6 * deltaTime, each frame covers a fixed share of the remaining gap; at 60
            // fps t is 0.1, so 10 percent of the distance closes per frame.
            transform.position = Vector3.Lerp(transform.position, StartPos, 6f * Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, StartRot, 6f * Time.deltaTime);
            if (StartPos == transform.position)
            {
                transform.position = StartPos;
                transform.rotation = StartRot;
                moveBackToNeutral = false;
            }
        }

        if (GlobalScript.containerSelected == "greenbottle")
        {
            GlobalScript.flipHandRotZ = 130f;
            if (!rb.isKinematic)
            {
                // 180 is the fallback when no orientation branch below matches or the body is
                // below y = 0, which puts the hand at its default 130.
                GlobalScript.flipAmount = 180f;
                ez = Mathf.Round(transform.localEulerAngles.z);
                ex = Mathf.Round(transform.localEulerAngles.x);
                if (ez >= 90f && ez <= 270f && ex >= 270f && ex <= 450f)
                {
                    if (transform.position.y >= 0f)
                    {
                        GlobalScript.flipAmount = Mathf.Abs(ez - 180f) + Mathf.Abs(ex - 360f);
                    }
                }
                if (ez >= 90f && ez <= 270f && ex >= -90f && ex <= 90f)
                {
                    if (transform.position.y >= 0f)
                    {
                        // Sums how far z is from 180 and x is from 0. Example: ez = 170 and ex =
                        // 10 give 10 + 10 = 20, then the hand angle is (160 / 180) * -265 + 130,
                        // about -105.6.
                        GlobalScript.flipAmount = Mathf.Abs(ez - 180f) + Mathf.Abs(ex);
                    }
                }
                if (ex >= 90f && ex <= 270f && ez >= 270f && ez <= 450f)
                {
                    if (transform.position.y >= 0f)
                    {
                        GlobalScript.flipAmount = Mathf.Abs(ex - 180f) + Mathf.Abs(ez - 360f);
                    }
                }
                if (ex >= 90f && ex <= 270f && ez >= -90f && ez <= 90f)
                {
                    if (transform.position.y >= 0f)
                    {
                        GlobalScript.flipAmount = Mathf.Abs(ex - 180f) + Mathf.Abs(ez);
                    }
                }
                //Ignore tiny flips
                if (GlobalScript.flipAmount <= 2f)
                {
                    GlobalScript.flipAmount = 0f;
                }
                GlobalScript.flipHandRotZ = ((180f - GlobalScript.flipAmount) / 180f) * -265f + 130f;
            }
            GlobalScript.turnFlipHand();

            if ((flipped == false) && (Input.touchCount > 0))
            {
                Touch myTouch = Input.touches[0];
                if (myTouch.phase == TouchPhase.Began)
                {
                    firstSetOnTable = false;
                    touchOrigin = myTouch.position;
                    touchStart = Time.time;
                }
                else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0)
                {
                    // Touch time is inverted into power: 0.25 s gives 1.75, while 2 s or longer
                    // clamps to 0.
                    touchLength = 2f - (Time.time - touchStart);
                    if (touchLength < 0f)
                    {
                        touchLength = 0f;
                    }
                    Vector2 touchEnd = myTouch.position;

                    float dx = touchLength * ((touchEnd.x - touchOrigin.x) / Screen.width);
                    float dy = Mathf.Abs(touchLength * ((touchEnd.y - touchOrigin.y) / Screen.height));
                    // Unlike the other containers, the sideways part is not scaled down and the
                    // forward part is a third of dy. Example: power 1.5, a quarter-screen swipe
                    // right and a half-screen swipe up give (0.375, 0.75, 0.25), summing to 1.375.
                    flickDir = new Vector3(dx, dy, dy / 3f);
                    flickPoint = new Vector3(0f, 1.008f, -0.53f);
                    flickAmount = flickDir.x + flickDir.y + flickDir.z;
                    // A higher threshold of 0.7 applies here, so the example above launches with
                    // force (37.5, 75, 25) at the world point flickPoint.
                    if (flickAmount < 0.7f)
                    {
                        GlobalScript.tooWeakFlip();
                    }
                    else
                    {
                        rb.isKinematic = false;
                        rb.AddForceAtPosition(flickDir * 100f, flickPoint);
                    }

                    // This runs for weak flicks too, which then resolve after half of flipWaitTime
                    // through the flickAmount test below.
                    flipped = true;
                    flipTime = Time.time;
                    GlobalScript.showStatusWait();

                }
            }


            if (flipped)
            {
                if (((flipTime > 0f) && (Time.time - flipTime > GlobalScript.flipWaitTime)) || (transform.position.y < 0f) || ((flickAmount > 0) && (flickAmount < 0.7f) && (Time.time - flipTime > GlobalScript.flipWaitTime * 0.5)))
                {
                    flipped = false;
                    firstSetOnTable = true;
                    flipTime = 0f;
                    ez = Mathf.Round(transform.localEulerAngles.z);
                    ex = Mathf.Round(transform.localEulerAngles.x);
                    // Tolerance is 4 degrees around 180 on one axis and 2 degrees around 0 or 360
                    // on the other, with y >= 0. ez = 184 with ex = 2 passes, but ez = 185 fails.
                    if (((ez >= 176f && ez <= 184f) && ((ex >= -2f && ex <= 2f) || (ex >= 358f && ex <= 362f)) && transform.position.y >= 0f) || ((ex >= 176f && ex <= 184f) && ((ez >= -2f && ez <= 2f) || (ez >= 358f && ez <= 362f)) && transform.position.y >= 0f))
                    {
                        GlobalScript.playSuccessSound();
                        GlobalScript.greenbottleFlip += 1;
                        StartCoroutine(GlobalScript.dropCoins(50));
                        GlobalScript.greenbottleFlipped();
                    }
                    else
                    {
                        GlobalScript.prevFlipped = false;
                    }
                    // Zeroing both velocities before going kinematic keeps leftover motion from
                    // resuming on the next launch, and the lerp above now controls the pose.
                    moveBackToNeutral = true;
                    rb.velocity = Vector3.zero;
                    rb.angularVelocity = Vector3.zero;
                    rb.isKinematic = true;
                    GlobalScript.showStatusFlipit();
                    // Rearms the shake for the next flick.
                    firstShake = true;
            }
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
        // This runs on every contact, selected or not, and always stores objVelPrev at the end.
        objVel = Mathf.Abs(rb.velocity.x) + Mathf.Abs(rb.velocity.y) + Mathf.Abs(rb.velocity.z);
        if ((GlobalScript.containerSelected == "greenbottle") &&
            (objVel >= 0.75) &&
            (objVelPrev != objVel) &&
            (other.rigidbody.tag == "Table") &&
            (!firstSetOnTable))
        {
            if ((firstShake) && (Time.time - flipTime > 0.2f))
            {
                StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime, GlobalScript.shakeMag));
                firstShake = false;
                GlobalScript.playBounce();
            }
            else if (GlobalScript.soundDelta > 0.5f)
            {
                GlobalScript.playBounce();
            }

        }
        objVelPrev = objVel;
    }


}
