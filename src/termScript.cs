using UnityEngine;
using UnityEngine.UI;

public class termScript : MonoBehaviour {

	public static int termToShow = 0;	//0 strike, 1 spare, 2 double, 3 turkey, 4 gutterball
	private string[] termsArray = new string[] {"STRIKE!", "SPARE!", "DOUBLE!", "TURKEY!", "GUTTERBALL!"};

	//mainScript activates TermDisplay to show a term
	void OnEnable () {
		GetComponent<Text>().text = termsArray[termToShow];
		// Cancelling first makes a term shown again stay its full 1.5 s.
		CancelInvoke("hideTerm");
		Invoke("hideTerm",1.5f);
	}

	void hideTerm(){
		gameObject.SetActive(false);
	}
}
