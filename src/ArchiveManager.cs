/*
 * Loads the unlocked artefact ids from saved game data, keeps them sorted and saved as new ones
 * are unlocked, and switches between an artefact list panel and a single-artefact viewer.
 * ArchiveObject and ArtefactViewer read UnlockedArtefacts, which stays null until this Start
 * assigns it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ArchiveManager : MonoBehaviour
{
	public ArchiveObjectViewer Viewer;
	public GameObject ArtefactListPanel;
	public List<ArchiveObject> ArtefactList;
	public IList<int> UnlockedArtefacts;

	void Start()
	{
		// The second argument is the fallback for a missing key. The null check below still covers
		// a null result.
		UnlockedArtefacts = GameDataSerializer.LoadData<IList<int>>("UnlockedArtefacts", new List<int>());
		if (UnlockedArtefacts == null)
		{
			UnlockedArtefacts = new List<int>();
		}
		ShowArtefactList();
	}

	public void ShowArtefact(int id)
	{
		// Takes the first list entry whose artefact has this id. With no match, FirstOrDefault
		// yields null and reading .Artefact throws.
		Artefact artefact = this.ArtefactList.Where(x => x.Artefact.Id == id).FirstOrDefault().Artefact;
		this.Viewer.ShowArtefact(artefact);
		if (this.Viewer != null)
		{
			this.Viewer.gameObject.SetActive(true);
		}
		if (this.ArtefactListPanel != null)
		{
			this.ArtefactListPanel.SetActive(false);
		}
	}

	public void ShowArtefactList()
	{
		if (this.Viewer != null)
		{
			this.Viewer.gameObject.SetActive(false);
		}
		if (this.ArtefactListPanel != null)
		{
			this.ArtefactListPanel.SetActive(true);
		}
	}

	public void UnlockArtefact(int id)
	{
		if (!UnlockedArtefacts.Contains(id))
		{
			UnlockedArtefacts.Add(id);
			// Re-sorting keeps the ids ascending, so ArtefactViewer's arrow keys step through them
			// in id order. For example, unlocking 7 into [3, 9] gives [3, 7, 9].
			UnlockedArtefacts = UnlockedArtefacts.OrderBy(x => x).ToList();

			// Saves only when the id is new, so unlocking a known id writes nothing.
			GameDataSerializer.SaveData<IList<int>>("UnlockedArtefacts", UnlockedArtefacts);
		}
	}
}
