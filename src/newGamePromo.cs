using UnityEngine;

//the promo's content comes from the ad service, which opens it and sets promoActive
public class newGamePromo : MonoBehaviour {

	public static bool promoActive = false;

	public void onClickMoreGamesClose(){
		gameObject.SetActive(false);
		promoActive = false;
	}
}
