/*
 * Registers this Button as GlobalScript.IAPError and hides it at Start; closeIAPError hides it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPErrorButtonScript : MonoBehaviour
{

    void Start()
    {
        GlobalScript.IAPError = GetComponent<Button>();
        GlobalScript.IAPError.gameObject.SetActive(false);
    }

    public void closeIAPError()
    {
        GlobalScript.IAPError.gameObject.SetActive(false);
    }
}
