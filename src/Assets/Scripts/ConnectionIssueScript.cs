/*
 * Plays a random failure sound on spawn, then runs a timed sequence: the object holds still for
 * two seconds, falls under physics for one more second, and is destroyed. connectionPhase tracks
 * the step, and startTime is reset at each transition so each wait is measured from the previous
 * step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class ConnectionIssueScript : MonoBehaviour {

	public float startTime;
	public int connectionPhase = 1;
	public Vector3 scoreconnectionPos;

	public Rigidbody connectionrb;

	private AudioClip fail1;
	private AudioClip fail2;
	private AudioClip fail3;
	private AudioClip fail4;
	private AudioClip fail5;
	private AudioClip fail6;

	private int soundNum;
	private int soundNumPrev;

	private int soundNum2;
	private int soundNumPrev2;

	private AudioSource audioSource;

	void Start () {
		startTime = Time.time;
		connectionrb = GetComponent<Rigidbody>();

		audioSource = GetComponent<AudioSource>();

		fail1 = (AudioClip) Resources.Load("Sounds/fail8");
		fail2 = (AudioClip) Resources.Load("Sounds/fail13");
		fail3 = (AudioClip) Resources.Load("Sounds/fail15");
		fail4 = (AudioClip) Resources.Load("Sounds/fail23");
		fail5 = (AudioClip) Resources.Load("Sounds/fail34");
		
		playfailSound();
	}

	void Update () {

		if(connectionPhase == 1){
			//drop the connection

			if(Time.time - startTime > 2){
				connectionPhase = 2;
				startTime = Time.time;
				// Turning off isKinematic hands the Rigidbody to physics, which is what makes the
				// object drop.
				connectionrb.isKinematic = false;
			}

		}

		if(connectionPhase == 2){
			if(Time.time - startTime > 1){
				connectionPhase = 0;
				Destroy(gameObject);
			}

		}

	}

	void playfailSound(){
        audioSource.enabled = true;
        // Integer Range excludes the upper bound, so this yields 1 to 5, one value per loaded
        // clip.
        soundNum2 = UnityEngine.Random.Range(1, 6);
        audioSource.clip = fail1;

        // Rerolls at most twice when the pick equals the previous one, so a repeat stays possible.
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
            audioSource.clip = fail1;
        }

        if (soundNum2 == 2)
        {
            audioSource.clip = fail2;
        }

        if (soundNum2 == 3)
        {
            audioSource.clip = fail3;
        }

        if (soundNum2 == 4)
        {
            audioSource.clip = fail4;
        }

        if (soundNum2 == 5)
        {
            audioSource.clip = fail5;
        }

        soundNumPrev2 = soundNum2;
        audioSource.Play();
    }



}
