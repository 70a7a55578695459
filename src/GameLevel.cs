/*
 * Mutable data for one level, filled in by CreateLevels and CreateDialogs.
 */
using System.Collections.Generic;

public class GameLevel
{
	public int Background
	{
		get;
		set;
	}

	/// <summary>
	/// Both lists start empty so code can add to them without null checks. MusicIndex stays -1
	/// until set.
	/// </summary>
	public GameLevel()
	{
		Waves = new List<Wave>();
		EndDialogs = new List<Dialog>();
		MusicIndex = -1;
	}

	public int[] RankTimes
	{
		get;
		set;
	}

	public int[] RankDamages
	{
		get;
		set;
	}
	
	public int[] RankPoints
	{
		get;
		set;
	}
	
	public int StyleRankBonus
	{
		get;
		set;
	}
	
	public int MusicIndex
	{
		get;
		set;
	}

	public List<Wave> Waves
	{
		get;
		set;
	}
	
	public List<Dialog> EndDialogs
	{
		get;
		set;
	}
}
