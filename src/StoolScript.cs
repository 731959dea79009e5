using System;
using UnityEngine;

public class StoolScript : MonoBehaviour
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
		bool flag = GlobalScript.containerSelected == "stool";
		if (flag)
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
		bool flag = this.moveBackToNeutral;
		if (flag)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.StartPos, 6f * Time.deltaTime);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.StartRot, 6f * Time.deltaTime);
			bool flag2 = this.StartPos == base.transform.position;
			if (flag2)
			{
				base.transform.position = this.StartPos;
				base.transform.rotation = this.StartRot;
				this.moveBackToNeutral = false;
			}
		}
		bool flag3 = GlobalScript.containerSelected == "stool";
		if (flag3)
		{
			GlobalScript.flipHandRotZ = 130f;
			bool flag4 = !this.rb.isKinematic;
			if (flag4)
			{
				GlobalScript.flipAmount = 90f;
				this.ex = Mathf.Round(base.transform.localEulerAngles.x);
				bool flag5 = this.ex >= 180f && this.ex <= 360f;
				if (flag5)
				{
					bool flag6 = base.transform.position.y >= 0f;
					if (flag6)
					{
						GlobalScript.flipAmount = Mathf.Abs(this.ex - 270f);
					}
				}
				bool flag7 = GlobalScript.flipAmount <= 2f;
				if (flag7)
				{
					GlobalScript.flipAmount = 0f;
				}
				GlobalScript.flipHandRotZ = (90f - GlobalScript.flipAmount) / 90f * -265f + 130f;
			}
			GlobalScript.turnFlipHand();
			bool flag8 = !this.flipped && Input.touchCount > 0;
			if (flag8)
			{
				Touch touch = Input.touches[0];
				bool flag9 = touch.phase == TouchPhase.Began;
				if (flag9)
				{
					this.firstSetOnTable = false;
					this.touchOrigin = touch.position;
					this.touchStart = Time.time;
				}
				bool flag10 = touch.phase == TouchPhase.Ended && this.touchOrigin.x >= 0f;
				if (flag10)
				{
					this.touchLength = 2f - (Time.time - this.touchStart);
					bool flag11 = this.touchLength < 0f;
					if (flag11)
					{
						this.touchLength = 0f;
					}
					Vector2 position = touch.position;
					float num = this.touchLength * ((position.x - this.touchOrigin.x) / Screen.width);
					float num2 = Mathf.Abs(this.touchLength * ((position.y - this.touchOrigin.y) / Screen.height));
					this.flickDir = new Vector3(num, num2 * 2.5f, num2 * 1.25f);
					this.flickPoint = new Vector3(0f, 1.2f, -0.45f);
					this.flickAmount = this.flickDir.x + this.flickDir.y + this.flickDir.z;
					bool flag12 = this.flickAmount < 0.8f;
					if (flag12)
					{
						GlobalScript.tooWeakFlip();
					}
					else
					{
						this.rb.isKinematic = false;
						Rigidbody rigidbody = this.rb;
						rigidbody.AddForceAtPosition(this.flickDir * 125f, this.flickPoint);
					}
					this.flipped = true;
					this.flipTime = Time.time;
					GlobalScript.showStatusWait();
				}
			}
			bool flag13 = this.flipped;
			if (flag13)
			{
				bool flag14 = (this.flipTime > 0f && Time.time - this.flipTime > GlobalScript.flipWaitTime) || base.transform.position.y < 0f || (this.flickAmount > 0f && this.flickAmount < 0.5f && Time.time - this.flipTime > GlobalScript.flipWaitTime * 0.5);
				if (flag14)
				{
					this.flipped = false;
					this.firstSetOnTable = true;
					this.flipTime = 0f;
					this.ex = Mathf.Round(base.transform.localEulerAngles.x);
					this.ey = Mathf.Round(base.transform.localEulerAngles.y);
					this.ez = Mathf.Round(base.transform.localEulerAngles.z);
					Debug.Log(string.Concat(new object[]
					{
						"stool rot = ",
						this.ex,
						", ",
						this.ey,
						", ",
						this.ez
					}));
					bool flag15 = this.ex >= 268f && this.ex <= 272f;
					bool flag16 = flag15 && base.transform.position.y >= 0f;
					if (flag16)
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
		bool flag = GlobalScript.containerSelected == "stool" && this.objVel >= 0.75 && this.objVelPrev != this.objVel && other.rigidbody.tag == "Table" && !this.firstSetOnTable;
		if (flag)
		{
			bool flag2 = this.firstShake && Time.time - this.flipTime > 0.2f;
			if (flag2)
			{
				base.StartCoroutine(GlobalScript.Shake(GlobalScript.shakeTime, GlobalScript.shakeMag));
				this.firstShake = false;
				GlobalScript.playBounce();
			}
			else
			{
				bool flag3 = GlobalScript.soundDelta > 0.3f;
				if (flag3)
				{
					GlobalScript.playBounce();
				}
			}
		}
		this.objVelPrev = this.objVel;
	}
}
