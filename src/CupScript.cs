/*
 * Runs the cup version of the swipe-to-flip game, where several orientations score. Start keeps
 * the object only when "Cup" is selected and stores its rest pose. Update eases the cup back,
 * turns the hint hand from its tilt, applies a swipe as force and judges the throw.
 * OnCollisionEnter adds table-hit effects. Unlike the other containers, the tilt reading also uses
 * the y angle and takes the first matching range of an else-if chain.
 */
using UnityEngine;

public class CupScript : MonoBehaviour {

	private Rigidbody rb;
    private Vector3 StartPos;
    private Vector3 flickDir;
    private Vector3 flickPoint;
    private Quaternion StartRot;

    private float flipTime;
    private float objVel;
    private float objVelPrev;
    private float touchLength;
    private float touchStart;
    private float ex;
    private float ez;
    /// <summary>
    /// This is the rounded local y angle, which the cup's tests use alongside x and z.
    /// </summary>
    private float ey;
    private float flickAmount;
    private bool firstSetOnTable = true;
    private bool firstShake = true;

    private bool flipped = false;
    private bool moveBackToNeutral = false;

    Vector2 touchOrigin = -Vector2.one;

    // Use this for initialization
    void Start () {
        // rb is fetched only when this container is selected, because the object is destroyed
        // otherwise.
        if(GlobalScript.containerSelected == "Cup"){
            rb = GetComponent<Rigidbody>();
            firstShake = true;
            firstSetOnTable = true;
            flipTime = 0;
            flipped = false;
            StartPos = transform.position;
            StartRot = transform.rotation;
        } else {
            Destroy(gameObject);
        }
    }

