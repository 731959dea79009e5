/*
 * Keeps a global "yes"/"no" mute flag in step with a saved preference, the audio listener and an
 * on/off indicator. Start loads the flag and pauses or unpauses all audio to match. Each click
 * flips the flag, plays a confirmation clip on unmute and saves the new value. Update eases the on
 * and off texts toward their show or hide spots and shows the matching cylinder every frame.
 */
using UnityEngine;

public class MuteScript : MonoBehaviour {

	private GameObject muteCylinder;
	private GameObject unmuteCylinder;
	private GameObject onText;
	private GameObject offText;
	private Renderer muteR;
	private Renderer unmuteR;
	private Vector3 muteHidePos;
	private Vector3 muteShowPos;

	private AudioSource audioSource;
	private AudioClip soundOn;
	private AudioClip soundOff;



	// Use this for initialization
	void Start () {
		GlobalScript.allMuted = PlayerPrefs.GetString ("muted");
		// Any saved value other than "yes", including a missing one, falls back to "no", which
		// means sound on.
		if (GlobalScript.allMuted != "yes") {
			GlobalScript.allMuted = "no";
		}

		onText = GameObject.Find ("onText");
		offText = GameObject.Find ("offText");
		muteShowPos = new Vector3 (-1.7f, -1.6f, -0.575f);
		muteHidePos = new Vector3 (-1.7f, -3.6f, -0.575f);	
		muteCylinder = GameObject.Find ("muteCylinder");
		unmuteCylinder = GameObject.Find ("unmuteCylinder");
		muteR = muteCylinder.GetComponent<Renderer> ();
		unmuteR = unmuteCylinder.GetComponent<Renderer> ();

		audioSource = GetComponent<AudioSource>();

		soundOn = (AudioClip)Resources.Load("Sounds/soundon");

		if (GlobalScript.allMuted == "no") {
			AudioListener.pause = false;
		}else{
			AudioListener.pause = true;
		}

		audioSource.enabled = true;

	}
	
	// Update is called once per frame
	void Update () {
		if (GlobalScript.allMuted == "yes") {
			// Each frame covers a 3×deltaTime share of the remaining distance, about 0.05 at 60
			// fps, so the text slows as it nears the target.
			offText.transform.position = Vector3.Lerp (offText.transform.position, muteShowPos, 3.0f * Time.deltaTime);
			onText.transform.position = Vector3.Lerp (onText.transform.position, muteHidePos, 3.0f * Time.deltaTime);
			
			muteR.enabled = true;
			unmuteR.enabled = false;

		} else {
			offText.transform.position = Vector3.Lerp (offText.transform.position, muteHidePos, 3.0f * Time.deltaTime);
			onText.transform.position = Vector3.Lerp (onText.transform.position, muteShowPos, 3.0f * Time.deltaTime);
			muteR.enabled = false;
			unmuteR.enabled = true;
		}
	}

	void OnMouseDown(){

		if (GlobalScript.allMuted == "yes") {
			StartCoroutine (GlobalScript.Shake (GlobalScript.shakeTimeMp3, GlobalScript.shakeMagMp3));
			// Unpausing the listener before Play lets the confirmation clip be heard.
			AudioListener.pause = false;
			GlobalScript.allMuted = "no";
			muteR.enabled = false;
			unmuteR.enabled = true;
			audioSource.clip = soundOn;
			audioSource.Play();

		} else {
			AudioListener.pause = true;
			GlobalScript.allMuted = "yes";
			muteR.enabled  = true;
			unmuteR.enabled = false;
		}
		PlayerPrefs.SetString ("muted", GlobalScript.allMuted.ToString ());
	}
}
