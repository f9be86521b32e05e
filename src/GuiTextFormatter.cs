using UnityEngine;

public class GuiTextFormatter : MonoBehaviour 
{
	public float TextSize = 0.15f;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Dividing x by the aspect keeps glyph proportions on any screen width. Running every
		// frame follows resizes.
		transform.localScale = new Vector3(TextSize / Camera.main.aspect, TextSize, 1);
	}
}
