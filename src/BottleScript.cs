/*
 * Lets the player flick a bottle with a swipe and scores it when it lands on an end. Start keeps
 * the object only when "bottle" is the selected container, and it records the bottle's rest pose.
 * Each Update does four things. It eases the bottle back to that pose after a throw. It sets the
 * hint hand angle from the free bottle's tilt. It turns a finished swipe into a force. Once the
 * throw times out or the bottle falls, it checks the landing, rewards through GlobalScript and
 * freezes the body. OnCollisionEnter fires shake and bounce effects for table hits after a touch
 * began.
 */
using UnityEngine;

public class BottleScript : MonoBehaviour {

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
    private float ez;
    private float ex;
    private float flickAmount;
    private bool firstSetOnTable = true;
    private bool firstShake = true;
    private bool flipped = false;
    private bool moveBackToNeutral = false;

    Vector2 touchOrigin = -Vector2.one;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
        if(GlobalScript.containerSelected == "bottle"){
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

            // Unity's Vector3 equality is approximate, so this becomes true once the gap is tiny.
            // The pose is then snapped exactly and the easing stops.
            if (StartPos == transform.position)
            {
                transform.position = StartPos;
                transform.rotation = StartRot;
                moveBackToNeutral = false;
            }
        }

        
        if(GlobalScript.containerSelected == "bottle"){
            GlobalScript.flipHandRotZ = 130f;

            if(rb.isKinematic == false){
                // flipAmount is the summed distance in degrees from a scoring pose: x 0 with z
                // 180, or x 180 with z 0. It stays 180 when no range matches or the bottle is
                // below y 0, and a later match overwrites an earlier one. Example: ez 170 and ex
                // 350 give 10 + 10 = 20.
                GlobalScript.flipAmount = 180f;
                ez = Mathf.Round(transform.localEulerAngles.z);
                ex = Mathf.Round(transform.localEulerAngles.x);
                if((ez >= 90f && ez <= 270f) && (ex >= 270f && ex <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ez-180f) + Mathf.Abs(ex-360f);
                    }
                }
                if((ez >= 90f && ez <= 270f) && (ex >= -90f && ex <= 90f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ez-180f) + Mathf.Abs(ex);
                    }
                }
                if((ex >= 90f && ex <= 270f) && (ez >= 270f && ez <= 450f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ex-180f) + Mathf.Abs(ez-360f);
                    }
                }   
                if((ex >= 90f && ex <= 270f) && (ez >= -90f && ez <= 90f)){
                    if(transform.position.y >= 0f){
                        GlobalScript.flipAmount = Mathf.Abs(ex-180f) + Mathf.Abs(ez);
                    }
                }

                if(GlobalScript.flipAmount <= 2f){
                    GlobalScript.flipAmount = 0;
                }

                // This is a linear map: flipAmount 180 gives 130, 90 gives -2.5 and 0 gives -135.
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
                        // Shorter holds flick harder. Strength is 2 minus the seconds held,
                        // floored at 0, so a 0.5 s swipe gives 1.5.
                        touchLength = 2f - (Time.time - touchStart);
                        if(touchLength < 0){
                            touchLength = 0;
                        }
                        Vector2 touchEnd = myTouch.position;
                        float touchX = touchLength * ((touchEnd.x - touchOrigin.x)/Screen.width);
                        float touchY = Mathf.Abs(touchLength * ((touchEnd.y - touchOrigin.y)/Screen.height));
                        // Example: strength 1.5 and a swipe straight up half the screen give
                        // touchY 0.75, flickDir (0, 0.75, 0.25) and flickAmount 1.0. That passes
                        // 0.7 and pushes (0, 37.5, 12.5) at the fixed world point.
                        flickDir = new Vector3(touchX*.5f, touchY, touchY/3f);
                        flickPoint = new Vector3(0,1.008f,-0.53f);
                        flickAmount = flickDir.x + flickDir.y + flickDir.z;

                        // A weak flick adds no force and leaves the body kinematic. It still
                        // counts as a throw and is judged after half the wait.
                        if(flickAmount < 0.7f){
                            GlobalScript.tooWeakFlip();
                        } else {
                            rb.isKinematic = false;
                            rb.AddForceAtPosition(flickDir * 50, flickPoint);
                        }
                        
                        flipped = true;
                        flipTime = Time.time;
                        firstShake = true;

                        GlobalScript.showStatusWait();
                    }
                }
            }

            if(flipped){
                // The throw is judged after the full wait, once the bottle drops below y 0, or
                // after half the wait for a weak flick.
                if((flipTime > 0 && (Time.time - flipTime) > GlobalScript.flipWaitTime)
                    || transform.position.y < 0 || (flickAmount > 0 && flickAmount < 0.7f && (Time.time - flipTime) > (GlobalScript.flipWaitTime*0.5))){
                    flipped = false;
                    firstSetOnTable = true;
                    flipTime = 0;

                    ez = Mathf.Round(transform.localEulerAngles.z);
                    ex = Mathf.Round(transform.localEulerAngles.x);

                    // A landing scores when one of x or z is within 176 to 184 and the other is
                    // within 2 of 0, above y 0. The 358 to 362 range catches angles that round up
                    // to 360.
                    if((ez >= 176f && ez <= 184 && ((ex >= -2f && ex <= 2f) || (ex >= 358 && ex <= 362 )) && transform.position.y >= 0f )
                        || (ex >= 176f && ex <= 184 && ((ez >= -2f && ez <= 2f) || (ez >= 358 && ez <= 362)) && transform.position.y >= 0f)){
                        GlobalScript.playSuccessSound();
                        GlobalScript.bottleFlip++;
                        StartCoroutine(GlobalScript.dropCoins(32));
                        GlobalScript.bottleFlipped();
                    } else {
                        GlobalScript.prevFlipped = false;
                    }

                    moveBackToNeutral = true;
                    // Velocities are cleared and the body is made kinematic so physics stops and
                    // the easing in Update can move it back.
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
        // This is the sum of the absolute velocity components. Only table hits of 0.75 or more,
        // with a value different from the previous hit's, make effects.
        objVel = Mathf.Abs(rb.velocity.x) + Mathf.Abs(rb.velocity.y) + Mathf.Abs(rb.velocity.z);

        if(GlobalScript.containerSelected == "bottle" && objVel >= .75 && objVelPrev != objVel && other.rigidbody.tag == "Table" && firstSetOnTable == false){
            // The first qualifying hit at least 0.2 s after release starts the shake. Later hits
            // bounce only when more than 0.5 s has passed since soundTime.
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
        objVelPrev = objVel;
    }
}
