/*
 * Each time the object is enabled, this clears its GUIText and types message into it one character
 * at a time after a ">" prefix, with an underscore cursor at the end. It can play sound for each
 * character, then deactivates the object after DestroyAfter seconds.
 */
using System.Collections;
using UnityEngine;

public class AutoType : MonoBehaviour 
{
	public AudioClip sound;
	private string tempMessage;

	public string message;
	public float TypingSpeed = 0.2f;
	public float DestroyAfter = 1f;

	char promptChar = '_';

	void OnEnable() 
	{
		GetComponent<GUIText>().text = string.Empty;
		StartCoroutine(TypeText());
	}

	void Start () {
	}

	IEnumerator TypeText()
	{
		// change text message
		tempMessage = ">";
		
		// type out message
		foreach(char letter in message.ToCharArray())
		{
			tempMessage += letter;
			GetComponent<GUIText>().text = tempMessage + promptChar;
			if(sound)
			{
				GetComponent<AudioSource>().PlayOneShot(sound);
			}
			yield return 0;
			yield return new WaitForSeconds (TypingSpeed);
		}
		
		// deactivate the game object
		yield return new WaitForSeconds (DestroyAfter);
		gameObject.SetActive(false);
	}
}
