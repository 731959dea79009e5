/*
 * Toggles pause on the mp3Player's AudioSource when tapped, swapping the label and the play and
 * pause icons to match. GlobalScript.musicPaused, 1 for paused and 0 otherwise, is the shared flag
 * that mp3PlayerScript also reads, and it is saved to PlayerPrefs as a string after each toggle.
 */
using UnityEngine;

public class pauseMusicScript : MonoBehaviour {

	private GameObject mp3Player;
	private GameObject pauseText;
	private GameObject playIcon;
	private GameObject pauseIcon;
	private AudioSource mp3PlayerSource;

	// Use this for initialization
	void Start () {
		// The objects are looked up by name once, so the scene must contain mp3Player, pauseText,
		// mp3pause and mp3play.
		mp3Player = GameObject.Find("mp3Player");
		pauseText = GameObject.Find ("pauseText");
		pauseIcon = GameObject.Find ("mp3pause");
		playIcon = GameObject.Find ("mp3play");
		mp3PlayerSource = mp3Player.GetComponent<AudioSource> ();

		// Applies the stored state on load so the icons agree with the music.
		if (GlobalScript.musicPaused == 1) {
			mp3PlayerSource.Pause ();
			pauseText.GetComponent<TextMesh> ().text = "Play Music";
			pauseIcon.GetComponent<Renderer> ().enabled = false;
			playIcon.GetComponent<Renderer> ().enabled = true;
		} else {
			mp3PlayerSource.UnPause ();
			pauseText.GetComponent<TextMesh> ().text = "Pause Music";
			pauseIcon.GetComponent<Renderer> ().enabled = true;
			playIcon.GetComponent<Renderer> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		StartCoroutine (GlobalScript.Shake (GlobalScript.shakeTimeMp3, GlobalScript.shakeMagMp3));
		if (GlobalScript.musicPaused == 1) {
			mp3PlayerSource.UnPause ();
			GlobalScript.musicPaused = 0;
			pauseText.GetComponent<TextMesh> ().text = "Pause Music";
			pauseIcon.GetComponent<Renderer> ().enabled = true;
			playIcon.GetComponent<Renderer> ().enabled = false;
		} else {
			mp3PlayerSource.Pause ();
			GlobalScript.musicPaused = 1;
			pauseText.GetComponent<TextMesh> ().text = "Play Music";
			pauseIcon.GetComponent<Renderer> ().enabled = false;
			playIcon.GetComponent<Renderer> ().enabled = true;
		}
		PlayerPrefs.SetString ("musicPaused", GlobalScript.musicPaused.ToString ());
	
	}
}
