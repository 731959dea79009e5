/*
 * Runs the battery flip mini-game; the object destroys itself unless "Battery" is the selected
 * container. A touch swipe's duration and extent become a force applied at a fixed point on the
 * body. After a wait, or a fall below y 0, the result is judged by the X angle, success is
 * rewarded through GlobalScript, and the battery tweens back to its start pose as a kinematic
 * body. Every frame it also reports tilt to GlobalScript's flip-hand indicator. Table collisions
 * trigger bounce sounds and a one-time shake per flip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.Networking;

public class BatteryScript : MonoBehaviour {

	Rigidbody rb;
	Vector3 StartPos;
	Vector3 flickDir;
	Vector3 flickPoint;
	Quaternion StartRot;

	private float flipTime;

	float objVel;
	float objVelPrev;

	bool firstSetOnTable = true;

	bool flipped;
	bool moveBackToNeutral;
	bool firstShake = true;

	/// <summary>
	/// A negative x means no Began touch has been seen, so an Ended touch before any Began is
	/// ignored.
	/// </summary>
	private Vector2 touchOrigin = -Vector2.one;
    private float touchLength;
    private float touchStart;

    private float ex;
    private float flickAmount;

    // Use this for initialization
    void Start () {
		if(GlobalScript.containerSelected == "Battery"){

			rb = GetComponent<Rigidbody>();
			firstShake = true;
			firstSetOnTable = true;
			flipTime = 0;
			flipped = false;

			StartPos = transform.position;
			StartRot = transform.rotation;

			GlobalScript.showStatusFlipit();
		}
		else{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if(moveBackToNeutral){
			//battery needs to tween back to initial position and rotation
			transform.position = Vector3.Lerp(transform.position, StartPos, 6 * Time.deltaTime);
			transform.rotation = Quaternion.Lerp(transform.rotation, StartRot, 6 * Time.deltaTime);

			// Lerp at 6 * deltaTime shrinks the gap by that fraction each frame and only
			// approaches the target. The loop ends when Unity's Vector3 ==, which allows a tiny
			// tolerance, reports arrival, and then the exact pose is snapped in.
			if(StartPos == transform.position){
				transform.position = StartPos;
				transform.rotation = StartRot;
				moveBackToNeutral = false;
			}
		}

		if(GlobalScript.containerSelected == "Battery"){
			GlobalScript.flipHandRotZ = 130;
			if(!rb.isKinematic){
				GlobalScript.flipAmount = 90;
				ex = Mathf.Round(transform.localEulerAngles.x);
				// localEulerAngles.x lies in 0 to 360. Only 0 to 180 above y 0 counts, and
				// anything else leaves flipAmount at 90. Example: ex 60 gives flipAmount 30, so
				// hand rotation = (60/90) * -265 + 130 ≈ -46.7. Upright (0) gives -135, and flat
				// (90) gives 130.
				if(ex >= 0 && ex <= 180){
					if(transform.position.y >= 0)
		            {
		                GlobalScript.flipAmount = Mathf.Abs(ex - 90);
		            }
		            
				}
				if(GlobalScript.flipAmount <= 2){
					GlobalScript.flipAmount = 0;
				}
				GlobalScript.flipHandRotZ = ((90 - GlobalScript.flipAmount) / 90) * -265 + 130;
			}

			GlobalScript.turnFlipHand();
			
			if(!flipped && Input.touchCount > 0)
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
					// Shorter swipes weigh more: a swipe of 0.5 s gives weight 1.5, and one held 2
					// s or longer gives 0. Example: half a screen right and a full screen up in
					// 0.5 s gives x 0.75 and y 1.5, so flickDir (0.75, 2.25, 0.75) and flickAmount
					// 3.75.
					touchLength = 2 - (Time.time - touchStart);

					if(touchLength < 0){
						touchLength = 0;
					}

					Vector2 touchEnd = myTouch.position;

					float x = touchLength * (touchEnd.x - touchOrigin.x) / Screen.width;
					// The absolute value makes a downward swipe lift and push forward just like an
					// upward one.
					float y = Mathf.Abs(touchLength * (touchEnd.y - touchOrigin.y) / Screen.height);

					flickDir = new Vector3(x, y * 1.5f, y / 2);

					flickPoint = new Vector3(0,1.05f,-0.501f);

					flickAmount = flickDir.x + flickDir.y + flickDir.z;
					// Below 0.5 the body stays kinematic, but flipped is still set, so the reset
					// path below runs after half the wait time.
					if(flickAmount < 0.5f){
						GlobalScript.tooWeakFlip();
					}
					else{
						rb.isKinematic = false;
						rb.AddForceAtPosition(flickDir * 80, flickPoint);
					}
					

					flipped = true;
					flipTime = Time.time;
					GlobalScript.showStatusWait();
				}
		    }

			if(flipped){
				// A flip ends after the full wait, after a fall below y 0, or after half the wait
				// when the flick was too weak.
				if((flipTime > 0 && Time.time - flipTime > GlobalScript.flipWaitTime) || 
					(transform.position.y < 0) || 
					(flickAmount > 0 && flickAmount < 0.5f && Time.time - flipTime > GlobalScript.flipWaitTime * 0.5f)){
					flipped = false;
					firstSetOnTable = true;
					flipTime = 0;
					
					ex = Mathf.Round(transform.localEulerAngles.x);
					// Success needs the rounded X angle within 2 degrees of 90 and the battery
					// still above y 0.
					if(ex >= 88 && ex <= 92)
		            {
		                if(transform.position.y >= 0){
		                	//play success
		                	GlobalScript.playSuccessSound();
		                	GlobalScript.batteryFlip++;

		                	StartCoroutine(GlobalScript.dropCoins(50));
		                	GlobalScript.batteryFlipped(); 
		                }
		                else{
		                    GlobalScript.prevFlipped = false;
		                }
		            }
		            else{
		                GlobalScript.prevFlipped = false;
		            }
					
					// Velocities are cleared and the body made kinematic so that Update's tween,
					// not physics, moves it back.
					moveBackToNeutral = true;
					rb.velocity = Vector3.zero;
	                rb.angularVelocity = Vector3.zero;
					rb.isKinematic = true;
					firstShake = true;

					GlobalScript.showStatusFlipit();
				}
			}
		}

	}

	void OnCollisionEnter(Collision other)
	{
		GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
		objVel = Mathf.Abs(rb.velocity.x) + Mathf.Abs(rb.velocity.y) + Mathf.Abs(rb.velocity.z);

		// Sound plays only for a combined speed of at least 0.75 that differs from the last
		// collision's speed, on a Table-tagged rigidbody, after a swipe has begun. The first such
		// hit at least 0.2 s after the flip also shakes the camera. Later hits need 0.5 s since
		// GlobalScript.soundTime.
		if(GlobalScript.containerSelected == "Battery" && objVel >= 0.75 && objVelPrev != objVel && other.rigidbody.tag == "Table" && !firstSetOnTable){
			if(firstShake && (Time.time - flipTime) > 0.2f){
				
				StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime, GlobalScript.shakeMag));
				firstShake = false;
				GlobalScript.playBounce();
			}
			else if(GlobalScript.soundDelta > 0.5f){
				GlobalScript.playBounce();
			}
		
	    }
	    objVelPrev = objVel;
	}
}
