using UnityEngine;

public class RemoveAdsScript : MonoBehaviour {
	
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if(GlobalScript.noAds == 0){
			IAPPurchases.BuyNoAds();
		}

	}
}
