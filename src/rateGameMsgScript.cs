/*
 * Hides or shows the rate message by toggling its own object.
 */
using UnityEngine;

public class rateGameMsgScript : MonoBehaviour {

	public void disableMessage(){
		gameObject.SetActive(false);
	}

	public void askToRate(){
		gameObject.SetActive(true);
	}
}
