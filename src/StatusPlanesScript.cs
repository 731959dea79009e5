/*
 * Glides the status planes between two fixed poses picked by GlobalScript.statusPlanesSide: FlipIt
 * eases to one spot at yaw 0, and Wait eases to another at yaw 180.
 */
using UnityEngine;

public class StatusPlanesScript : MonoBehaviour
{
	private Vector3 swipeTooSmallWaitPos;

	private Vector3 swipeTooSmallFlipItPos;

	private void Start()
	{
		this.swipeTooSmallFlipItPos = new Vector3(-0.4f, 1.6f, 0.5f);
		this.swipeTooSmallWaitPos = new Vector3(-0.34f, 1.425f, 0f);
	}

	private void Update()
	{
		Vector3 eulerAngles = base.transform.eulerAngles;
		// Any other value leaves the planes where they are; Wait moves three times as fast.
		if (GlobalScript.statusPlanesSide == "FlipIt")
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.swipeTooSmallFlipItPos, 3f * Time.deltaTime);
			eulerAngles.y = Mathf.Lerp(eulerAngles.y, 0f, Time.deltaTime * 3f);
			base.transform.eulerAngles = eulerAngles;
		}
		if (GlobalScript.statusPlanesSide == "Wait")
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.swipeTooSmallWaitPos, 9f * Time.deltaTime);
			eulerAngles.y = Mathf.Lerp(eulerAngles.y, 180f, Time.deltaTime * 9f);
			base.transform.eulerAngles = eulerAngles;
		}
	}
}
