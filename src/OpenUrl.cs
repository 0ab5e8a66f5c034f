/*
 * On click opens the Android link; at start the object hides itself when the android flag is off.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
	public string andoidURL;
	public string iosURL;
	public string wp8URL;
	public bool android = true;
	public bool IOS = true;
	public bool WP8 = true;

	void Start()
	{
		if (!android)
		{
			gameObject.SetActive(false);
		}
	}

	void OnClick()
	{
		Application.OpenURL(andoidURL);
	}
}
