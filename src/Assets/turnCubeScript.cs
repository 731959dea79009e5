using UnityEngine;

public class turnCubeScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(1, 20) - 10, Random.Range(1, 20) - 10, Random.Range(1, 20) - 10));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
