using UnityEngine;

//on each pin's fall trigger: the pin counts as fallen when it leaves the trigger
public class fallTriggerScript : MonoBehaviour {

	public int pinNumber;
	private mainScript mainScriptComp;

	void Start () {
		mainScriptComp = GameObject.Find("ball").GetComponent<mainScript>();
	}

	void OnTriggerExit(Collider other){
		if(other.name == "pin"+pinNumber){
			mainScriptComp.fallTriggerOnExit(pinNumber);
		}
	}
}
