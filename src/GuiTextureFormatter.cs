/*
 * Every frame, sets the scale to TextureWidth wide and TextureHeight times the main camera's
 * aspect ratio high, so the height follows the screen shape.
 */
using UnityEngine;

public class GuiTextureFormatter : MonoBehaviour 
{
	public float TextureWidth = 1f;
	public float TextureHeight = 1f;

	// Use this for initialization
	void Start () 
	{
		transform.localScale = new Vector3(TextureWidth, TextureHeight * Camera.main.aspect, 1);
	}

	void Update()
	{
		transform.localScale = new Vector3(TextureWidth, TextureHeight * Camera.main.aspect, 1);
	}
}
