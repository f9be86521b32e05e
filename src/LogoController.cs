using UnityEngine;

public class LogoController : MonoBehaviour
{
	private float _time;
	public float PlayTime = 1f;
	
	// Use this for initialization
	void Start ()
	{
		_time = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		_time += Time.deltaTime;
		// Once PlayTime has elapsed, it goes straight to Menu without the loading screen.
		if (_time >= PlayTime)
		{
			LevelManager.Load("Menu", false);
		}
	}
}
