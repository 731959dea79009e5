using UnityEngine;
using UnityEngine.SceneManagement;

public class firstLoadingScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        int loadTo = 0;
        loadTo = PlayerPrefs.GetInt("whichScene", 0);
        PlayerPrefs.SetInt("whichScene", -1);
        if (loadTo <= 0)
        {
            loadTo = 1;
        }
        SceneManager.LoadSceneAsync(loadTo);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
