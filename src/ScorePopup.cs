/*
 * Shows "+points" on its label, then Invoke hides it ShowTime seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorePopup : MonoBehaviour
{
	public Text Text;
	public float ShowTime = 1f;

	public void ShowScore(int points)
	{
		Text.text = string.Format("+{0}", points);
		Text.gameObject.SetActive(true);
		Invoke("Hide", ShowTime);
	}

	void Hide()
	{
		Text.gameObject.SetActive(false);
	}
}
