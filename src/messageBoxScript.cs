/*
 * Fills the message box from static fields each time it is enabled, so callers set them before
 * showing it: messageType picks the OK button alone or the cancel and yes pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class messageBoxScript : MonoBehaviour {

	public static string msgText = "";
	public static string msgConfirmCallback1 = "";	//called on cancel
	public static string msgConfirmCallback2 = "";	//called on yes
	/// <summary>
	/// Index 0 labels the cancel button and index 1 the yes button; both start null.
	/// </summary>
	public static string[] msgBtnsText = new string[2];
	public static MESSAGE_TYPE messageType = MESSAGE_TYPE.OK;

	private Text msgTextComponent, cancelBtnText, yesBtnText;
	private GameObject okBtnObj, cancelBtnObj, yesBtnObj;

	/// <summary>
	/// The buttons are looked up once here, because Find skips inactive objects and OnEnable hides
	/// some of them.
	/// </summary>
	void Awake () {
		msgTextComponent = GameObject.Find("Canvas/MessageBox/Text").GetComponent<Text>();
		okBtnObj = GameObject.Find("Canvas/MessageBox/OkBtn");
		cancelBtnObj = GameObject.Find("Canvas/MessageBox/CancelBtn");
		yesBtnObj = GameObject.Find("Canvas/MessageBox/YesBtn");
		cancelBtnText = GameObject.Find("Canvas/MessageBox/CancelBtn/Text").GetComponent<Text>();
		yesBtnText = GameObject.Find("Canvas/MessageBox/YesBtn/Text").GetComponent<Text>();
	}

	//the message box screen shows the message set last, with its ok button or its two buttons
	void OnEnable () {
		msgTextComponent.text = msgText;
		okBtnObj.SetActive(messageType == MESSAGE_TYPE.OK);
		cancelBtnObj.SetActive(messageType == MESSAGE_TYPE.CANCEL_YES);
		yesBtnObj.SetActive(messageType == MESSAGE_TYPE.CANCEL_YES);
		cancelBtnText.text = msgBtnsText[0];
		yesBtnText.text = msgBtnsText[1];
	}
}