    void Update () {

        if (moveBackToNeutral)
        {
            transform.position = Vector3.Lerp(transform.position, StartPos, 6 * Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, StartRot, 6 * Time.deltaTime);

            // Easing stops when Unity's approximate Vector3 equality holds for position. The
            // rotation is snapped at that moment, whatever gap it still has.
            if (StartPos == transform.position)
            {
                transform.position = StartPos;
                transform.rotation = StartRot;
                moveBackToNeutral = false;
            }
        }

        
        if(GlobalScript.containerSelected == "Cup"){
            GlobalScript.flipHandRotZ = 130f;

            if(rb.isKinematic == false){
                GlobalScript.flipAmount = 180f;
                ez = Mathf.Round(transform.localEulerAngles.z);
                ex = Mathf.Round(transform.localEulerAngles.x);
                ey = Mathf.Round(transform.localEulerAngles.y);

                // The ranges are tried in order, and the first match sets flipAmount to the summed
                // degrees from a target pose. The targets are x and z near 0, or y near 180 with
                // the other axis near 0. Example: ez 5 and ex 352 fail the first test, match the
                // second and give 5 + 8 = 13.
                if((ez >= 270f && ez <= 450f) && (ex >= 270f && ex <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ez-360f) + Mathf.Abs(ex-360f);
                    }
                } else if((ez >= -90f && ez <= 90f) && (ex >= 270f && ex <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ez) + Mathf.Abs(ex-360f);
                    }
                } else if((ez >= 270f && ez <= 450f) && (ex >= -90f && ex <= 90f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ez-360f) + Mathf.Abs(ex);
                    }
                } else if((ey >= 90f && ey <= 270f) && (ex >= -90f && ex <= 90f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ey-180f) + Mathf.Abs(ex);
                    }
                } else if((ey >= 90f && ey <= 270f) && (ex >= 270f && ex <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(180f - ey) + Mathf.Abs(360f - ex);
                    }
                } else if((ey >= 90f && ey <= 270f) && (ez >= -90f && ez <= 90f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(180f - ey) + Mathf.Abs(ez);
                    }
                } else if((ey >= 90f && ey <= 270f) && (ex >= 270f) && (ez <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ey-180f) + Mathf.Abs(360f-ez);
                    }
                }
                // A reading of 2 or less snaps to 0, which puts the hand at its full -135.
                if(GlobalScript.flipAmount <= 2f){
                    GlobalScript.flipAmount = 0;
                }

                GlobalScript.flipHandRotZ = ((180 - GlobalScript.flipAmount)/180) * -265f + 130f;
            }
            GlobalScript.turnFlipHand();

            if(flipped == false){
                if(Input.touchCount > 0){
                    Touch myTouch = Input.touches[0];
                    if (myTouch.phase == TouchPhase.Began){
                        firstSetOnTable = false;
                        touchOrigin = myTouch.position;
                        touchStart = Time.time;
                    }
                    else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0){
                        // Strength falls by 1 per second of holding, starting from 2 and floored
                        // at 0.
                        touchLength = 2f - (Time.time - touchStart);
                        if(touchLength < 0){
                            touchLength = 0;
                        }
                        Vector2 touchEnd = myTouch.position;
                        float touchX = touchLength * ((touchEnd.x - touchOrigin.x)/Screen.width);
                        float touchY = Mathf.Abs(touchLength * ((touchEnd.y - touchOrigin.y)/Screen.height));
                        // Both swipe parts are boosted by 1.25 and the force is later scaled by
                        // 0.75. Example: strength 1.5 and a half-screen upward swipe give flickDir
                        // (0, 0.9375, 0.25) and flickAmount 1.1875, then a force of (0, 0.703,
                        // 0.1875).
                        flickDir = new Vector3(touchX*1.25f, touchY*1.25f, touchY/3f);
                        flickPoint = new Vector3(0, 1f,-0.5445f);
                        flickAmount = flickDir.x + flickDir.y + flickDir.z;

                        // Below 0.6 no force is added. The throw is still taken and is judged
                        // after half the wait.
                        if(flickAmount < 0.6f){
                            GlobalScript.tooWeakFlip();
                        } else {
                            rb.isKinematic = false;
                            rb.AddForceAtPosition(flickDir * .75f, flickPoint);
                        }
                        
                        flipped = true;
                        flipTime = Time.time;

                        GlobalScript.showStatusWait();
                    }
                }
            }

            if(flipped){
                if((flipTime > 0 && (Time.time - flipTime) > GlobalScript.flipWaitTime)
                    || transform.position.y < 0 || (flickAmount > 0 && flickAmount < 0.6f && (Time.time - flipTime) > (GlobalScript.flipWaitTime*0.5))){
                flipped = false;
                    firstSetOnTable = true;
                    flipTime = 0;

                    ez = Mathf.Round(transform.localEulerAngles.z);
                    ex = Mathf.Round(transform.localEulerAngles.x);
                    ey = Mathf.Round(transform.localEulerAngles.y);

                    // A landing scores in three cases: y 165 to 195 with x in 0 to 5 or 357 to
                    // 363; x 165 to 195 with z in 0 to 5 or 357 to 363; or x and z each in 0 to 5
                    // or 357 to 363, with at least one of them in 357 to 363.
                    if(((ey >= 165 && ey <= 195 && ((ex >= -5f && ex <= 5f) || (ex >= 357 && ex <= 363 ))))
                        || ((ex >= 357 && ex <= 363 && ez >= 357 && ez <= 363 && transform.position.y >= 0f ))
                        || (ex >= -5f && ex <= 5f && ez >= 357 && ez <= 363 && transform.position.y >= 0f )
                        || (ex >= 357 && ex <= 363 && ez >= -5f && ez <= 5f && transform.position.y >= 0f )
                        || (ex >= 165f && ex <= 195 && ((ez >= -5f && ez <= 5f) || (ez >= 357 && ez <= 363)) && transform.position.y >= 0f)){
                        // The y-based pose has no height test in the condition, so height is
                        // checked again here, and a cup below y 0 is treated as a miss.
                        if(transform.position.y >= 0f){
                            GlobalScript.cupFlip++;
                            GlobalScript.playSuccessSound();
                            StartCoroutine(GlobalScript.dropCoins(4));
                            GlobalScript.cupFlipped();
                        } else {
                            GlobalScript.prevFlipped = false;
                        }
                    } else {
                        GlobalScript.prevFlipped = false;
                    }

                    moveBackToNeutral = true;
                    // Stopping motion and freezing the body hands control to the easing at the top
                    // of Update.
                    rb.velocity = Vector3.zero;
                    rb.angularVelocity = Vector3.zero;
                    rb.isKinematic = true;
                    GlobalScript.showStatusFlipit();
                    firstShake = true;

                }
            }
        }


	}

    void OnCollisionEnter(Collision other){

        GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
        // Speed is the sum of the absolute velocity components, so a velocity of (0.3, -0.5, 0)
        // gives 0.8 and passes the 0.75 limit.
        objVel = Mathf.Abs(rb.velocity.x) + Mathf.Abs(rb.velocity.y) + Mathf.Abs(rb.velocity.z);

        if(GlobalScript.containerSelected == "Cup" && objVel >= .75 && objVelPrev != objVel && other.rigidbody.tag == "Table" && firstSetOnTable == false){
            // The shake plays once per throw. Other hits only bounce, and only when more than 0.5
            // s has passed since soundTime.
            if(firstShake && (Time.time - flipTime > 0.2f)){
                StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime, GlobalScript.shakeMag));
                firstShake = false;
                GlobalScript.playBounce();
            } else {
                if(GlobalScript.soundDelta > 0.5f){
                    GlobalScript.playBounce();
                }
            }
        }
        // This is stored on every collision, even ones that make no sound, so a repeat of the same
        // value is skipped next time.
        objVelPrev = objVel;
    }
}
