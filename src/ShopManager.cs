/*
 * Holds five upgrade tracks, each a list of entries indexed by level, and loads the current level
 * of each track from PlayerPrefs on Start. Read-only properties expose the current entry's value
 * and the next entry's value and cost, and they return -1 when the track is at its last entry.
 * Each Upgrade method checks its CanUpgrade rule, raises the level, and charges the new entry's
 * cost through GameManager. It then saves the level, updates the GraviusData counters and asks
 * SocialController to re-check achievements. ShopController reads these members to fill its panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

/// <summary>
/// One level of an upgrade track, with a float effect value and its purchase cost.
/// </summary>
[System.Serializable]
public class ShopEntryFloat
{
	public int Level;
	public float Value;
	public int Cost;
}

/// <summary>
/// Same as ShopEntryFloat but with an integer effect value, used by the engines track.
/// </summary>
[System.Serializable]
public class ShopEntryInt
{
	public int Level;
	public int Value;
	public int Cost;
}

public class ShopManager : MonoBehaviour
{
	public GameManager GameManager;
	public GraviusData GraviusData;
	public SocialController SocialController;

	public string EnergyTitle;
	public string EnergyDescription;
	public string EnergySummary;
	public string ArtefactRadarTitle;
	public string ArtefactRadarDescription;
	public string ArtefactRadarSummary;
	public string GravitationalEnginesTitle;
	public string GravitationalEnginesDescription;
	public string GravitationalEnginesSummary;
	public string GravitationalStabilizersTitle;
	public string GravitationalStabilizersDescription;
	public string GravitationalStabilizersSummary;
	public string CebulliumExtractorTitle;
	public string CebulliumExtractorDescription;
	public string CebulliumExtractorSummary;

	/// <summary>
	/// Each list index is a level: entry 0 is what level 0 uses, and the last index is the maximum
	/// level.
	/// </summary>
	public List<ShopEntryFloat> Energy;
	public List<ShopEntryFloat> ArtefactRadar;
	public List<ShopEntryInt> GravitationalEngines;
	public List<ShopEntryFloat> GravitationalStabilizers;
	public List<ShopEntryFloat> CebulliumExtractor;
	
	public float EnergyCurrentValue
	{
		// Requires the saved level to be a valid index into Energy.
		get { return Energy[EnergyLevel].Value; }
	}
	
	public float EnergyNextValue
	{
		get 
		{ 
			// With three entries, level 1 reads entry 2. At level 2 there is no entry 3, so this
			// returns -1, which ShopController hides.
			return EnergyLevel + 1 < Energy.Count ? Energy[EnergyLevel + 1].Value : -1;
		}
	}
	
	public int EnergyPrice
	{
		get 
		{ 
			// The price shown is the cost of the next entry, the same cost that CanUpgradeEnergy
			// checks and UpgradeEnergy charges.
			return EnergyLevel + 1 < Energy.Count ? Energy[EnergyLevel + 1].Cost : -1;
		}
	}
		
	public float ArtefactRadarCurrentValue
	{
		get { return ArtefactRadar[ArtefactRadarLevel].Value; }
	}
	
	public float ArtefactRadarNextValue
	{
		get 
		{ 
			return ArtefactRadarLevel + 1 < ArtefactRadar.Count ? ArtefactRadar[ArtefactRadarLevel + 1].Value : -1;
		}
	}
	
	public int ArtefactRadarPrice
	{
		get 
		{ 
			return ArtefactRadarLevel + 1 < ArtefactRadar.Count ? ArtefactRadar[ArtefactRadarLevel + 1].Cost : -1;
		}
	}
		
	public int GravitationalEnginesCurrentValue
	{
		get { return GravitationalEngines[GravitationalEnginesLevel].Value; }
	}
	
	public int GravitationalEnginesNextValue
	{
		get 
		{ 
			return GravitationalEnginesLevel + 1 < GravitationalEngines.Count ? GravitationalEngines[GravitationalEnginesLevel + 1].Value : -1;
		}
	}
	
	public int GravitationalEnginesPrice
	{
		get 
		{ 
			return GravitationalEnginesLevel + 1 < GravitationalEngines.Count ? GravitationalEngines[GravitationalEnginesLevel + 1].Cost : -1;
		}
	}	
		
	public float GravitationalStabilizersCurrentValue
	{
		get { return GravitationalStabilizers[GravitationalStabilizersLevel].Value; }
	}
	
	public float GravitationalStabilizersNextValue
	{
		get 
		{ 
			return GravitationalStabilizersLevel + 1 < GravitationalStabilizers.Count ? GravitationalStabilizers[GravitationalStabilizersLevel + 1].Value : -1;
		}
	}
	
	public int GravitationalStabilizersPrice
	{
		get 
		{ 
			return GravitationalStabilizersLevel + 1 < GravitationalStabilizers.Count ? GravitationalStabilizers[GravitationalStabilizersLevel + 1].Cost : -1;
		}
	}
		
	public float CebulliumExtractorCurrentValue
	{
		get { return CebulliumExtractor[CebulliumExtractorLevel].Value; }
	}
	
	public float CebulliumExtractorNextValue
	{
		get 
		{ 
			return CebulliumExtractorLevel + 1 < CebulliumExtractor.Count ? CebulliumExtractor[CebulliumExtractorLevel + 1].Value : -1;
		}
	}
	
	public int CebulliumExtractorPrice
	{
		get 
		{ 
			return CebulliumExtractorLevel + 1 < CebulliumExtractor.Count ? CebulliumExtractor[CebulliumExtractorLevel + 1].Cost : -1;
		}
	}

	private int _energyLevel;

	public int EnergyLevel
	{
		get { return _energyLevel; }
		set { _energyLevel = value; }
	}

	private int _artefactRadarLevel;

	public int ArtefactRadarLevel 
	{
		get { return _artefactRadarLevel;}
		set { _artefactRadarLevel = value;}
	}

	private int _gravitationalEnginesLevel;

	public int GravitationalEnginesLevel 
	{
		get { return _gravitationalEnginesLevel; }
		set { _gravitationalEnginesLevel = value;}
	}

	private int _gravitationalStabilizersLevel;

	public int GravitationalStabilizersLevel
	{
		get { return _gravitationalStabilizersLevel; }
		set { _gravitationalStabilizersLevel = value; }
	}

	private int _cebulliumExtractorLevel;

	public int CebulliumExtractorLevel
	{
		get { return _cebulliumExtractorLevel; }
		set { _cebulliumExtractorLevel = value;}
	}

	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new player starts every track at
		// entry 0.
		EnergyLevel = PlayerPrefs.GetInt("EnergyLevel");
		ArtefactRadarLevel = PlayerPrefs.GetInt("ArtefactRadarLevel");
		GravitationalEnginesLevel = PlayerPrefs.GetInt("GravitationalEnginesLevel");
		GravitationalStabilizersLevel = PlayerPrefs.GetInt("GravitationalStabilizersLevel");
		CebulliumExtractorLevel = PlayerPrefs.GetInt("CebulliumExtractorLevel");
	}

	// Update is called once per frame
	void Update()
	{	
	}

	public bool CanUpgradeEnergy()
	{
		var next = EnergyLevel + 1;
		// Needs both a next entry and enough cash for that entry's cost. For a list of 4 at level
		// 3, next is 4, so the check fails before any indexing.
		return next < Energy.Count && GameManager.Cash >= Energy[next].Cost;
	}
	
	public void UpgradeEnergy()
	{
		// Returns quietly when the check fails, so callers such as the shop button can call this
		// without checking first.
		if(!CanUpgradeEnergy())
		{
			return;
		}
		// The level is raised before paying, so Energy[EnergyLevel] is the entry just bought, the
		// one whose cost CanUpgradeEnergy compared against cash.
		EnergyLevel++;
		GameManager.PayForUpgrade(Energy[EnergyLevel].Cost);
		
		// Saved under the same key that Start reads, so the level survives a restart.
		PlayerPrefs.SetInt("EnergyLevel", EnergyLevel);
		// Counts every purchase across all tracks; SocialController bases the first-upgrade and
		// builder achievements on this count.
		GraviusData.UnlockedUpgrades++;
		// Reaching the last index counts the track as maxed out once, since it can no longer be
		// upgraded.
		if(EnergyLevel == Energy.Count - 1)
		{
			GraviusData.MaxedOutUpgrades++;
		}
		// Runs after the counters change, so achievement progress reflects this purchase.
		SocialController.CheckAndUnlockAchievements();
	}
	
	public bool CanUpgradeArtefactRadar()
	{
		var next = ArtefactRadarLevel + 1;
		return next < ArtefactRadar.Count && GameManager.Cash >= ArtefactRadar[next].Cost;
	}
	
	public void UpgradeArtefactRadar()
	{
		if (!CanUpgradeArtefactRadar())
		{
			return;
		}
		// Same order as UpgradeEnergy: raise the level, pay for the entry reached, save, count,
		// then check achievements.
		ArtefactRadarLevel++;
		GameManager.PayForUpgrade(ArtefactRadar[ArtefactRadarLevel].Cost);
		
		PlayerPrefs.SetInt("ArtefactRadarLevel", ArtefactRadarLevel);
		GraviusData.UnlockedUpgrades++;
		if(ArtefactRadarLevel == ArtefactRadar.Count - 1)
		{
			GraviusData.MaxedOutUpgrades++;
		}
		SocialController.CheckAndUnlockAchievements();
	}
	
	public bool CanUpgradeGravitationalEngines()
	{
		var next = GravitationalEnginesLevel + 1;
		// Same rule as CanUpgradeEnergy, applied to the integer-valued engines list.
		return next < GravitationalEngines.Count && GameManager.Cash >= GravitationalEngines[next].Cost;
	}
	
	public void UpgradeGravitationalEngines()
	{
		if (!CanUpgradeGravitationalEngines())
		{
			return;
		}
		GravitationalEnginesLevel++;
		GameManager.PayForUpgrade(GravitationalEngines[GravitationalEnginesLevel].Cost);
		
		PlayerPrefs.SetInt("GravitationalEnginesLevel", GravitationalEnginesLevel);
		GraviusData.UnlockedUpgrades++;
		if(GravitationalEnginesLevel == GravitationalEngines.Count - 1)
		{
			GraviusData.MaxedOutUpgrades++;
		}
		SocialController.CheckAndUnlockAchievements();
	}

	public bool CanUpgradeGravitationalStabilizers()
	{
		var next = GravitationalStabilizersLevel + 1;
		return next < GravitationalStabilizers.Count && GameManager.Cash >= GravitationalStabilizers[next].Cost;
	}
	
	public void UpgradeGravitationalStabilizers()
	{
		if(!CanUpgradeGravitationalStabilizers())
		{
			return;
		}
		GravitationalStabilizersLevel++;
		GameManager.PayForUpgrade(GravitationalStabilizers[GravitationalStabilizersLevel].Cost);
		
		PlayerPrefs.SetInt("GravitationalStabilizersLevel", GravitationalStabilizersLevel);
		GraviusData.UnlockedUpgrades++;
		if(GravitationalStabilizersLevel == GravitationalStabilizers.Count - 1)
		{
			GraviusData.MaxedOutUpgrades++;
		}
		SocialController.CheckAndUnlockAchievements();
	}
	
	public bool CanUpgradeCebulliumExtractor()
	{
		var next = CebulliumExtractorLevel + 1;
		return next < CebulliumExtractor.Count && GameManager.Cash >= CebulliumExtractor[next].Cost;
	}
	
	public void UpgradeCebulliumExtractor()
	{
		if(!CanUpgradeCebulliumExtractor())
		{
			return;
		}
		CebulliumExtractorLevel++;
		GameManager.PayForUpgrade(CebulliumExtractor[CebulliumExtractorLevel].Cost);
		
		PlayerPrefs.SetInt("CebulliumExtractorLevel", CebulliumExtractorLevel);
		GraviusData.UnlockedUpgrades++;
		if(CebulliumExtractorLevel == CebulliumExtractor.Count - 1)
		{
			GraviusData.MaxedOutUpgrades++;
		}
		SocialController.CheckAndUnlockAchievements();
	}
}
