/*
 * Shows one unlocked artefact at a time by instantiating a copy of its archive object, and lets
 * the arrow keys step through ArchiveManager's unlocked ids, clamped at both ends. It starts on
 * the first unlocked id. If the list was null at Start, Update waits for ids to appear and then
 * shows the first one.
 */
using System.Linq;
using UnityEngine;

public class ArtefactViewer : MonoBehaviour
{
	public ArchiveManager ArchiveManager;
	public ArchiveObject[] Artefacts;

	/// <summary>
	/// This is an index into UnlockedArtefacts, not an artefact id. It is set to -1 only when the
	/// list was null at Start; an empty list leaves it at 0.
	/// </summary>
	private int VisibleArtefactIdIndex;
	private GameObject VisibleArtefact;

	void Start()
	{
		if (this.ArchiveManager.UnlockedArtefacts == null)
		{
			VisibleArtefactIdIndex = -1;
			return;
		}

		if (ArchiveManager.UnlockedArtefacts.Count > 0)
		{
			VisibleArtefactIdIndex = 0;
			ShowArtefact(this.ArchiveManager.UnlockedArtefacts[VisibleArtefactIdIndex]);
		}
	}

	void Update()
	{
		if (VisibleArtefact == null && VisibleArtefactIdIndex == -1 && ArchiveManager.UnlockedArtefacts.Count > 0)
		{
			VisibleArtefactIdIndex = 0;
			ShowArtefact(this.ArchiveManager.UnlockedArtefacts[VisibleArtefactIdIndex]);
		}

		if (Input.GetKeyUp(KeyCode.LeftArrow) && ArchiveManager.UnlockedArtefacts.Count > 0)
		{
			// Clamped at 0, so pressing left on the first item shows it again instead of wrapping.
			VisibleArtefactIdIndex = Mathf.Max(0, VisibleArtefactIdIndex - 1);
			ShowArtefact(this.ArchiveManager.UnlockedArtefacts[VisibleArtefactIdIndex]);
		}

		if (Input.GetKeyUp(KeyCode.RightArrow) && ArchiveManager.UnlockedArtefacts.Count > 0)
		{
			// Clamped at the last index, so pressing right on the last item shows it again.
			VisibleArtefactIdIndex = Mathf.Min(this.ArchiveManager.UnlockedArtefacts.Count - 1, VisibleArtefactIdIndex + 1);
			ShowArtefact(this.ArchiveManager.UnlockedArtefacts[VisibleArtefactIdIndex]);
		}
	}

	private void ShowArtefact(int id)
	{
		// Removes the previous copy before spawning the next one, so only one copy is on screen.
		Destroy(VisibleArtefact);
		// First throws if no archive object in Artefacts has this id.
		ArchiveObject archiveObject = Artefacts.Where(x => x.Artefact.Id == id).First();
		VisibleArtefact = Instantiate(archiveObject).gameObject;
		VisibleArtefact.transform.position = new Vector3(-5f, 0, 0);
	}
}
