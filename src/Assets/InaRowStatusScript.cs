using UnityEngine;

public class InaRowStatusScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalScript.prevFlipped)
        {
            transform.position = Vector3.Lerp(transform.position, GlobalScript.inarowStatusStartPos, 4f * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(-2f, 1.625f, 0), 4f * Time.deltaTime);
        }
    }
}
