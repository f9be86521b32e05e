/*
 * Mirrors player energy on a slider, listening to PlayerData's energy events while enabled. It
 * tints the fill with the danger color once energy falls to DangerLevel of the maximum or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyControl : MonoBehaviour
{
	#region Vars
	public Slider Slider;
	public Image Fill;
	public float DangerLevel = 0.25f;
	public Color NormalLevelColor = Color.white;
	public Color DangerLevelColor = Color.red;
	#endregion

	void OnEnable()
	{
		PlayerData.OnEnergyChanged += SetEnergy;
		PlayerData.OnMaxEnergyChanged += SetMaxEnergy;
	}

	void OnDisable()
	{
		PlayerData.OnEnergyChanged -= SetEnergy;
		PlayerData.OnMaxEnergyChanged -= SetMaxEnergy;
	}

	public void SetMaxEnergy(float maxEnergy)
	{
		Slider.maxValue = maxEnergy;
		// Setting a new maximum also fills the slider to full.
		Slider.value = maxEnergy;
	}

	public void SetEnergy(float energy)
	{
		Slider.value = energy;
		// With maxValue 20 and DangerLevel 0.25, energy of 5 or less gives the danger color.
		if (Slider.value / Slider.maxValue <= DangerLevel)
		{
			Fill.color = DangerLevelColor;
		}
		else
		{
			Fill.color = NormalLevelColor;
		}
	}
}
