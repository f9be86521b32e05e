/*
 * On first launch, stores a new random GUID as the player id that HSController sends, and sets
 * HasPaid to 1. Keys that already exist are left unchanged.
 */
using UnityEngine;
using System;

public class InitializeGamePrefs : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (!PlayerPrefs.HasKey("PlayerId"))
		{
			string playerId = Guid.NewGuid().ToString();
			PlayerPrefs.SetString("PlayerId", playerId);
		}

		if (!PlayerPrefs.HasKey("HasPaid"))
		{
			PlayerPrefs.SetInt("HasPaid", 1);
		}
	}
}
