/*
 * Keeps the ship's energy and its maximum. Every set, even of an unchanged value, raises a static
 * event, so subscribers hear the changes of any PlayerData.
 */
using UnityEngine;

public delegate void EnergyChanged(float currentEnergy);
public delegate void MaxEnergyChanged(float maxEnergy);

public class PlayerData : MonoBehaviour
{
	public static event EnergyChanged OnEnergyChanged;
	public static event MaxEnergyChanged OnMaxEnergyChanged;

	private float _energy;
	private float _maxEnergy;

	public float Energy
	{
		get
		{
			return _energy;
		}
		set
		{
			_energy = value;
			if (OnEnergyChanged != null)
			{
				OnEnergyChanged(_energy);
			}
		}
	}

	public float MaxEnergy
	{
		get
		{
			return _maxEnergy;
		}
		set
		{
			_maxEnergy = value;
			if (OnMaxEnergyChanged != null)
			{
				OnMaxEnergyChanged(_maxEnergy);
			}
		}
	}
}
