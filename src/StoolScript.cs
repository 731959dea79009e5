/*
 * Runs the stool's flip round, and destroys the stool unless "stool" is selected. While simulated,
 * it drives the dial from the x tilt alone. A swipe becomes a force scaled by 125. The round ends
 * after flipWaitTime, on a fall below y = 0, or after half that wait for a weak flick; it then
 * scores a landing with x near 270, freezes the body and eases it back. Table hits add shake and
 * bounce sounds.
 */
using System;
using UnityEngine;

public class StoolScript : MonoBehaviour
{
	private Rigidbody rb;

	private bool firstSetOnTable = true;

	private bool firstShake = true;

	/// <summary>
	/// (-1,-1) makes an Ended touch before any Began fail the x &gt;= 0 test.
	/// </summary>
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
		if (GlobalScript.containerSelected == "stool")
		{
			this.rb = base.GetComponent<Rigidbody>();
			this.firstShake = true;
			this.firstSetOnTable = true;
			this.flipTime = 0f;
			this.flipped = false;
			this.StartPos = base.transform.position;
			this.StartRot = base.transform.rotation;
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
			base.transform.position = Vector3.Lerp(base.transform.position, this.StartPos, 6f * Time.deltaTime);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.StartRot, 6f * Time.deltaTime);
			if (this.StartPos == base.transform.position)
			{
				base.transform.position = this.StartPos;
				base.transform.rotation = this.StartRot;
				this.moveBackToNeutral = false;
			}
		}
		if (GlobalScript.containerSelected == "stool")
		{
			GlobalScript.flipHandRotZ = 130f;
			if (!this.rb.isKinematic)
			{
				// 90 when x is outside 180–360 or y is below 0; otherwise x's distance from 270.
				// Example: ex 300 gives 30.
				GlobalScript.flipAmount = 90f;
				this.ex = Mathf.Round(base.transform.localEulerAngles.x);
				if (this.ex >= 180f && this.ex <= 360f)
				{
					if (base.transform.position.y >= 0f)
					{
						GlobalScript.flipAmount = Mathf.Abs(this.ex - 270f);
					}
				}
				if (GlobalScript.flipAmount <= 2f)
				{
					GlobalScript.flipAmount = 0f;
				}
				// 90 away maps to 130 and 0 away to -135; the example 30 gives 60/90 × -265 + 130
				// ≈ -47.
				GlobalScript.flipHandRotZ = (90f - GlobalScript.flipAmount) / 90f * -265f + 130f;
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
					// 2 s minus the swipe duration, floored at 0.
					this.touchLength = 2f - (Time.time - this.touchStart);
					if (this.touchLength < 0f)
					{
						this.touchLength = 0f;
					}
					Vector2 touchEnd = touch.position;
					float dx = this.touchLength * ((touchEnd.x - this.touchOrigin.x) / Screen.width);
					float dy = Mathf.Abs(this.touchLength * ((touchEnd.y - this.touchOrigin.y) / Screen.height));
					// Example: a 0.5 s swipe up half the screen gives dy 0.75, flickDir (0, 1.875,
					// 0.94) and a sum of about 2.81, above the 0.8 minimum.
					this.flickDir = new Vector3(dx, dy * 2.5f, dy * 1.25f);
					this.flickPoint = new Vector3(0f, 1.2f, -0.45f);
					this.flickAmount = this.flickDir.x + this.flickDir.y + this.flickDir.z;
					// A weak flick keeps the body kinematic but starts the round, so the settle
					// test ends it after half the wait.
					if (this.flickAmount < 0.8f)
					{
						GlobalScript.tooWeakFlip();
					}
					else
					{
						this.rb.isKinematic = false;
						this.rb.AddForceAtPosition(this.flickDir * 125f, this.flickPoint);
					}
					this.flipped = true;
					this.flipTime = Time.time;
					GlobalScript.showStatusWait();
				}
			}
			if (this.flipped)
			{
				if ((this.flipTime > 0f && Time.time - this.flipTime > GlobalScript.flipWaitTime) || base.transform.position.y < 0f || (this.flickAmount > 0f && this.flickAmount < 0.8f && Time.time - this.flipTime > GlobalScript.flipWaitTime * 0.5))
				{
					this.flipped = false;
					this.firstSetOnTable = true;
					this.flipTime = 0f;
					this.ex = Mathf.Round(base.transform.localEulerAngles.x);
					this.ey = Mathf.Round(base.transform.localEulerAngles.y);
					this.ez = Mathf.Round(base.transform.localEulerAngles.z);
					Debug.Log("stool rot = " + this.ex + ", " + this.ey + ", " + this.ez);
					// Success needs x within 2 of 270 and y not below 0.
					if (this.ex >= 268f && this.ex <= 272f && base.transform.position.y >= 0f)
					{
						GlobalScript.playSuccessSound();
						GlobalScript.stoolFlip++;
						base.StartCoroutine(GlobalScript.dropCoins(8));
						GlobalScript.stoolFlipped();
					}
					else
					{
						GlobalScript.prevFlipped = false;
					}
					this.moveBackToNeutral = true;
					// Freezing the body before easing back keeps physics from moving it.
					this.rb.velocity = Vector3.zero;
					this.rb.angularVelocity = Vector3.zero;
					this.rb.isKinematic = true;
					GlobalScript.showStatusFlipit();
					this.firstShake = true;
				}
			}
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		GlobalScript.soundDelta = Time.time - GlobalScript.soundTime;
		this.objVel = Mathf.Abs(this.rb.velocity.x) + Mathf.Abs(this.rb.velocity.y) + Mathf.Abs(this.rb.velocity.z);
		// Counts only while the stool is selected, at a summed speed of 0.75 or more, with a new
		// speed value, on a Table-tagged body and after a touch.
		if (GlobalScript.containerSelected == "stool" && this.objVel >= 0.75 && this.objVelPrev != this.objVel && other.rigidbody.tag == "Table" && !this.firstSetOnTable)
		{
			// The first such hit more than 0.2 s after flipTime shakes the camera; later hits need
			// soundDelta over 0.3 s to play the bounce.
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
