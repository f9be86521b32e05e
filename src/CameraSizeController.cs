using UnityEngine;

public class CameraSizeController : MonoBehaviour
{
	public float CameraSize = 9f;

	void Start()
	{
	}

	void Update()
	{
		float targetaspect = CameraSize;

		float windowaspect = (CameraSize / Camera.main.aspect);

		float scaleheight = windowaspect - targetaspect;

		Camera.main.orthographicSize = targetaspect + scaleheight / 2;
		return;
	}
}
