/*
 * Opens whatever URL it is given through Application.OpenURL, and can serve as a UI event target.
 */
using UnityEngine;

public class HyperlinkController : MonoBehaviour {

	public void OpenWebsite(string url)
	{
		Application.OpenURL(url);
	}
}
