/*
 * Reward coin animated by the coinPhase state machine, with startTime reset at each phase change.
 * It falls under physics for one second, then turns kinematic and lerps toward a scene-specific
 * point near the camera for 0.25 s. It then lerps toward the score coin position for another 0.25
 * s, plays a bank clip and destroys itself. Outside "getCoins" and "menu", the score text flashes
 * yellow during the final move. Animation and collision sounds run only in "cupwars", "getCoins"
 * and "menu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using UnityEngine.Networking;

public class FlipCoinScript : MonoBehaviour {

	public float startTime;
	public GameObject mainCamera;
	public GameObject scoreCoin;
	public GameObject scoreText;
	public Vector3 scoreCoinPos;
	public Vector3 mainCameraPos;
	/// <summary>
	/// 1 means falling, 2 moving toward the camera point, 3 moving toward the score position, and 0
	/// finished.
	/// </summary>
	public int coinPhase = 1;

	public Rigidbody coinrb;

	private AudioClip bounce1;
	private AudioClip bounce2;
	private AudioClip bounce3;
	private AudioClip bounce4;
	private AudioClip bounce5;
	private AudioClip bank1;
	private AudioClip bank2;
	private AudioClip bank3;
	private AudioClip bank4;
	private AudioClip bank5;
	private AudioClip bank6;

	private int soundNum;
	private int soundNumPrev;

	private int soundNum2;
	private int soundNumPrev2;

	private AudioSource audioSource;

	void Start () {
		startTime = Time.time;
		// Looked up by name; scoreText is touched only in scenes other than "getCoins" and "menu".
		mainCamera = GameObject.Find("Main Camera");
		scoreCoin = GameObject.Find("ScoreCoin");
		scoreText = GameObject.Find("ScoreText");

		if(SceneManager.GetActiveScene().name == "getCoins"){
			scoreCoinPos = new Vector3(2.3f, 3.1f, -5.3f);
			mainCameraPos = new Vector3(0.0f, 1.0f, -8.0f);

		}
		else if(SceneManager.GetActiveScene().name == "menu"){
			scoreCoinPos = new Vector3(2.75f, 4.2f, 0.0f);
			mainCameraPos = new Vector3(0.0f, 0.125f, -3.0f);

		}
		else{
			// Because Update acts only in three scenes, these defaults take effect in "cupwars".
			scoreCoinPos = new Vector3(0.45f, 1.55f, -0.025f);
			mainCameraPos = new Vector3(0.0f, 1.15f, -0.7f);

		}
		coinrb = GetComponent<Rigidbody>();

		audioSource = GetComponent<AudioSource>();

		bounce1 = (AudioClip) Resources.Load("Sounds/coin1");
		bounce2 = (AudioClip) Resources.Load("Sounds/coin2");
		bounce3 = (AudioClip) Resources.Load("Sounds/coin3");
		bounce4 = (AudioClip) Resources.Load("Sounds/coin4");
		bounce5 = (AudioClip) Resources.Load("Sounds/coin5");

		bank1 = (AudioClip) Resources.Load("Sounds/bank1");
		bank2 = (AudioClip) Resources.Load("Sounds/bank2");
		bank3 = (AudioClip) Resources.Load("Sounds/bank3");
		bank4 = (AudioClip) Resources.Load("Sounds/bank4");
		bank5 = (AudioClip) Resources.Load("Sounds/bank5");
	}

	void Update () {

		if(SceneManager.GetActiveScene().name == "cupwars" || SceneManager.GetActiveScene().name == "getCoins" || SceneManager.GetActiveScene().name == "menu"){
			if(coinPhase == 1){
				//drop the coin

				if(Time.time - startTime > 1){
					coinPhase = 2;
					startTime = Time.time;
					coinrb.isKinematic = true;
				}

			}

			if(coinPhase == 2){
				if(Time.time - startTime < 0.25f){
					//zoom into the camera
					transform.position = Vector3.Lerp(transform.position, mainCameraPos, 5 * Time.deltaTime);
				}
				else{
					if(SceneManager.GetActiveScene().name != "getCoins" && SceneManager.GetActiveScene().name != "menu"){
						scoreText.GetComponent<TextMesh>().color = Color.yellow;
					}
					coinPhase = 3;
					startTime = Time.time;
					// Each axis gets a random integer torque from 1 to 17, since the upper bound
					// is excluded.
					coinrb.AddTorque(new Vector3(Random.Range(1, 18), Random.Range(1, 18), Random.Range(1, 18)));
				}
			}

			if(coinPhase == 3){

				if(Time.time - startTime < 0.25f){
					
					transform.position = Vector3.Lerp(transform.position, scoreCoinPos, 5 * Time.deltaTime);
				}
				else{
					if(SceneManager.GetActiveScene().name != "getCoins" && SceneManager.GetActiveScene().name != "menu"){
						// Restores the score text colour that phase 2 set to yellow.
						scoreText.GetComponent<TextMesh>().color = Color.black;
					}
					// Phase 0 matches no branch, so nothing else runs before the destroy.
					coinPhase = 0;

					playBankSound();
					Destroy(gameObject);

				}
			}
		}

	}

	void playBankSound(){
        audioSource.enabled = true;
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
        // A temporary source lets the clip outlive this object, which is destroyed right after the
        // call returns.
        AudioSource.PlayClipAtPoint(audioSource.clip, transform.position);
    }

	void OnCollisionEnter(Collision other)
	{
        // Unlike the bank sound, soundNumPrev persists across this coin's collisions, so the
        // rerolls here can avoid back-to-back repeats.
        if (SceneManager.GetActiveScene().name == "cupwars" || SceneManager.GetActiveScene().name == "getCoins" || SceneManager.GetActiveScene().name == "menu"){
    	    audioSource.enabled = true;
            soundNum = UnityEngine.Random.Range(1, 6);
            audioSource.clip = bounce1;

            if (soundNumPrev == soundNum)
            {
                soundNum = UnityEngine.Random.Range(1, 6);
                if (soundNumPrev == soundNum)
                {
                    soundNum = UnityEngine.Random.Range(1, 6);
                }
            }


            if (soundNum == 1)
            {
                audioSource.clip = bounce1;
            }

            if (soundNum == 2)
            {
                audioSource.clip = bounce2;
            }

            if (soundNum == 3)
            {
                audioSource.clip = bounce3;
            }

            if (soundNum == 4)
            {
                audioSource.clip = bounce4;
            }

            if (soundNum == 5)
            {
                audioSource.clip = bounce5;
            }

            soundNumPrev = soundNum;
            // This plays on the coin's own AudioSource, so the clip is cut off if the coin is
            // destroyed while it plays.
            audioSource.Play();

        }
	}

}
