/*
 * Scales this object toward a small size while GlobalScript.cameraBlur is set, jittering it each
 * frame, and eases it back to a large size at its starting position when the flag clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class BlurScript: MonoBehaviour {

	Vector3 blurPos;
	Vector3 blurScale;
	Vector3 origPos;

	// Use this for initialization
	void Start () {
		blurScale = new Vector3(200, 200, 200);
		origPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalScript.cameraBlur){
			blurScale = new Vector3(30, 30, 30);
		}
		else{
			blurScale = new Vector3(200, 200, 200);
			transform.localPosition = origPos;
		}
		// A lerp factor of 15*deltaTime at 60 fps is 0.25, so a quarter of the remaining gap
		// closes each frame.
		transform.localScale = Vector3.Lerp(transform.localScale, blurScale, 15 * Time.deltaTime);

		if(GlobalScript.cameraBlur){
			StartCoroutine(blurShake());
		}

	}

	public IEnumerator blurShake(){


		    float dx = Random.Range(-1.0f, 1.0f) * 0.01f;
		    float dy = Random.Range(-1.0f, 1.0f) * 0.01f;

		    transform.localPosition = new Vector3(transform.localPosition.x + dx, transform.localPosition.y + dy, transform.localPosition.z);
		    yield return null;
	}



}
