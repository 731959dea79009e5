using UnityEngine;

public class turnLetterScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody>().AddTorque(new Vector3(0, -10, 0));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
