/*
 * Builds the game's content tables in memory. CreateLevels generates 90 levels from formulas into
 * _gameLevels. CreateDialogs then attaches scripted dialog lists to chosen waves and level ends,
 * so it must run after CreateLevels. CreateAchievements registers tiered achievement thresholds
 * and seeds some starting values. Levels 14, 29, 44, 59, 74 and 89 are single-wave boss levels.
 * All other levels get three generated waves whose enemy mix grows as types unlock from a
 * difficulty-ordered pool.
 */
using System.Collections.Generic;

public static partial class App
{
	/// <summary>
	/// Generates levels 0 to 89 in one pass. Level l uses background l / 15, so each block of 15
	/// levels shares one background. The last level of each block (l % 15 == 14) is a boss level
	/// with music 1, and every other level gets music 0. The unlocked-type counter carries over
	/// between iterations, so enemy variety only grows as l rises.
	/// </summary>
	static void CreateLevels()
	{
		// Enemy types in unlock order, where the second argument is the first level index at which
		// the type joins the pool. The while loop below stops at the first entry above l, so these
		// values must rise.
		var pool = new[]
		{
			new EnemyDesc(EnemyType.Lower, 0),
			new EnemyDesc(EnemyType.FlyingThorn, 4),
			new EnemyDesc(EnemyType.Dog, 9),
			new EnemyDesc(EnemyType.Shield, 15),
			new EnemyDesc(EnemyType.Drone, 24),
			new EnemyDesc(EnemyType.RedShield, 34),
			new EnemyDesc(EnemyType.Bull, 39),
			new EnemyDesc(EnemyType.Lava, 45),
		};
		// One boss per block of 15 levels, picked by l / 15. The six entries cover levels 0 to 89,
		// so adding levels past 89 needs more entries here.
		var bosses = new[] { EnemyType.Tumulus, EnemyType.Fighter, EnemyType.Saw, EnemyType.Witch, EnemyType.Worm, EnemyType.FinalDemon };
		var levels = new List<GameLevel>();
		// Number of pool entries unlocked so far. It is only ever increased, and level 0 raises it
		// to 1.
		int types = 0;
		for (int l = 0; l < 90; l++)
		{
			// StyleRankBonus rises by one every five levels, from 10 at level 0 to 27 at level 89.
			var level = new GameLevel { Background = l / 15, MusicIndex = l % 15 == 14 ? 1 : 0, StyleRankBonus = 10 + l / 5 };
			// Boss levels keep this fixed 20 for the rank time formulas because they add no wave
			// elements.
			int enemies = 20;
			if (l % 15 == 14)
			{
				// The boss wave has no Elements, only an InstantElement with delay 0 from the
				// right side. l / 15 picks both the boss and its health icon, e.g. level 44 gives
				// index 2 (Saw).
				level.Waves.Add(new Wave { InstantElement = new WaveElement(0, bosses[l / 15], true), UseInstantElementPosition = true, BossHealthIcon = l / 15 });
			}
			else
			{
				enemies = 0;
				// Unlocks every pool entry whose difficulty has been reached. Boss levels skip
				// this step and the next level catches up, e.g. level 15 moves types from 3 to 4
				// (Shield).
				while (types < pool.Length && pool[types].Difficulty <= l)
					types++;
				for (int w = 0; w < 3; w++)
				{
					// Tentacles start at level 19 and cycle 0, 1, 2 through (l + w) % 3. From
					// level 36 one wave has HasAntena, and from level 49 another has HasAid. These
					// are never the same wave because l % 3 and (l + 1) % 3 differ, e.g. level 49
					// puts HasAntena on wave 1 and HasAid on wave 2.
					var wave = new Wave { TentaclesCount = l >= 19 ? (l + w) % 3 : 0, HasAntena = l >= 36 && w == l % 3, HasAid = l >= 49 && w == (l + 1) % 3 };
					// Wave w holds 2 + w + l / 6 enemies, so level 0 has 2, 3 and 4 (9 in total)
					// and level 88 has 16, 17 and 18. enemies grows with i, so after the loop it
					// holds the level's total.
					for (int i = 0; i < 2 + w + l / 6; i++, enemies++)
						wave.Elements.Add(new WaveElement(i == 0 ? 0 : 1.5f, pool[types - 1 - i % types].Type, i % 2 == 0));
					level.Waves.Add(wave);
				}
			}

			// Base points grow by 2 per level, from 20 at level 0 to 198 at level 89.
			int p = 20 + 2 * l;
			// Four time values that shrink from first to last, scaled by the enemy count. Level 0
			// with 9 enemies gives 168, 112, 84, 56, and a boss level with 20 gives 300, 200, 150,
			// 100.
			level.RankTimes = new[] { 12 * enemies + 60, 8 * enemies + 40, 6 * enemies + 30, 4 * enemies + 20 };
			// These also shrink from first to last and grow slowly with l: 6, 4, 2, 1 at level 0
			// and 14, 9, 4, 1 at level 89. The last entry is always 1.
			level.RankDamages = new[] { 6 + l / 10, 4 + l / 15, 2 + l / 30, 1 };
			// Five values, one more than the time and damage tables, e.g. 20, 40, 60, 80, 100 at
			// level 0.
			level.RankPoints = new[] { p, 2 * p, 3 * p, 4 * p, 5 * p };
			levels.Add(level);
		}

		// All three entries are the same list, so every index shares the same GameLevel objects.
		// Anything set through _gameLevels[0], as CreateDialogs does, also shows at indices 1 and
		// 2.
		_gameLevels = new List<List<GameLevel>> { levels, levels, levels };
	}

