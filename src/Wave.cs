/*
 * One wave: its WaveElement spawns, an optional InstantElement, tentacle count, HasAntena and
 * HasAid flags, a boss health icon and dialogs.
 */
using System.Collections.Generic;

public class Wave
{
    /// <summary>
    /// BossHealthIcon defaults to -1, and CreateLevels sets it only on boss waves.
    /// </summary>
    public Wave()
    {
        Elements = new List<WaveElement>();
        Dialogs = new List<Dialog>();
		BossHealthIcon = -1;
    }
    
	public List<WaveElement> Elements
	{
		get;
		set;
	}
    
	public WaveElement InstantElement
	{
		get;
		set;
	}
	
	public bool UseInstantElementPosition
	{
		get;
		set;
	}
	
	public float InstantElementPosition
	{
		get;
		set;
	}
	
	public int TentaclesCount
    {
        get;
        set;
    }

    public bool HasAntena
    {
        get;
        set;
    }

	public bool HasAid
	{
		get;
		set;
	}
	
	public int BossHealthIcon
    {
        get;
        set;
    }
	
	public List<Dialog> Dialogs
    {
        get;
        set;
    }
}
