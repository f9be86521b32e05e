/*
 * Picks a random artefact id by shuffling the artefact list in place and returning the id that
 * ends up first, so the list order changes with each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArtefactGenerator : MonoBehaviour
{
	public List<ArchiveObject> ArtefactsList;

	private System.Random _rand = new System.Random();

	void Start()
	{
	}

	void Update()
	{
	}

	public int GenerateArtefact()
	{
		// Fisher-Yates shuffle algorithm
		for (int i = ArtefactsList.Count - 1; i >= 0; i--)
		{
			// j lies in 0..i inclusive, so an element may also stay where it is.
			int j = _rand.Next(i + 1);

			ArchiveObject value = ArtefactsList[i];
			ArtefactsList[i] = ArtefactsList[j];
			ArtefactsList[j] = value;
		}

		return ArtefactsList[0].Artefact.Id;
	}
}
