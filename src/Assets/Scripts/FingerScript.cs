/*
 * Declares an empty component; attaching it adds no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class FingerScript : MonoBehaviour {


}
