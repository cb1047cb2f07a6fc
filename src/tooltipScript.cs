/*
 * Hides the bubble of the settings tooltip whose name matches this object.
 */
using UnityEngine;

public class tooltipScript : MonoBehaviour {

	private GameObject bubbleObj;

	void Awake () {
		bubbleObj = GameObject.Find("Canvas/Settings/"+gameObject.name+"/Bubble");
	}

	public void hideTooltip(){
		bubbleObj.SetActive(false);
	}
}
