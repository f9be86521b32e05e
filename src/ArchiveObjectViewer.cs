/*
 * Fills a title, description and image UI, either from separate values or from an Artefact's
 * fields. Nothing changes until one of the ShowArtefact overloads is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchiveObjectViewer : MonoBehaviour
{
	public Text Title;
	public Text Description;
	public Image Image;

	void Start()
	{
	}

	void Update()
	{
	}

	public void ShowArtefact(string title, string description, Sprite image)
	{
		this.Title.text = title;
		this.Description.text = description;
		this.Image.sprite = image;
	}

	public void ShowArtefact(Artefact artefact)
	{
		this.Title.text = artefact.Title;
		this.Description.text = artefact.Description;
		this.Image.sprite = artefact.Image;
	}
}
