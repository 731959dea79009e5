using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatteryLockScript : MonoBehaviour
{

    private Rigidbody rb;
    public float startTime;



    // Use this for initialization
    void Start()
    {

        rb = GetComponent<Rigidbody>();
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (!rb.isKinematic && GlobalScript.batteryLocked == 1 && Time.time - startTime > 5)
        {
            if (rb.position.y < -5)
            {
                rb.isKinematic = true;
            }
        }
    }

    void OnMouseDown()
    {

        if (GlobalScript.unlocksEnabled)//if unlocks have been purchased, they may unlock
        {
            if (rb.isKinematic == true)
            {
                if (GlobalScript.flipCoins < 1280)//if the clicker doesnt have enough money
                {
                    GlobalScript.showInsuffFunds(); //message displays on screen
                }
                else //if the clicker has enough money
                {


                    rb.isKinematic = false;


                    Social.ReportProgress("ACHIEVEMENT_BATTERY_UNLOCK_ID", 100.0, (bool success) =>
                    {
                        unlockSuccess();


                    });





                }
            }
        }
    }

    void unlockSuccess()
    {
        GlobalScript.flipCoins -= 1280; //take away money to purchase this
        GlobalScript.batteryLocked = 1; //add it to the purchase variable for saving
        GlobalScript.givingCoins = true;
        GlobalScript.saveAllToCloud();
        StartCoroutine("dropCoin");
    }

    private IEnumerator dropCoin()
    {
        GlobalScript.givingCoins = true;
        for (int c = 1; c <= 50; c++)
        {
            yield return new WaitForSeconds(.05f);
            GlobalScript.DropCoin();
        }
        GlobalScript.givingCoins = false;
    }




}
