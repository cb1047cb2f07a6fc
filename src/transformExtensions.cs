/*
 * Setters that change a single axis of a position, anchored position, size or Euler angle: each
 * reads the whole vector, replaces one part and assigns the vector back, since these properties
 * hand back struct copies and assigning to a part of one directly does not compile.
 */
using UnityEngine;

//each of these sets one part of a position, size or angle and keeps the rest
public static class transformExtensions {

	public static void SetAnchoredPositionX(this RectTransform rectTransform, float x){
		rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y);
	}

	public static void SetAnchoredPositionY(this RectTransform rectTransform, float y){
		rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
	}

	public static void SetSizeDeltaX(this RectTransform rectTransform, float x){
		rectTransform.sizeDelta = new Vector2(x, rectTransform.sizeDelta.y);
	}

	/// <summary>
	/// Works on world angles, while SetLocalEulerAnglesY works on angles relative to the parent.
	/// </summary>
	public static void SetEulerAnglesZ(this Transform transform, float z){
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, z);
	}

	public static void SetLocalEulerAnglesY(this Transform transform, float y){
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, y, transform.localEulerAngles.z);
	}

	public static void SetPositionX(this Transform transform, float x){
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	public static void SetPositionY(this Transform transform, float y){
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}

	public static void SetPositionZ(this Transform transform, float z){
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}

	/// <summary>
	/// Adds a world-space offset: (1, 2, 3) moved by (0, 0, 5) gives (1, 2, 8).
	/// </summary>
	public static void AddPosition(this Transform transform, float x, float y, float z){
		transform.position = transform.position + new Vector3(x, y, z);
	}
}
