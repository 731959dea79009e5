/*
 * Lets a swipe flick the traffic cone: the swipe becomes a force on its Rigidbody, and the x tilt
 * feeds a GlobalScript meter in flight. After the wait time, or a fall below y 0, the landing is
 * scored and the cone glides back to its start pose. Start stores that pose, and the flipped and
 * firstSetOnTable flags order input, scoring and bounce sounds.
 */
using UnityEngine;

public class TrafficConeScript : MonoBehaviour {
	Rigidbody rb;

	Vector3 StartPos;
	Vector3 flickDir;
	Vector3 flickPoint;
	Quaternion StartRot;

	private float flipTime;
	float objVel;
	float objVelPrev;

	private bool flipped = false;
	private bool moveBackToNeutral = false;
	private float touchLength;
	private float touchStart;

	float ex;
	float flickAmount;
	bool firstSetOnTable = true;
	bool firstShake = true;
	private Vector2 touchOrigin = -Vector2.one; // Used to store location of screen touch origin for mobile controls

	/// <summary>
	/// Destroys itself unless the cone is the selected container, so rb is set whenever Update uses
	/// it.
	/// </summary>
	void Start (){
		if (GlobalScript.containerSelected == "TrafficCone") {
			rb = GetComponent<Rigidbody>();

			firstShake = true;
			firstSetOnTable = true;
			flipTime = 0;
			flipped = false;
			StartPos = transform.position;
			StartRot = transform.rotation;	

		} else {
			Destroy(this.gameObject);
		}
	}

	void Update() {

		//if returning, keeps returning
		if (moveBackToNeutral){
			transform.position = Vector3.Lerp (transform.position, StartPos, 6f * Time.deltaTime);
			transform.rotation = Quaternion.Lerp (transform.rotation, StartRot, 6f * Time.deltaTime);

			// Unity's approximate Vector3 equality ends the 6·deltaTime glide and snaps the exact
			// start pose.
			if(StartPos == transform.position){
				transform.position = StartPos;
				transform.rotation = StartRot;
				moveBackToNeutral = false;
			}
		}
		//only if selected
		if (GlobalScript.containerSelected == "TrafficCone") {
			GlobalScript.flipHandRotZ = 130;
			if (rb.isKinematic == false) {
				GlobalScript.flipAmount = 180f;
				ex = Mathf.Round (transform.localEulerAngles.x);
				// Only x tilt from 200 to 340 counts, read as distance from 270. Outside that
				// range flipAmount stays 180, which the formula below maps to 395.
				if (ex >= 200 && ex <= 340) {
					if (transform.position.y >= 0) {
						GlobalScript.flipAmount = Mathf.Abs (ex - 270);
						Debug.Log ("cup flip meter2 = " + transform.localEulerAngles);
					}
				}


				if (GlobalScript.flipAmount <= 2f) {
					GlobalScript.flipAmount = 0f;
				}
				// The scale here is 90: a reading of 90 gives 130, 0 gives -135 and 20 gives about
				// -76.1.
				GlobalScript.flipHandRotZ = (90 - GlobalScript.flipAmount) / 90 * -265 + 130;
			}
			GlobalScript.turnFlipHand ();
			//if not flipped, get touch input
			if (flipped == false && Input.touchCount > 0) {
				Touch myTouch = Input.touches [0];

				if (myTouch.phase == TouchPhase.Began) {
					firstSetOnTable = false;
					touchOrigin = myTouch.position;
					touchStart = Time.time;
				} else if (myTouch.phase == TouchPhase.Ended && touchOrigin.x >= 0) {
					touchLength = 2 - (Time.time - touchStart); //shorter flicks are stronger, clamp to a min of 0
					if (touchLength < 0) {
						touchLength = 0;
					}

					Vector2 touchEnd = myTouch.position;
					float x = touchLength * ((touchEnd.x - touchOrigin.x) / Screen.width);
					float y = Mathf.Abs (touchLength * ((touchEnd.y - touchOrigin.y) / Screen.height));

					// The vertical share is scaled by 0.75 and the force by 300. A 0.5 s swipe
					// over half the screen height gives y 0.75, flickDir (0, 0.5625, 0.25),
					// flickAmount 0.8125 and force (0, 168.75, 75).
					flickDir = new Vector3 (x, y * 0.75f, y / 3);
					flickPoint = new Vector3 (0, 1.008f, -0.54f);
					flickAmount = flickDir.x + flickDir.y + flickDir.z;
	
					// Flicks below 0.6 apply no force but still start the attempt, which the check
					// below ends after half the wait time when flickAmount is positive.
					if (flickAmount < 0.6f) {
						GlobalScript.tooWeakFlip ();
					} else {
						rb.isKinematic = false;
						rb.AddForceAtPosition (flickDir * 300, flickPoint);
					}

					flipped = true;
					flipTime = Time.time;
					GlobalScript.showStatusWait ();
				}
			}
			if (flipped == true) {

				if (((flipTime > 0 && Time.time - flipTime > GlobalScript.flipWaitTime) || transform.position.y < 0) || 
				    (flickAmount > 0 && flickAmount < 0.6f && Time.time - flipTime > GlobalScript.flipWaitTime * 0.5)) { 

					flipped = false; 
					firstSetOnTable = true;
					flipTime = 0;
					ex = Mathf.Round (transform.localEulerAngles.x);
					// Success needs x within 2 degrees of 270 and the cone at or above y 0.
					if (ex >= 268 && ex <= 272 && transform.position.y >= 0) {
						GlobalScript.playSuccessSound ();
						GlobalScript.trafficconeFlip += 1;
						StartCoroutine (GlobalScript.dropCoins (50));
						GlobalScript.trafficconeFlipped ();
					} else {
						GlobalScript.prevFlipped = false;
					}

					moveBackToNeutral = true; //start moving back to starting position
					// Stopped and kinematic, the body lets Update's glide back run without
					// physics.
					rb.velocity = Vector3.zero; //the object has now stopped moving
					rb.angularVelocity = Vector3.zero; //the object is now no longer rotating
					rb.isKinematic = true;
					GlobalScript.showStatusFlipit ();
					firstShake = true;
				}	
			}
		}
	}

	/// <summary>
	/// Plays bounce sounds on contact with a Table-tagged body after a touch began. objVel, the sum
	/// of the absolute velocity components, must reach 0.75 and differ from the previous contact's
	/// value. The first hit 0.2 s after the flick also starts the Shake coroutine; later ones need
	/// 0.3 s since soundTime.
	/// </summary>
	void OnCollisionEnter(Collision other){
		//objects velocity
		//GlobalScript.soundTime is the time of last sound played for all objects (mobile speaker issues)

		GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
		objVel = Mathf.Abs (rb.velocity.x) + Mathf.Abs (rb.velocity.y) + Mathf.Abs (rb.velocity.z);
		if (GlobalScript.containerSelected == "TrafficCone" && objVel >= 0.75f && objVelPrev != objVel && other.rigidbody.tag == "Table" && !firstSetOnTable) {
			if (firstShake && Time.time - flipTime > 0.2f) {
				StartCoroutine (GlobalScript.Shake (GlobalScript.shakeTime, GlobalScript.shakeMag));
				firstShake = false;
				GlobalScript.playBounce ();
			} else if (GlobalScript.soundDelta > 0.3f) {
				GlobalScript.playBounce ();
			}
		}
		objVelPrev = objVel;
	}
}
