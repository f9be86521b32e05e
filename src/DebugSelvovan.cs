using UnityEngine;

public class DebugSelvovan : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		int cash = PlayerPrefs.GetInt("Cash");
		// Adds cash every time this scene starts. Key C adds a smaller amount and Delete wipes all
		// prefs.
		cash += 100000000;
		PlayerPrefs.SetInt("Cash", cash);
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Delete))
		{
			PlayerPrefs.DeleteAll();
		}

		if (Input.GetKeyUp(KeyCode.C))
		{
			int cash = PlayerPrefs.GetInt("Cash");
			cash += 100000;
			PlayerPrefs.SetInt("Cash", cash);
		}
	}
}
