/*
 * Wraps PlayerPrefs in properties. Each property reads or writes one stored key directly with no
 * caching, so values persist across runs and every get reads storage. Missing keys read as 0,
 * except IsSoundEnabled, which defaults to on.
 */
using UnityEngine;
using System;

public class GraviusData : MonoBehaviour
{
	#region Vars
	public bool IsSoundEnabled
	{
		get
		{
			// The bool is stored as an int: 0 reads as false and any non-zero value reads as true.
			return Convert.ToBoolean(PlayerPrefs.GetInt("IsSoundEnabled", 1));
		}
		set
		{
			PlayerPrefs.SetInt("IsSoundEnabled", Convert.ToInt32(value));
		}
	}

	public int Highscore
	{
		get
		{
			return PlayerPrefs.GetInt("Highscore", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Highscore", value);
		}
	}

	/// <summary>
	/// Shares the "Cash" key with code that edits PlayerPrefs directly, so those edits show up
	/// here.
	/// </summary>
	public int Cash
	{
		get
		{
			return PlayerPrefs.GetInt("Cash", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Cash", value);
		}
	}

	/// <summary>
	/// Kept apart from Cash: GameManager adds game earnings to both, but spending reduces only
	/// Cash.
	/// </summary>
	public int GlobalCash
	{
		get
		{
			return PlayerPrefs.GetInt("GlobalCash", 0);
		}
		set
		{
			PlayerPrefs.SetInt("GlobalCash", value);
		}
	}

	public int VisitedPlanets
	{
		get
		{
			return PlayerPrefs.GetInt("VisitedPlanets", 0);
		}
		set
		{
			PlayerPrefs.SetInt("VisitedPlanets", value);
		}
	}

	public int UnlockedArtefactsCount
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockedArtefactsCount", 0);
		}
		set
		{
			PlayerPrefs.SetInt("UnlockedArtefactsCount", value);
		}
	}

	public int UnlockedUpgrades
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockedUpgrades", 0);
		}
		set
		{
			PlayerPrefs.SetInt("UnlockedUpgrades", value);
		}
	}

	public int MaxedOutUpgrades
	{
		get
		{
			return PlayerPrefs.GetInt("MaxedOutUpgrades", 0);
		}
		set
		{
			PlayerPrefs.SetInt("MaxedOutUpgrades", value);
		}
	}
	#endregion
}