	/// <summary>
	/// Replaces, for selected levels, the empty lists made by the Wave and GameLevel constructors.
	/// Boss levels have only one wave, so they take dialog only on Waves[0], while normal levels
	/// accept indices 0 to 2. Each text names its level, then its wave index or e for the end list,
	/// then its position. Lines passed false as the third argument have IsCinematic false, and the
	/// rest default to true. Levels not listed keep empty lists.
	/// </summary>
	static void CreateDialogs()
	{
		//wave 0
		_gameLevels[0][0].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 0 0 0"),
			new Dialog("Lily", "dialog 0 0 1"),
			new Dialog("Hero", "dialog 0 0 2"),
			new Dialog("Lily", "dialog 0 0 3"),
			new Dialog("Hero", "dialog 0 0 4"),
			new Dialog("Lily", "dialog 0 0 5"),
			new Dialog("Hero", "dialog 0 0 6"),
			new Dialog("Lily", "dialog 0 0 7"),
			new Dialog("Hero", "dialog 0 0 8"),
			new Dialog("Lily", "dialog 0 0 9", false),
			new Dialog("Lily", "dialog 0 0 10", false),
			new Dialog("Lily", "dialog 0 0 11", false),
		};
		//wave 1
		_gameLevels[0][0].Waves[1].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 0 1 0", false),
			new Dialog("Lily", "dialog 0 1 1", false),
		};
		//wave 2
		_gameLevels[0][0].Waves[2].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 0 2 0", false),
		};
		//end
		_gameLevels[0][0].EndDialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 0 e 0"),
			new Dialog("Hero", "dialog 0 e 1"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][1].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 1 0 0"),
			new Dialog("Hero", "dialog 1 0 1"),
			new Dialog("Lily", "dialog 1 0 2"),
			new Dialog("Hero", "dialog 1 0 3"),
			new Dialog("Lily", "dialog 1 0 4"),
			new Dialog("Hero", "dialog 1 0 5"),
			new Dialog("Lily", "dialog 1 0 6"),
			new Dialog("Hero", "dialog 1 0 7"),
		};
		//end
		_gameLevels[0][1].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 1 e 0"),
			new Dialog("Lily", "dialog 1 e 1"),
		};

		//--------------------------------------------------
		//end
		_gameLevels[0][3].EndDialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 3 e 0"),
			new Dialog("Lily", "dialog 3 e 1"),
			new Dialog("Hero", "dialog 3 e 2"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][4].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 4 0 0"),
			new Dialog("Hero", "dialog 4 0 1"),
			new Dialog("Lily", "dialog 4 0 2"),
			new Dialog("Hero", "dialog 4 0 3"),
			new Dialog("Lily", "dialog 4 0 4"),
			new Dialog("Hero", "dialog 4 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][6].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 6 0 0"),
			new Dialog("Hero", "dialog 6 0 1"),
			new Dialog("Lily", "dialog 6 0 2"),
			new Dialog("Hero", "dialog 6 0 3"),
			new Dialog("Lily", "dialog 6 0 4"),
			new Dialog("Hero", "dialog 6 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][8].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 8 0 0"),
			new Dialog("Lily", "dialog 8 0 1"),
			new Dialog("Hero", "dialog 8 0 2"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][9].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 9 0 0"),
			new Dialog("Hero", "dialog 9 0 1"),
			new Dialog("Lily", "dialog 9 0 2"),
			new Dialog("Hero", "dialog 9 0 3"),
			new Dialog("Lily", "dialog 9 0 4"),
			new Dialog("Lily", "dialog 9 0 5"),
			new Dialog("Hero", "dialog 9 0 6"),
		};
		//end
		_gameLevels[0][9].EndDialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 9 e 0"),
			new Dialog("Lily", "dialog 9 e 1"),
			new Dialog("Hero", "dialog 9 e 2"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][10].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 10 0 0"),
			new Dialog("Hero", "dialog 10 0 1"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][12].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 12 0 0"),
			new Dialog("Hero", "dialog 12 0 1"),
			new Dialog("Lily", "dialog 12 0 2"),
			new Dialog("Hero", "dialog 12 0 3"),
			new Dialog("Lily", "dialog 12 0 4"),
			new Dialog("Hero", "dialog 12 0 5"),
			new Dialog("Lily", "dialog 12 0 6"),
			new Dialog("Hero", "dialog 12 0 7"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][14].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Tumulus", "dialog 14 0 0"),
			new Dialog("Hero", "dialog 14 0 1"),
			new Dialog("Tumulus", "dialog 14 0 2"),
			new Dialog("Hero", "dialog 14 0 3"),
			new Dialog("Tumulus", "dialog 14 0 4"),
		};
		//end
		_gameLevels[0][14].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 14 e 0"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][15].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 15 0 0"),
			new Dialog("Lily", "dialog 15 0 1"),
			new Dialog("Hero", "dialog 15 0 2"),
			new Dialog("Lily", "dialog 15 0 3"),
			new Dialog("Lily", "dialog 15 0 4"),
			new Dialog("Hero", "dialog 15 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][19].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 19 0 0"),
			new Dialog("Hero", "dialog 19 0 1"),
			new Dialog("Lily", "dialog 19 0 2"),
			new Dialog("Lily", "dialog 19 0 3"),
			new Dialog("Hero", "dialog 19 0 4"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][22].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 22 0 0"),
			new Dialog("Lily", "dialog 22 0 1"),
			new Dialog("Hero", "dialog 22 0 2"),
			new Dialog("Lily", "dialog 22 0 3"),
			new Dialog("Hero", "dialog 22 0 4"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][24].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 24 0 0"),
			new Dialog("Lily", "dialog 24 0 1"),
			new Dialog("Hero", "dialog 24 0 2"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][29].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Fighter", "dialog 29 0 0"),
			new Dialog("Fighter", "dialog 29 0 1"),
			new Dialog("Hero", "dialog 29 0 2"),
			new Dialog("Fighter", "dialog 29 0 3"),
			new Dialog("Hero", "dialog 29 0 4"),
		};
		//end
		_gameLevels[0][29].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 29 e 0"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][30].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 30 0 0"),
			new Dialog("Hero", "dialog 30 0 1"),
			new Dialog("Lily", "dialog 30 0 2"),
			new Dialog("Lily", "dialog 30 0 3"),
			new Dialog("Hero", "dialog 30 0 4"),
			new Dialog("Lily", "dialog 30 0 5"),
			new Dialog("Hero", "dialog 30 0 6"),
		};
		//wave 2
		_gameLevels[0][30].Waves[2].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 30 2 0"),
			new Dialog("Hero", "dialog 30 2 1"),
			new Dialog("Lily", "dialog 30 2 2"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][34].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 34 0 0"),
			new Dialog("Hero", "dialog 34 0 1"),
			new Dialog("Lily", "dialog 34 0 2"),
			new Dialog("Hero", "dialog 34 0 3"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][36].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 36 0 0"),
			new Dialog("Lily", "dialog 36 0 1"),
			new Dialog("Lily", "dialog 36 0 2"),
			new Dialog("Hero", "dialog 36 0 3"),
			new Dialog("Lily", "dialog 36 0 4"),
			new Dialog("Hero", "dialog 36 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][39].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 39 0 0"),
			new Dialog("Hero", "dialog 39 0 1"),
			new Dialog("Lily", "dialog 39 0 2"),
			new Dialog("Hero", "dialog 39 0 3"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][44].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 44 0 0"),
			new Dialog("Saw", "dialog 44 0 1"),
			new Dialog("Hero", "dialog 44 0 2"),
			new Dialog("Saw", "dialog 44 0 3"),
			new Dialog("Hero", "dialog 44 0 4"),
		};
		//end
		_gameLevels[0][44].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 44 e 0"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][45].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 45 0 0"),
			new Dialog("Hero", "dialog 45 0 1"),
			new Dialog("Lily", "dialog 45 0 2"),
			new Dialog("Hero", "dialog 45 0 3"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][49].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 49 0 0"),
			new Dialog("Lily", "dialog 49 0 1"),
			new Dialog("Hero", "dialog 49 0 2"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][54].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 54 0 0"),
			new Dialog("Hero", "dialog 54 0 1"),
			new Dialog("Lily", "dialog 54 0 2"),
			new Dialog("Hero", "dialog 54 0 3"),
			new Dialog("Lily", "dialog 54 0 4"),
			new Dialog("Hero", "dialog 54 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][59].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 59 0 0"),
			new Dialog("Witch", "dialog 59 0 1"),
			new Dialog("Hero", "dialog 59 0 2"),
			new Dialog("Witch", "dialog 59 0 3"),
			new Dialog("Hero", "dialog 59 0 4"),
		};
		//end
		_gameLevels[0][59].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 59 e 0"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][60].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 60 0 0"),
			new Dialog("Hero", "dialog 60 0 1"),
			new Dialog("Lily", "dialog 60 0 2"),
			new Dialog("Hero", "dialog 60 0 3"),
			new Dialog("Lily", "dialog 60 0 4"),
			new Dialog("Hero", "dialog 60 0 5"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][61].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 61 0 0"),
			new Dialog("Lily", "dialog 61 0 1"),
			new Dialog("Hero", "dialog 61 0 2"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][64].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 64 0 0"),
			new Dialog("Lily", "dialog 64 0 1"),
			new Dialog("Hero", "dialog 64 0 2"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][69].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Lily", "dialog 69 0 0"),
			new Dialog("Hero", "dialog 69 0 1"),
			new Dialog("Lily", "dialog 69 0 2"),
			new Dialog("Hero", "dialog 69 0 3"),
			new Dialog("Lily", "dialog 69 0 4"),
			new Dialog("Hero", "dialog 69 0 5"),
			new Dialog("Lily", "dialog 69 0 6"),
			new Dialog("Lily", "dialog 69 0 7"),
			new Dialog("Hero", "dialog 69 0 8"),
			new Dialog("Lily", "dialog 69 0 9"),
			new Dialog("Hero", "dialog 69 0 10"),
			new Dialog("Lily", "dialog 69 0 11"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][74].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 74 0 0"),
			new Dialog("Worm", "dialog 74 0 1"),
			new Dialog("Hero", "dialog 74 0 2"),
			new Dialog("Worm", "dialog 74 0 3"),
			new Dialog("Hero", "dialog 74 0 4"),
		};
		//end
		_gameLevels[0][74].EndDialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 74 e 0"),
			new Dialog("Final Demon", "dialog 74 e 1"),
			new Dialog("Hero", "dialog 74 e 2"),
			new Dialog("Final Demon", "dialog 74 e 3"),
			new Dialog("Hero", "dialog 74 e 4"),
			new Dialog("Final Demon", "dialog 74 e 5"),
			new Dialog("Hero", "dialog 74 e 6"),
			new Dialog("Lily", "dialog 74 e 7"),
			new Dialog("Lily", "dialog 74 e 8"),
			new Dialog("Hero", "dialog 74 e 9"),
			new Dialog("Final Demon", "dialog 74 e 10"),
			new Dialog("Hero", "dialog 74 e 11"),
		};
		//--------------------------------------------------
		//wave 0
		_gameLevels[0][75].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Hero", "dialog 75 0 0"),
		};

		//--------------------------------------------------
		//wave 0
		_gameLevels[0][89].Waves[0].Dialogs = new List<Dialog>
		{
			new Dialog("Final Demon", "dialog 89 0 0"),
			new Dialog("Hero", "dialog 89 0 1"),
			new Dialog("Final Demon", "dialog 89 0 2"),
			new Dialog("Hero", "dialog 89 0 3"),
			new Dialog("Final Demon", "dialog 89 0 4"),
		};
		//end
		_gameLevels[0][89].EndDialogs = new List<Dialog>
		{
			new Dialog("Lily Live", "dialog 89 e 0"),
			new Dialog("Hero", "dialog 89 e 1"),
			new Dialog("Hero", "dialog 89 e 2"),
			new Dialog("Lily Live", "dialog 89 e 3"),
			new Dialog("Hero", "dialog 89 e 4"),
			new Dialog("Lily Live", "dialog 89 e 5"),
		};


	}

	/// <summary>
	/// Registers a list of GameAchievement tiers for each AchievementType, in rising TotalSteps
	/// order. It then seeds _achievementValues only for the three types read from CachedPlayerData,
	/// so the kill and A-rank types get no starting value here.
	/// </summary>
	static void CreateAchievements()
	{
		// Kill has five tiers. GetProgress works against each tier's own TotalSteps, e.g. 2500
		// kills gives 100 on the second tier and 50 on the third.
		_achievements.Add(AchievementType.Kill, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_KILL_1", 1000),
			new GameAchievement("ACHIEVEMENT_ID_KILL_2", 2500),
			new GameAchievement("ACHIEVEMENT_ID_KILL_3", 5000),
			new GameAchievement("ACHIEVEMENT_ID_KILL_4", 10000),
			new GameAchievement("ACHIEVEMENT_ID_KILL_5", 15000),
		});

		_achievements.Add(AchievementType.SwordKill, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_SWORD_KILL", 3000),
		});
		_achievements.Add(AchievementType.HammerKill, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_HAMMER_KILL", 3000),
		});
		_achievements.Add(AchievementType.ScytheKill, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_SCYTHE_KILL", 3000),
		});
		_achievements.Add(AchievementType.MaxCombo, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_MAX_COMBO_1", 100),
			new GameAchievement("ACHIEVEMENT_ID_MAX_COMBO_2", 300),
			new GameAchievement("ACHIEVEMENT_ID_MAX_COMBO_3", 600),
		});
		_achievements.Add(AchievementType.EnergyAttacks, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_ENERGY_ATTACKS_1", 50),
			new GameAchievement("ACHIEVEMENT_ID_ENERGY_ATTACKS_2", 100),
			new GameAchievement("ACHIEVEMENT_ID_ENERGY_ATTACKS_3", 250),
		});
		_achievements.Add(AchievementType.HitAtOnce, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_HIT_AT_ONCE_1", 7),
			new GameAchievement("ACHIEVEMENT_ID_HIT_AT_ONCE_2", 12),
			new GameAchievement("ACHIEVEMENT_ID_HIT_AT_ONCE_3", 16),
		});
		_achievements.Add(AchievementType.LevelARankEasy, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_A_RANK_EASY", 50),
		});
		_achievements.Add(AchievementType.LevelARankNormal, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_A_RANK_NORMAL", 50),
		});
		_achievements.Add(AchievementType.LevelARankHard, new List<GameAchievement>
		{
			new GameAchievement("ACHIEVEMENT_ID_A_RANK_HARD", 50),
		});

		// CachedPlayerData.HitsAtOnce feeds AchievementType.HitAtOnce, and the other two keep
		// matching names.
		_achievementValues.Add(AchievementType.MaxCombo, CachedPlayerData.MaxCombo);
		_achievementValues.Add(AchievementType.EnergyAttacks, CachedPlayerData.EnergyAttacks);
		_achievementValues.Add(AchievementType.HitAtOnce, CachedPlayerData.HitsAtOnce);
	}

	/// <summary>
	/// A pool entry pairing an EnemyType with the first level index at which CreateLevels unlocks
	/// it. Color defaults to 0.
	/// </summary>
	private struct EnemyDesc
	{
		/// <summary>
		/// The : this() call lets the auto-property setters run in a struct constructor, as C#
		/// requires all backing fields to be assigned first.
		/// </summary>
		public EnemyDesc(EnemyType type, int difficulty, int color = 0)
			: this()
		{
			Type = type;
			Difficulty = difficulty;
			Color = color;
		}

		public EnemyType Type
		{
			get;
			private set;
		}

		public int Difficulty
		{
			get;
			private set;
		}

		public int Color
		{
			get;
			private set;
		}
	}
}
