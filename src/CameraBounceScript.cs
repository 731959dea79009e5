/*
 * Shakes the main camera sideways once while a shared flag is set, then clears the flag and
 * destroys its own object.
 */
using UnityEngine;

public class CameraBounceScript : MonoBehaviour {

	private GameObject mainCamera;
	private float bounceTime;
	private Vector3 origCameraPos;
	private Vector3 newCameraPos1;
	private Vector3 newCameraPos2;

	void Start () {
		mainCamera = GameObject.Find("Main Camera");
		origCameraPos = mainCamera.transform.position;
		// The two shake targets sit 0.025 units right and left of the start position, on x only.
		float cameraX = origCameraPos.x + 0.025f;
		newCameraPos1 = new Vector3(cameraX, origCameraPos.y, origCameraPos.z);
		cameraX = origCameraPos.x - 0.025f;
		newCameraPos2 = new Vector3(cameraX, origCameraPos.y, origCameraPos.z);
	}
	
	void Update () {

		if(GlobalScript.cameraBoucing == true){
			// Elapsed seconds since the shared start: under 0.1 moves right, 0.1 to 0.2 moves
			// left, over 0.2 returns.
			bounceTime = Time.time - GlobalScript.bounceStart;
			if(bounceTime < .1f){
				// A factor of deltaTime moves only a small fraction of the remaining distance each
				// frame, so a target may not be reached.
				mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, newCameraPos1, 1 * Time.deltaTime);
			}
			if((bounceTime > .1f) && (bounceTime < .2f)){
				mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, newCameraPos2, 1 * Time.deltaTime);
			}
			if(bounceTime > .2f){
				mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, origCameraPos, 1 * Time.deltaTime);
			}
			if(bounceTime > .3f){
				GlobalScript.cameraBoucing = false;
				Destroy(gameObject);
			}

		}

	}

}
