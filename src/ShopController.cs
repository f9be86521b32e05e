/*
 * Drives the shop's detail panel for the five upgrades kept by ShopManager. A Select method
 * gathers one upgrade's title, texts, current and next values, level, price and affordability, and
 * passes them to SetDetails, which fills the texts, the level bar and the buy button. Clicking the
 * button runs that upgrade's purchase and then re-runs the same Select method, so the panel shows
 * the new level. The credits line is set on Start and kept current through the static
 * GameManager.OnCashChanged event while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
	public ShopManager Shop;
	public Text CurrentCredits;
	// -- DETAILSVIEW 
	public Text UpgradeTitle;
	public Text UpgradePrice;
	public Text UpgradeDescription;
	public Text UpgradeSummary;
	public Text UpgradeCurrentValue;
	public Text UpgradeNextValue;
	public LevelBarController LevelBar;
	public Button BuyButton;

	void Start()
	{
		CurrentCredits.text = string.Format("CURRENT CREDITS: {0} CR", Shop.GameManager.Cash);
		// Energy is the upgrade shown when the shop first opens.
		SelectEnergyUpgrade();
	}

	void OnEnable()
	{
		GameManager.OnCashChanged += CashChanged;
	}

	void OnDisable()
	{
		// The handler is added in OnEnable and removed here. The event is static, so without this
		// step it would keep calling this component after it is disabled or destroyed.
		GameManager.OnCashChanged -= CashChanged;
	}

	/// <summary>
	/// Receives the new cash total from GameManager.
	/// </summary>
	public void CashChanged(int cash)
	{
		CurrentCredits.text = string.Format("CURRENT CREDITS: {0} CR", cash);
	}

	public void SelectEnergyUpgrade()
	{
		// The buy action and a refresh that re-selects this same upgrade are built first, and
		// SetDetails attaches them in that order.
		var buyMethod = new UnityEngine.Events.UnityAction(() => { Shop.UpgradeEnergy(); });
		var refreshScreen = new UnityEngine.Events.UnityAction(() => { SelectEnergyUpgrade(); });
		
		var title = Shop.EnergyTitle;
		var description = Shop.EnergyDescription;
		var summary = Shop.EnergySummary;
		var currentValue = Shop.EnergyCurrentValue.ToString();
		// At max level NextValue returns -1, which ToString turns into "-1", the exact text
		// SetDetails hides.
		var nextValue = Shop.EnergyNextValue.ToString();
		var level = Shop.EnergyLevel;
		// The highest level is the last list index, because level 0 reads entry 0.
		var maxlevel = Shop.Energy.Count - 1;
		var price = Shop.EnergyPrice;
		var canUpgrade = Shop.CanUpgradeEnergy();		
		SetDetails(title, description, summary, currentValue, nextValue, level, maxlevel, price, canUpgrade, buyMethod, refreshScreen);
	}

	public void SelectArtefactRadarUpgrade()
	{
		var buyMethod = new UnityEngine.Events.UnityAction(() => { Shop.UpgradeArtefactRadar(); });
		var refreshScreen = new UnityEngine.Events.UnityAction(() => { SelectArtefactRadarUpgrade(); });
		
		var title = Shop.ArtefactRadarTitle;
		var description = Shop.ArtefactRadarDescription;
		var summary = Shop.ArtefactRadarSummary;
		// Radar values are multiplied by 100000 for display, so 0.25 becomes 25000.
		var currentValue = (Shop.ArtefactRadarCurrentValue * 100000).ToString();
		// The -1 at max level is checked before scaling, because -1 * 100000 would no longer match
		// the "-1" that SetDetails hides.
		var nextValue = Shop.ArtefactRadarNextValue == -1 ? "-1" : (Shop.ArtefactRadarNextValue * 100000).ToString();
		var level = Shop.ArtefactRadarLevel;
		var maxlevel = Shop.ArtefactRadar.Count - 1;
		var price = Shop.ArtefactRadarPrice;
		var canUpgrade = Shop.CanUpgradeArtefactRadar();		
		SetDetails(title, description, summary, currentValue, nextValue, level, maxlevel, price, canUpgrade, buyMethod, refreshScreen);
	}

	public void SelectGravitationalEnginesUpgrade()
	{
		var buyMethod = new UnityEngine.Events.UnityAction(() => { Shop.UpgradeGravitationalEngines(); });
		var refreshScreen = new UnityEngine.Events.UnityAction(() => { SelectGravitationalEnginesUpgrade(); });
		
		var title = Shop.GravitationalEnginesTitle;
		var description = Shop.GravitationalEnginesDescription;
		var summary = Shop.GravitationalEnginesSummary;
		var currentValue = Shop.GravitationalEnginesCurrentValue.ToString();
		var nextValue = Shop.GravitationalEnginesNextValue.ToString();
		var level = Shop.GravitationalEnginesLevel;
		var maxlevel = Shop.GravitationalEngines.Count - 1;
		var price = Shop.GravitationalEnginesPrice;
		var canUpgrade = Shop.CanUpgradeGravitationalEngines();		
		SetDetails(title, description, summary, currentValue, nextValue, level, maxlevel, price, canUpgrade, buyMethod, refreshScreen);
	}

	public void SelectGravitationalStabilizersUpgrade()
	{
		var buyMethod = new UnityEngine.Events.UnityAction(() => { Shop.UpgradeGravitationalStabilizers(); });
		var refreshScreen = new UnityEngine.Events.UnityAction(() => { SelectGravitationalStabilizersUpgrade(); });
		
		var title = Shop.GravitationalStabilizersTitle;
		var description = Shop.GravitationalStabilizersDescription;
		var summary = Shop.GravitationalStabilizersSummary;
		var currentValue = Shop.GravitationalStabilizersCurrentValue.ToString();
		var nextValue = Shop.GravitationalStabilizersNextValue.ToString();
		var level = Shop.GravitationalStabilizersLevel;
		var maxlevel = Shop.GravitationalStabilizers.Count - 1;
		var price = Shop.GravitationalStabilizersPrice;
		var canUpgrade = Shop.CanUpgradeGravitationalStabilizers();		
		SetDetails(title, description, summary, currentValue, nextValue, level, maxlevel, price, canUpgrade, buyMethod, refreshScreen);
	}

	public void SelectCebulliumExtractorUpgrade()
	{
		var buyMethod = new UnityEngine.Events.UnityAction(() => { Shop.UpgradeCebulliumExtractor(); });
		var refreshScreen = new UnityEngine.Events.UnityAction(() => { SelectCebulliumExtractorUpgrade(); });
		
		var title = Shop.CebulliumExtractorTitle;
		var description = Shop.CebulliumExtractorDescription;
		var summary = Shop.CebulliumExtractorSummary;
		var currentValue = Shop.CebulliumExtractorCurrentValue.ToString();
		var nextValue = Shop.CebulliumExtractorNextValue.ToString();
		var level = Shop.CebulliumExtractorLevel;
		var maxlevel = Shop.CebulliumExtractor.Count - 1;
		var price = Shop.CebulliumExtractorPrice;
		var canUpgrade = Shop.CanUpgradeCebulliumExtractor();		
		SetDetails(title, description, summary, currentValue, nextValue, level, maxlevel, price, canUpgrade, buyMethod, refreshScreen);
	}

	private void SetDetails(string title, 
		                    string description, 
		                    string summary, 
		                    string currentValue, 
		                    string nextValue, 
		                    int level, 
		                    int maxLevel, 
		                    int price, 
		                    bool canUpgrade, 
		                    UnityEngine.Events.UnityAction onClick, 
		                    UnityEngine.Events.UnityAction refresh)
	{
		UpgradeTitle.text = title;
		UpgradeDescription.text = description;
		// A price of -1 means there is no further level, so the price text is left blank.
		UpgradePrice.text = price == -1 ? string.Empty : string.Format("{0} CR", price);
		UpgradeSummary.text = string.Format("{0}:", summary);
		UpgradeCurrentValue.text = string.Format("{0}", currentValue);
		UpgradeNextValue.text = nextValue == "-1" ? string.Empty :  string.Format("{0}", nextValue);
		LevelBar.SetupLevelBar(level, maxLevel);

		// The button is disabled when the next level is missing or unaffordable, following the
		// CanUpgrade check.
		BuyButton.interactable = canUpgrade;
		// Listeners from a previously selected upgrade are removed first; otherwise one click
		// would fire several purchases. This removes only listeners added at runtime.
		BuyButton.onClick.RemoveAllListeners();
		BuyButton.onClick.AddListener(onClick);
		// Refresh runs after the buy, so the panel re-reads the new level, price and
		// affordability.
		BuyButton.onClick.AddListener(refresh);
	}
}
