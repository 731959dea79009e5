/*
 * Eases this object to a show position while the shared status is "Wait", the small-swipe flag is
 * set and nothing is loading; otherwise it eases it to a hide position and clears that flag. While
 * shown, a mouse ray hitting any collider except the two named ones sets gruntPlayed, but only
 * when both found rigidbodies are kinematic. Start must resolve the audio and object references
 * before Update reads them.
 */
using UnityEngine;

public class SwipeTooSmallScript : MonoBehaviour {
	Vector3 swipeTooSmallHidePos;
	Vector3 swipeTooSmallShowPos;

	Vector3 currentRotation;
	AudioClip grunt;
	AudioSource gruntSource;
	bool gruntPlayed;

	GameObject backCube;
	GameObject GetCoins;
	Rigidbody backCuberb;
	Rigidbody GetCoinsrb;

	private void Start () {

		swipeTooSmallShowPos = new Vector3 (0.5f, 1.2f, 0.0f);
		swipeTooSmallHidePos = new Vector3 (0.5f, 3.0f, 1f);

		grunt = (AudioClip)Resources.Load("Sounds/heavygrunt");
		gruntSource = GetComponent<AudioSource>();
		gruntSource.enabled = true;
		gruntSource.clip = grunt;

		backCube = GameObject.Find ("Back");
		backCuberb = backCube.GetComponent<Rigidbody> ();

		GetCoins = GameObject.Find ("GetCoins");
		GetCoinsrb = GetCoins.GetComponent<Rigidbody> ();
	}
	void Update () {
		if (GlobalScript.statusPlanesSide == "Wait" && GlobalScript.showSwipeTooSmall && !GlobalScript.loading) {

			// gruntPlayed is reset only in the else branch, so this check can succeed once per
			// showing.
			if (!gruntPlayed && backCuberb.isKinematic && GetCoinsrb.isKinematic) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;

				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.name != "pauseMusic" && hit.collider.name != "mp3Player") {
						gruntPlayed = true;
					}
				}
			}
			// The Lerp factor 6 * deltaTime closes a fixed share of the remaining gap each frame
			// (0.1 at 60 fps), so the motion slows as it nears the target; hiding uses half that
			// rate.
			transform.position = Vector3.Lerp(transform.position, swipeTooSmallShowPos, 6f * Time.deltaTime);
		} else {
			gruntPlayed = false;
			// Clearing the flag keeps the object hidden even after the status returns to "Wait",
			// until the flag is set true again.
			GlobalScript.showSwipeTooSmall = false;
			transform.position = Vector3.Lerp(transform.position, swipeTooSmallHidePos, 3f * Time.deltaTime);
		}
	}
}
