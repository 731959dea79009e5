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
		bool flag = GlobalScript.containerSelected == base.name;
		if (flag)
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
		GlobalScript.flipHandRotZ = 130f;
		bool flag3 = !this.rb.isKinematic;
		if (flag3)
		{
			GlobalScript.flipAmount = 0f;
			this.ex = Mathf.Round(base.transform.localEulerAngles.x);
			this.ez = Mathf.Round(base.transform.localEulerAngles.z);
			bool flag4 = base.name == "dumptruck";
			if (flag4)
			{
				bool flag5 = this.ex >= 45f && this.ex <= 130f && this.ez >= 225f && this.ez <= 305f;
				if (flag5)
				{
					bool flag6 = base.transform.position.y >= 0f;
					if (flag6)
					{
						GlobalScript.flipAmount = Mathf.Abs(this.ex) + Mathf.Abs(this.ez - 180f);
					}
				}
				bool flag7 = this.ex >= 45f && this.ex <= 130f;
				if (flag7)
				{
					bool flag8 = !(this.ez >= 225f && this.ez <= 305f);
					if (flag8)
					{
						bool flag9 = base.transform.position.y >= 0f;
						if (flag9)
						{
							bool flag10 = this.ex > 90f;
							if (flag10)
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
				bool flag11 = this.ex >= 45f && this.ex <= 130f;
				if (!flag11)
				{
					bool flag12 = this.ez >= 225f && this.ez <= 305f;
					if (flag12)
					{
						bool flag13 = base.transform.position.y >= 0f;
						if (flag13)
						{
							GlobalScript.flipAmount = 2f * Mathf.Abs(this.ez - 180f);
						}
					}
				}
			}
			bool flag14 = base.name == "marker";
			if (flag14)
			{
				bool flag15 = this.ex >= 270f || this.ex <= 90f;
				if (flag15)
				{
					bool flag16 = this.ez >= 180f && this.ez <= 360f;
					if (flag16)
					{
						bool flag17 = base.transform.position.y >= 0f;
						if (flag17)
						{
							bool flag18 = this.ex >= 270f;
							if (flag18)
							{
								GlobalScript.flipAmount = Mathf.Abs(this.ex - 360f) + Mathf.Abs(this.ez - 270f);
							}
							bool flag19 = this.ex <= 90f;
							if (flag19)
							{
								GlobalScript.flipAmount = Mathf.Abs(this.ex) + Mathf.Abs(this.ez - 270f);
							}
						}
					}
				}
			}
			bool flag20 = base.name == "discus";
			if (flag20)
			{
				bool flag21 = this.ex >= 280f || this.ex <= 80f;
				if (flag21)
				{
					bool flag22 = this.ez >= 280f || this.ez <= 80f;
					if (flag22)
					{
						bool flag23 = base.transform.position.y >= 0f;
						if (flag23)
						{
							bool flag24 = this.ex >= 280f;
							if (flag24)
							{
								this.ex = Mathf.Abs(this.ex - 360f);
							}
							bool flag25 = this.ex <= 80f;
							if (flag25)
							{
								this.ez = Mathf.Abs(this.ez - 360f);
							}
							GlobalScript.flipAmount = this.ex + this.ez;
						}
					}
				}
			}
			bool flag26 = GlobalScript.flipAmount <= 2f;
			if (flag26)
			{
				GlobalScript.flipAmount = 0f;
			}
			GlobalScript.flipHandRotZ = GlobalScript.flipAmount / 180f * -265f + 130f;
		}
		GlobalScript.turnFlipHand();
		bool flag27 = !this.flipped && Input.touchCount > 0;
		if (flag27)
		{
			Touch touch = Input.touches[0];
			bool flag28 = touch.phase == TouchPhase.Began;
			if (flag28)
			{
				this.firstSetOnTable = false;
				this.touchOrigin = touch.position;
				this.touchStart = Time.time;
			}
			bool flag29 = touch.phase == TouchPhase.Ended && this.touchOrigin.x >= 0f;
			if (flag29)
			{
				this.touchLength = 2f - (Time.time - this.touchStart);
				bool flag30 = this.touchLength < 0f;
				if (flag30)
				{
					this.touchLength = 0f;
				}
				Vector2 position = touch.position;
				float num = this.touchLength * ((position.x - this.touchOrigin.x) / Screen.width);
				float num2 = Mathf.Abs(this.touchLength * ((position.y - this.touchOrigin.y) / Screen.height));
				bool flag31 = base.name == "discus";
				if (flag31)
				{
					this.flickDir = new Vector3(num * 0.8f, num2 * 3f, num2 * 1.1f);
					this.flickPoint = new Vector3(0.01f, 1.3f, -0.46f);
				}
				else
				{
					this.flickDir = new Vector3(num, num2 * 2.75f, num2 * 1.05f);
					this.flickPoint = new Vector3(0f, 1.2f, -0.45f);
				}
				this.flickAmount = this.flickDir.x + this.flickDir.y + this.flickDir.z;
				bool flag32 = (this.flickAmount < 0.8f && base.name != "dumptruck") || (this.flickAmount < 1.5f && base.name == "dumptruck");
				if (flag32)
				{
					GlobalScript.tooWeakFlip();
				}
				else
				{
					Debug.Log("flickAmount = " + this.flickAmount);
					this.rb.isKinematic = false;
					Rigidbody rigidbody = this.rb;
					rigidbody.AddForceAtPosition(this.flickDir * 125f, this.flickPoint);
				}
				this.flipped = true;
				this.flipTime = Time.time;
				GlobalScript.showStatusWait();
			}
		}
		bool flag33 = this.flipped;
		if (flag33)
		{
			bool flag34 = (this.flipTime > 0f && Time.time - this.flipTime > GlobalScript.flipWaitTime) || base.transform.position.y < 0f || (this.flickAmount > 0f && this.flickAmount < 0.5f && Time.time - this.flipTime > GlobalScript.flipWaitTime * 0.5);
			if (flag34)
			{
				this.flipped = false;
				this.firstSetOnTable = true;
				this.flipTime = 0f;
				this.ex = Mathf.Round(base.transform.localEulerAngles.x);
				this.ey = Mathf.Round(base.transform.localEulerAngles.y);
				this.ez = Mathf.Round(base.transform.localEulerAngles.z);
				Debug.Log(string.Concat(new object[]
				{
					base.name,
					" rot = ",
					this.ex,
					", ",
					this.ey,
					", ",
					this.ez,
					", Y=",
					base.transform.position.y
				}));
				bool flag35 = (base.name == "dumptruck" && this.ex >= 85f && this.ex <= 95f) || (base.name == "marker" && ((this.ex >= 355f || this.ex <= 5f) && (this.ez >= 265f && this.ez <= 275f)) || (base.name == "discus" && (this.ex >= 355f || this.ex <= 5f) && (this.ez >= 355f || this.ez <= 5f)));
				bool flag36 = flag35 && base.transform.position.y >= 0f;
				if (flag36)
				{
					Debug.Log(string.Concat(new object[]
					{
						"FLIPPED!!! ",
						base.name,
						" rot x = ",
						base.transform.localEulerAngles
					}));
					GlobalScript.playSuccessSound();
					bool flag37 = GlobalScript.containerSelected == "discus";
					if (flag37)
					{
						GlobalScript.discusFlip++;
						GlobalScript.discusFlipped();
						base.StartCoroutine(GlobalScript.dropCoins(8));
					}
					bool flag38 = GlobalScript.containerSelected == "marker";
					if (flag38)
					{
						GlobalScript.markerFlip++;
						GlobalScript.markerFlipped();
						base.StartCoroutine(GlobalScript.dropCoins(8));
					}
					bool flag39 = GlobalScript.containerSelected == "dumptruck";
					if (flag39)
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
		bool flag = this.objVel >= 0.75 && this.objVelPrev != this.objVel && other.rigidbody.tag == "Table" && !this.firstSetOnTable;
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
