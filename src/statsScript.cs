using UnityEngine;
using UnityEngine.UI;

public class statsScript : MonoBehaviour {

	//the lifetime stats are written each time the stats screen opens
	void OnEnable () {
		GameObject.Find("Canvas/Stats/Texts").GetComponent<Text>().text =
			"Games Played :  "+mainScript.totalGamesPlayed+"\n"+
			"Average Score :  "+mainScript.averageScore+"\n"+
			"Best Score :  "+mainScript.bestScore+"\n"+
			"Total Throws :  "+mainScript.totalThrowsVal+"\n"+
			"Strikes :  "+mainScript.totalStrikesVal+"\n"+
			"Spares :  "+mainScript.totalSparesVal;
	}
}
