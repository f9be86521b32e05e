/*
 * Loads a scene either directly or through the "LoadingScreen" scene. For the second path, a
 * temporary object kept across loads runs a coroutine that waits one frame on the loading screen,
 * loads the target and then destroys itself.
 */
using System.Collections;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static void Load(string name, bool showLoadingScreen = true)
	{
		if (showLoadingScreen)
		{
			var obj = new GameObject("LevelManager");
			var levelManager = obj.AddComponent<LevelManager>();
			levelManager.StartCoroutine(levelManager.InnerLoad(name));
		}
		else
		{
			Application.LoadLevel(name);
		}
	}

	private IEnumerator InnerLoad(string name)
	{
		DontDestroyOnLoad(gameObject);
		Application.LoadLevel("LoadingScreen");
		yield return null;
		Application.LoadLevel(name);
		Destroy(gameObject);
	}
}
