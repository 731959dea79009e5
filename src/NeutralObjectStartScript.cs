/*
 * One shared flick-to-flip script for the objects named dumptruck, marker and discus, chosen by
 * the GameObject's own name. An instance survives Start only when GlobalScript.containerSelected
 * equals that name, so Update and OnCollisionEnter never check the selection. While the body is
 * simulated, each frame scores the tilt for the named object into flipAmount and the dial angle. A
 * swipe becomes a force scaled by 125. After a wait, the pose is judged by name, scored and eased
 * back to the start pose. Hits on Table-tagged bodies add shake and bounce sounds.
 */
using System;
using UnityEngine;

public class NeutralObjectStartScript : MonoBehaviour
{
	private Rigidbody rb;

	private bool firstSetOnTable = true;

	private bool firstShake = true;

	private Vector2 touchOrigin = -Vector2.one;

	private Vector3 StartPos;

	private Vector3 flickDir;

	private Vector3 flickPoint;

	private Quaternion StartRot;

	private float flipTime = 0f;

	private float objVel = 0f;

	private float objVelPrev = 0f;

	private bool flipped;

	private bool moveBackToNeutral;

	private float touchLength;

	private float touchStart;

	private float ex;

	private float ez;

	private float ey;

	private float flickAmount;

	private void Start()
	{
		this.rb = base.GetComponent<Rigidbody>();
		if (GlobalScript.containerSelected == base.name)
		{
			this.firstShake = true;
			this.firstSetOnTable = true;
			this.flipTime = 0f;
			this.flipped = false;
			this.StartPos = base.transform.position;
			this.StartRot = base.transform.rotation;
			this.ex = Mathf.Round(base.transform.localEulerAngles.x);
			this.ez = Mathf.Round(base.transform.localEulerAngles.z);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Update()
	{
		if (this.moveBackToNeutral)
		{
			// Eases back by 6 × deltaTime each frame, then snaps once Unity's approximate Vector3
			// == reports arrival.
			base.transform.position = Vector3.Lerp(base.transform.position, this.StartPos, 6f * Time.deltaTime);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.StartRot, 6f * Time.deltaTime);
			if (this.StartPos == base.transform.position)
			{
				base.transform.position = this.StartPos;
				base.transform.rotation = this.StartRot;
				this.moveBackToNeutral = false;
			}
		}
		GlobalScript.flipHandRotZ = 130f;
		if (!this.rb.isKinematic)
		{
			// The default is 0 here, so a pose no branch matches leaves the dial at 130.
			GlobalScript.flipAmount = 0f;
			this.ex = Mathf.Round(base.transform.localEulerAngles.x);
			this.ez = Mathf.Round(base.transform.localEulerAngles.z);
			// Dumptruck: x in 45–130 and z in 225–305 are scored together or each alone. Example:
			// ex 60 with ez 10 takes the x-only branch, giving 60 × 2 = 120.
			if (base.name == "dumptruck")
			{
				if (this.ex >= 45f && this.ex <= 130f && this.ez >= 225f && this.ez <= 305f)
				{
					if (base.transform.position.y >= 0f)
					{
						GlobalScript.flipAmount = Mathf.Abs(this.ex) + Mathf.Abs(this.ez - 180f);
					}
				}
				if (this.ex >= 45f && this.ex <= 130f)
				{
					if (!(this.ez >= 225f && this.ez <= 305f))
					{
						if (base.transform.position.y >= 0f)
						{
							// Past 90 the x score falls back, so ex 100 gives (90 - 10) × 2 = 160.
							if (this.ex > 90f)
							{
								GlobalScript.flipAmount = (90f - (this.ex - 90f)) * 2f;
							}
							else
							{
								GlobalScript.flipAmount = Mathf.Abs(this.ex * 2f);
							}
						}
					}
				}
				if (!(this.ex >= 45f && this.ex <= 130f))
				{
					if (this.ez >= 225f && this.ez <= 305f)
					{
						if (base.transform.position.y >= 0f)
						{
							GlobalScript.flipAmount = 2f * Mathf.Abs(this.ez - 180f);
						}
					}
				}
			}
			// Marker: x near 0 (270–360 or 0–90) with z in 180–360 scores x's distance from 0 plus
			// z's distance from 270.
			if (base.name == "marker")
			{
				if (this.ex >= 270f || this.ex <= 90f)
				{
					if (this.ez >= 180f && this.ez <= 360f)
					{
						if (base.transform.position.y >= 0f)
						{
							if (this.ex >= 270f)
							{
								GlobalScript.flipAmount = Mathf.Abs(this.ex - 360f) + Mathf.Abs(this.ez - 270f);
							}
							if (this.ex <= 90f)
							{
								GlobalScript.flipAmount = Mathf.Abs(this.ex) + Mathf.Abs(this.ez - 270f);
							}
						}
					}
				}
			}
			// Discus: both x and z lie within 80 of 0. Before the sum, x is folded to its distance
			// from 0, so 350 becomes 10.
			if (base.name == "discus")
			{
				if (this.ex >= 280f || this.ex <= 80f)
				{
					if (this.ez >= 280f || this.ez <= 80f)
					{
						if (base.transform.position.y >= 0f)
						{
							if (this.ex >= 280f)
							{
								this.ex = Mathf.Abs(this.ex - 360f);
							}
							if (this.ex <= 80f)
							{
								this.ez = Mathf.Abs(this.ez - 360f);
							}
							GlobalScript.flipAmount = this.ex + this.ez;
						}
					}
				}
			}
			if (GlobalScript.flipAmount <= 2f)
			{
				GlobalScript.flipAmount = 0f;
			}
			// Rises with flipAmount: 0 gives 130 and 180 gives -135. The dumptruck example of 120
			// gives 120/180 × -265 + 130 ≈ -47.
			GlobalScript.flipHandRotZ = GlobalScript.flipAmount / 180f * -265f + 130f;
		}
		GlobalScript.turnFlipHand();
		if (!this.flipped && Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				this.firstSetOnTable = false;
				this.touchOrigin = touch.position;
				this.touchStart = Time.time;
			}
			if (touch.phase == TouchPhase.Ended && this.touchOrigin.x >= 0f)
			{
				// 2 s minus the swipe duration, floored at 0, so faster swipes push harder.
				this.touchLength = 2f - (Time.time - this.touchStart);
				if (this.touchLength < 0f)
				{
					this.touchLength = 0f;
				}
				Vector2 touchEnd = touch.position;
				float dx = this.touchLength * ((touchEnd.x - this.touchOrigin.x) / Screen.width);
				float dy = Mathf.Abs(this.touchLength * ((touchEnd.y - this.touchOrigin.y) / Screen.height));
				// Discus gets more lift and a higher contact point. Example: a 0.5 s swipe up half
				// the screen gives dy 0.75. For the marker, flickDir is then (0, 2.06, 0.79) with
				// a sum of 2.85, which also clears the dumptruck's minimum.
				if (base.name == "discus")
				{
					this.flickDir = new Vector3(dx * 0.8f, dy * 3f, dy * 1.1f);
					this.flickPoint = new Vector3(0.01f, 1.3f, -0.46f);
				}
				else
				{
					this.flickDir = new Vector3(dx, dy * 2.75f, dy * 1.05f);
					this.flickPoint = new Vector3(0f, 1.2f, -0.45f);
				}
				this.flickAmount = this.flickDir.x + this.flickDir.y + this.flickDir.z;
				// The minimum is 1.5 for the dumptruck and 0.8 otherwise. A weaker flick leaves
				// the body kinematic but still starts the round.
				if ((this.flickAmount < 0.8f && base.name != "dumptruck") || (this.flickAmount < 1.5f && base.name == "dumptruck"))
				{
					GlobalScript.tooWeakFlip();
				}
				else
				{
					Debug.Log("flickAmount = " + this.flickAmount);
					this.rb.isKinematic = false;
					// Scaled by 125 and applied at a fixed world-space point, so it can add
					// torque.
					this.rb.AddForceAtPosition(this.flickDir * 125f, this.flickPoint);
				}
				this.flipped = true;
				this.flipTime = Time.time;
				GlobalScript.showStatusWait();
			}
		}
		if (this.flipped)
		{
			// Uses the same minimum as above: a too-weak flick ends after half of flipWaitTime,
			// while a sum at or below 0 waits the full time.
			if ((this.flipTime > 0f && Time.time - this.flipTime > GlobalScript.flipWaitTime) || base.transform.position.y < 0f || (this.flickAmount > 0f && this.flickAmount < (base.name == "dumptruck" ? 1.5f : 0.8f) && Time.time - this.flipTime > GlobalScript.flipWaitTime * 0.5))
			{
				this.flipped = false;
				this.firstSetOnTable = true;
				this.flipTime = 0f;
				this.ex = Mathf.Round(base.transform.localEulerAngles.x);
				this.ey = Mathf.Round(base.transform.localEulerAngles.y);
				this.ez = Mathf.Round(base.transform.localEulerAngles.z);
				Debug.Log(base.name + " rot = " + this.ex + ", " + this.ey + ", " + this.ez + ", Y=" + base.transform.position.y);
				// Dumptruck needs only x in 85–95. Marker needs x within 5 of 0 and z in 265–275.
				// Discus needs both x and z within 5 of 0. All need y not below 0.
				if (((base.name == "dumptruck" && this.ex >= 85f && this.ex <= 95f) || (base.name == "marker" && ((this.ex >= 355f || this.ex <= 5f) && (this.ez >= 265f && this.ez <= 275f)) || (base.name == "discus" && (this.ex >= 355f || this.ex <= 5f) && (this.ez >= 355f || this.ez <= 5f)))) && base.transform.position.y >= 0f)
				{
					Debug.Log("FLIPPED!!! " + base.name + " rot x = " + base.transform.localEulerAngles);
					GlobalScript.playSuccessSound();
					// Each branch counts the flip for its object, calls its flipped handler and
					// drops 8 coins.
					if (GlobalScript.containerSelected == "discus")
					{
						GlobalScript.discusFlip++;
						GlobalScript.discusFlipped();
						base.StartCoroutine(GlobalScript.dropCoins(8));
					}
					if (GlobalScript.containerSelected == "marker")
					{
						GlobalScript.markerFlip++;
						GlobalScript.markerFlipped();
						base.StartCoroutine(GlobalScript.dropCoins(8));
					}
					if (GlobalScript.containerSelected == "dumptruck")
					{
						GlobalScript.dumptruckFlip++;
						GlobalScript.dumptruckFlipped();
						base.StartCoroutine(GlobalScript.dropCoins(8));
					}
				}
				else
				{
					GlobalScript.prevFlipped = false;
				}
				GlobalScript.showStatusFlipit();
				this.moveBackToNeutral = true;
				// Freezing the body keeps physics from moving it during the ease back.
				this.rb.velocity = Vector3.zero;
				this.rb.angularVelocity = Vector3.zero;
				this.rb.isKinematic = true;
				this.firstShake = true;
			}
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
		this.objVel = Mathf.Abs(this.rb.velocity.x) + Mathf.Abs(this.rb.velocity.y) + Mathf.Abs(this.rb.velocity.z);
		// Hits count only at a summed speed of 0.75 or more, on a Table-tagged body, with a new
		// speed value and a touch since the last reset.
		if (this.objVel >= 0.75 && this.objVelPrev != this.objVel && other.rigidbody.tag == "Table" && !this.firstSetOnTable)
		{
			// The first such hit more than 0.2 s after flipTime shakes the camera; later hits play
			// the bounce only if soundDelta is over 0.3 s.
			if (this.firstShake && Time.time - this.flipTime > 0.2f)
			{
				base.StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime, GlobalScript.shakeMag));
				this.firstShake = false;
				GlobalScript.playBounce();
			}
			else
			{
				if (GlobalScript.soundDelta > 0.3f)
				{
					GlobalScript.playBounce();
				}
			}
		}
		this.objVelPrev = this.objVel;
	}
}
