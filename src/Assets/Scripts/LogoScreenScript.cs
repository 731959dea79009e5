using UnityEngine;

public class LogoScreenScript : MonoBehaviour
{






    // Use this for initialization
    void Start()
    {

    }



}
