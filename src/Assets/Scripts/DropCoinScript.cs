/*
 * Short-lived coin that plays one of five bank clips at its own position one second after it
 * starts, then destroys itself. Start loads the clips from Resources, and Update waits out the
 * second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using UnityEngine.Networking;

public class DropCoinScript : MonoBehaviour {

	public float startTime;

	private AudioClip bank1;
	private AudioClip bank2;
	private AudioClip bank3;
	private AudioClip bank4;
	private AudioClip bank5;
	private AudioClip bank6;

	private int soundNum;
	private int soundNum2;

	private int soundNumPrev2;
	
	private AudioSource audioSource;

	void Start () {
		startTime = Time.time;
		audioSource = GetComponent<AudioSource>();
		bank1 = (AudioClip) Resources.Load("Sounds/bank1");
		bank2 = (AudioClip) Resources.Load("Sounds/bank2");
		bank3 = (AudioClip) Resources.Load("Sounds/bank3");
		bank4 = (AudioClip) Resources.Load("Sounds/bank4");
		bank5 = (AudioClip) Resources.Load("Sounds/bank5");
	}

	void Update () {

		// The delay is measured from this object's own Start, not from any shared clock.
		if(Time.time - startTime > 1){
			playBankSound();
			Destroy(gameObject);
		}

	}

	void playBankSound(){
        audioSource.enabled = true;
        // Range(1, 6) gives 1 to 5, matching the five loaded clips, with up to two rerolls against
        // the previous pick.
        soundNum2 = UnityEngine.Random.Range(1, 6);
        audioSource.clip = bank1;

        if (soundNumPrev2 == soundNum2)
        {
            soundNum2 = UnityEngine.Random.Range(1, 6);
            if (soundNumPrev2 == soundNum2)
            {
                soundNum2 = UnityEngine.Random.Range(1, 6);
            }
        }


        if (soundNum2 == 1)
        {
            audioSource.clip = bank1;
        }

        if (soundNum2 == 2)
        {
            audioSource.clip = bank2;
        }

        if (soundNum2 == 3)
        {
            audioSource.clip = bank3;
        }

        if (soundNum2 == 4)
        {
            audioSource.clip = bank4;
        }

        if (soundNum2 == 5)
        {
            audioSource.clip = bank5;
        }

        soundNumPrev2 = soundNum2;
        // PlayClipAtPoint plays through a temporary source, so the sound keeps going after Update
        // destroys this object right after the call.
        AudioSource.PlayClipAtPoint(audioSource.clip, transform.position);
    }

}
