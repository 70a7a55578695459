/*
 * Holds a player's saved progress: counters, records, upgrade values by key, rank lists and kill
 * counts. CheckProperties sets WeaponsCount, LevelRanks, Upgrades and DemonsKilled when they are
 * still unset, and returns true when it changed any of them. Calling it before using these
 * dictionaries ensures none of them is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerData
{
	/// <summary>
	/// Keys of the Upgrades dictionary. CheckProperties adds all 25 with value 0, so any new key
	/// defined here must also be added there.
	/// </summary>
	public const string UpgradeLife = "Life Amount";
	public const string UpgradeStandup = "Standup";

	public const string UpgradeGunDamage = "Gun Damage";
	public const string UpgradeGunCharge = "Gun Charge";

	public const string UpgradeSwordDamage = "Sword Damage";
	public const string UpgradeSwordAttack = "Sword Attack";
	public const string UpgradeSwordRunAttack = "Sword Run Attack";
	public const string UpgradeSwordSpecialAttack = "Sword Special Attack";
	public const string UpgradeSwordAirAttack = "Sword Air Attack";
	public const string UpgradeSwordAirSpecialAttack = "Sword Air Special Attack";
    public const string UpgradeSwordChargeAttack = "Sword Charge Attack";

	public const string UpgradeHammerDamage = "Hammer Damage";
	public const string UpgradeHammerAttack = "Hammer Attack";
	public const string UpgradeHammerRunAttack = "Hammer Run Attack";
	public const string UpgradeHammerSpecialAttack = "Hammer Special Attack";
	public const string UpgradeHammerAirAttack = "Hammer Air Attack";
	public const string UpgradeHammerAirSpecialAttack = "Hammer Air Special Attack";
    public const string UpgradeHammerChargeAttack = "Hammer Charge Attack";

	public const string UpgradeScytheDamage = "Scythe Damage";
	public const string UpgradeScytheAttack = "Scythe Attack";
	public const string UpgradeScytheRunAttack = "Scythe Run Attack";
	public const string UpgradeScytheSpecialAttack = "Scythe Special Attack";
	public const string UpgradeScytheAirAttack = "Scythe Air Attack";
	public const string UpgradeScytheAirSpecialAttack = "Scythe Air Special Attack";
    public const string UpgradeScytheChargeAttack = "Scythe Charge Attack";

	public int XpPoints
	{
		get;
		set;
	}

	public int WeaponsCount
	{
		get;
		set;
	}

	public bool IsEnergyActive
	{
		get;
		set;
	}

	public int PlayedTime
	{
		get;
		set;
	}

	public Dictionary<int, List<int>> LevelRanks
	{
		get;
		set;
	}

	public Dictionary<string, int> Upgrades
	{
		get;
		set;
	}

	public Dictionary<int, int> DemonsKilled
	{
		get;
		set;
	}

	public int MaxCombo
	{
		get;
		set;
	}

	public int HitsAtOnce
	{
		get;
		set;
	}

	public int EnergyAttacks
	{
		get;
		set;
	}

	/// <summary>
	/// Only null dictionaries and a zero WeaponsCount are replaced. An existing Upgrades dictionary
	/// is kept as is, even if it lacks some of the keys above. The result is true if at least one
	/// property was set.
	/// </summary>
	public bool CheckProperties()
	{
		bool save = false;

		// A zero weapon count is raised to 1.
		if(WeaponsCount == 0)
		{
			WeaponsCount = 1;
			save = true;
		}

		// New rank data starts with keys 0 and 1, each holding an empty list, and no other keys
		// are created here.
		if(LevelRanks == null)
		{
			Dictionary<int, List<int>> tmp = new Dictionary<int, List<int>>();
			tmp.Add(0, new List<int>());
			tmp.Add(1, new List<int>());
			LevelRanks = tmp;
			save = true;
		}

		// Every upgrade key starts at 0. The constants are all distinct, so none of these Add
		// calls meets a duplicate key.
		if(Upgrades == null)
		{
			Dictionary<string, int> tmp = new Dictionary<string, int>();
			tmp.Add(UpgradeLife, 0);
			tmp.Add(UpgradeStandup, 0);
			tmp.Add(UpgradeGunDamage, 0);
			tmp.Add(UpgradeGunCharge, 0);
			
			tmp.Add(UpgradeSwordDamage, 0);
			tmp.Add(UpgradeSwordAttack, 0);
			tmp.Add(UpgradeSwordRunAttack, 0);
			tmp.Add(UpgradeSwordSpecialAttack, 0);
			tmp.Add(UpgradeSwordAirAttack, 0);
			tmp.Add(UpgradeSwordAirSpecialAttack, 0);
            tmp.Add(UpgradeSwordChargeAttack, 0);

			tmp.Add(UpgradeHammerDamage, 0);
			tmp.Add(UpgradeHammerAttack, 0);
			tmp.Add(UpgradeHammerRunAttack, 0);
			tmp.Add(UpgradeHammerSpecialAttack, 0);
			tmp.Add(UpgradeHammerAirAttack, 0);
			tmp.Add(UpgradeHammerAirSpecialAttack, 0);
            tmp.Add(UpgradeHammerChargeAttack, 0);

			tmp.Add(UpgradeScytheDamage, 0);
			tmp.Add(UpgradeScytheAttack, 0);
			tmp.Add(UpgradeScytheRunAttack, 0);
			tmp.Add(UpgradeScytheSpecialAttack, 0);
			tmp.Add(UpgradeScytheAirAttack, 0);
			tmp.Add(UpgradeScytheAirSpecialAttack, 0);
            tmp.Add(UpgradeScytheChargeAttack, 0);

			Upgrades = tmp;
			save = true;
		}

		// Kill counts start as an empty dictionary with no keys.
		if(DemonsKilled == null)
		{
			DemonsKilled = new Dictionary<int, int>();
			save = true;
		}

		return save;
	}
}
