/*
 * At Start, labels one archive slot with its artefact id and enables its button if that id is
 * unlocked; otherwise it shows "?" and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchiveObject : MonoBehaviour
{
	public Artefact Artefact;
	public ArchiveManager ArchiveManager;
	public Button Button;
	public Text Label;

	private bool _isUnlocked;

	void Start()
	{
		_isUnlocked = ArchiveManager.UnlockedArtefacts.Contains(Artefact.Id);
		Label.text = _isUnlocked ? Artefact.Id.ToString() : "?";
		Button.interactable = _isUnlocked;
	}
}
