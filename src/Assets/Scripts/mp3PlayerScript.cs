/*
 * Plays a playlist of eight bundled songs: the track number lives in GlobalScript.mp3PlayerTrackNo
 * and is saved to PlayerPrefs, tapping the player advances it and wraps from 8 back to 1, and
 * setTrackNo shows the title, loads the clip from Resources and plays it. Update advances the same
 * way once a song has stopped, music is not paused and a minute has passed since the last start.
 */
using UnityEngine;

public class mp3PlayerScript : MonoBehaviour {

	private GameObject songtitle;
	private AudioClip trackPlaying;
	private AudioSource mp3Source;
	/// <summary>
	/// Time of the last setTrackNo call, used by Update to wait 60 seconds before moving on from a
	/// stopped song.
	/// </summary>
	private float musicStarted = 0.0f;

	// Use this for initialization
	void Start () {
		songtitle = GameObject.Find("SongTitle");
		mp3Source = GetComponent<AudioSource>();

		mp3Source.volume = 0.5f;                   //songs come out as 50% volume



		// Zero means no track was chosen, so playback starts at track 1.
		if (GlobalScript.mp3PlayerTrackNo == 0) {
			GlobalScript.mp3PlayerTrackNo =  1;
		}
		setTrackNo ();

		if (mp3Source.isPlaying && GlobalScript.musicPaused == 0) {
			musicStarted = Time.time;
		}


	}
	
	// Update is called once per frame
	void Update () {

		//re-start the music if it is to be playing but has stopped playing
		if( (!mp3Source.isPlaying) && (GlobalScript.musicPaused == 0)  && ((Time.time-musicStarted) > 60.0f)){
		
			// Advances to the next track and also starts a shake, as a tap does.
			OnMouseDown();
		}
	}

	void OnMouseDown(){
		StartCoroutine (GlobalScript.Shake(GlobalScript.shakeTimeMp3, GlobalScript.shakeMagMp3));
		// While paused the track stays put; the tap only shakes and clears showSwipeTooSmall.
		if (GlobalScript.musicPaused == 0) {
			GlobalScript.mp3PlayerTrackNo++;
			if (GlobalScript.mp3PlayerTrackNo > 8) {
				GlobalScript.mp3PlayerTrackNo = 1;
			}
			setTrackNo ();
		}
		GlobalScript.showSwipeTooSmall = false;
	}

	public void setTrackNo(){
		musicStarted = Time.time;
		PlayerPrefs.SetString ("mp3PlayerTrackNo", GlobalScript.mp3PlayerTrackNo.ToString ());

		// A number outside 1 to 8 matches no case and replays whatever clip trackPlaying already
		// holds.
		switch(GlobalScript.mp3PlayerTrackNo){

		case 1:
			songtitle.GetComponent<TextMesh> ().text = "Enemy";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under - Enemy - mid60 for app");
			break;
		case 2:
			songtitle.GetComponent<TextMesh> ().text = "No Worse For The Wear";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under - No Worse for the Wear - mid60 for app");
			break;
		case 3:
			songtitle.GetComponent<TextMesh> ().text = "Living Under";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -  Living Under - mid60 for app");
			break;
		case 4:
			songtitle.GetComponent<TextMesh> ().text = "Whiskey n' Chicken";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -   Whiskey n' Chicken - mid60 for app");
			break;
		case 5:
			songtitle.GetComponent<TextMesh> ().text = "The Usual";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -  The Usual - mid60 for app");
			break;
		case 6:
			songtitle.GetComponent<TextMesh> ().text = "Puddin Pie";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -  Puddin Pie - mid60 for app");
			break;
		case 7:
			songtitle.GetComponent<TextMesh> ().text = "One Man's Tragedy";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -  One Man's Tragedy - mid60 for app");
			break;
		case 8:
			songtitle.GetComponent<TextMesh> ().text = "The Dusk";
			trackPlaying = (AudioClip)Resources.Load("Sounds/Living Under -  The Dusk - mid60 for app");
			break;
		}

		mp3Source.clip = trackPlaying;
		mp3Source.Play();
	}
}
