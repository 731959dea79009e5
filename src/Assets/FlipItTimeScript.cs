/*
 * Moves the object each frame toward a show position when the shared flip hand rotation is at or
 * below -60 and nothing is loading, and otherwise back toward a hide position.
 */
using UnityEngine;


public class FlipItTimeScript : MonoBehaviour
{

    private Vector3 flipItTimeHidePos;
    private Vector3 flipItTimeShowPos;

    // Use this for initialization
    void Start()
    {
        flipItTimeShowPos = new Vector3(0.25f, 1.3f, -0.6f);
        flipItTimeHidePos = new Vector3(0.7f, 1.15f, -0.6f);
    }

    // Update is called once per frame
    void Update()
    {
        if ((GlobalScript.flipHandRotZ <= -1f * 60f) && (GlobalScript.loading == false))
        {
            // The Lerp factor is scaled by frame time, so the object eases in, slowing as it nears
            // the target; showing moves six times faster than hiding.
            transform.position = Vector3.Lerp(transform.position, flipItTimeShowPos, 6f * 3f * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, flipItTimeHidePos, 3f * Time.deltaTime);
        }
    }
}
