/*
 * Treats a kinematic stump as locked. When unlocks are enabled, a click with at least 640 flip
 * coins releases the stump to physics and reports its achievement. The achievement callback then
 * deducts 640 coins, sets stumpLocked to 1, saves to the cloud and drops 50 coins. Update freezes
 * the stump again below y = -5, once 5 s have passed since Start.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SocialPlatforms;


public class StumpLockScript : MonoBehaviour {

	private Rigidbody rb;
	public float startTime;

	void Start () {
		rb = GetComponent<Rigidbody> ();
		startTime = Time.time;

	}
	
	// Update is called once per frame
	void Update () {
		if (!rb.isKinematic && GlobalScript.stumpLocked == 1) {
			if ((Time.time - startTime) > 5.0f) {
				if (rb.position.y < -5.0f) {
					rb.isKinematic = true;
				}
			}
		}
	}

	void OnMouseDown(){
		if (GlobalScript.unlocksEnabled) {
			if (rb.isKinematic) {
				//check to see if have the flipcoins
				if (GlobalScript.flipCoins >= 640) {
					rb.isKinematic = false;

					Social.ReportProgress (GPGSIds.achievement_stump_unlock, 100.0f, (bool success) => {
						// handle success or failure
						unlockSuccess();
					});
				} else {
					GlobalScript.showInsuffFunds ();
				}
			}
		}
		
	}

	void unlockSuccess(){
		//take away 640
		GlobalScript.flipCoins -= 640;
		GlobalScript.stumpLocked = 1;
			
		GlobalScript.givingCoins = true;
		GlobalScript.saveAllToCloud();
		StartCoroutine("dropCoin");


	}

	/// <summary>
	/// 50 drops at 0.05 s take about 2.5 s, and givingCoins stays true throughout.
	/// </summary>
	IEnumerator dropCoin(){
		GlobalScript.givingCoins = true;
		for(int c=1;c<=50;c++){
			yield return new WaitForSeconds (0.05f);
			GlobalScript.DropCoin ();
		}
		GlobalScript.givingCoins = false;
	}
}
