/*
 * Groups one weapon skin's SpriteRenderers so that Show and Hide toggle their GameObjects
 * together.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponSkin
{
	public WeaponSkin(int index)
	{
		Index = index;
		Others = new List<SpriteRenderer>();
	}

	public int Index
	{
		get;
		private set;
	}

	public SpriteRenderer Weapon
	{
		get;
		set;
	}

	public List<SpriteRenderer> Others
	{
		get;
		set;
	}
	

	/// <summary>
	/// Weapon must be assigned before calling, because the constructor leaves it null and only
	/// Others starts as an empty list.
	/// </summary>
	public void Show()
	{
		Weapon.gameObject.SetActive(true);

		for(int i = 0; i < Others.Count; i ++)
			Others[i].gameObject.SetActive(true);
	}

	public void Hide()
	{
		Weapon.gameObject.SetActive(false);
		
		for(int i = 0; i < Others.Count; i ++)
			Others[i].gameObject.SetActive(false);
	}
}
