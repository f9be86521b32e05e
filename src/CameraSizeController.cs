/*
 * Each frame, sets the main camera's orthographic size halfway between CameraSize and CameraSize
 * divided by the aspect ratio.
 */
using UnityEngine;

public class CameraSizeController : MonoBehaviour
{
	public float CameraSize = 9f;

	void Start()
	{
	}

	void Update()
	{
		// At aspect 0.5 and CameraSize 9 this is 18, so the final size is 9 + 9/2 = 13.5.
		float widthFittingSize = CameraSize / Camera.main.aspect;

		float sizeDifference = widthFittingSize - CameraSize;

		Camera.main.orthographicSize = CameraSize + sizeDifference / 2;
	}
}
