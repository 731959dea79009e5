/*
 * Runs a stronger shake and a random spin on each tap, then opens the achievements or leaderboards
 * UI for objects tagged Achievements or Leaderboards.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class StatsObjectTouchScript : MonoBehaviour {

	// Use this for initialization

	private Rigidbody rb;

	void Start () {
		rb = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		StartCoroutine (GlobalScript.Shake (GlobalScript.shakeTimeMp3*5.0f, GlobalScript.shakeMagMp3*5.0f));

		if (gameObject.tag != "Mug") {
			// Integer Random.Range(1, 20) excludes 20, giving -9 to 9 per axis.
			rb.AddTorque (Random.Range (1, 20) - 10, Random.Range (1, 20) - 10, Random.Range (1, 20) - 10);
		} else {
			// A Mug instead spins only about y, from -79 to 79.
			rb.AddTorque (0f, Random.Range (1, 160) - 80f, 0f);
		}
		Debug.Log (gameObject.tag);
		if (gameObject.tag == "Achievements") {

			Social.ShowAchievementsUI ();
		}
		if (gameObject.tag == "Leaderboards") {

			Social.ShowLeaderboardUI ();
		}

	}
}
