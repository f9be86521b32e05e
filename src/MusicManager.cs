using UnityEngine;

public class MusicManager : MonoBehaviour
{
	void Awake()
	{
		// One music object plays across the menu scenes; a scene's own copy gives way to it.
		if (FindObjectsOfType<MusicManager>().Length > 1)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}
}
