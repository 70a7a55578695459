/*
 * Unity component that holds two values set in the inspector, a skin index and a weapon flag, and
 * lets other code only read them.
 */
using UnityEngine;

public class WeaponSkinItem : MonoBehaviour
{
    [SerializeField]
    private int _skinIndex;
    [SerializeField]
    private bool _isWeapon;

    public int SkinIndex
    {
        get { return _skinIndex; }
    }

    public bool IsWeapon
    {
        get { return _isWeapon; }
    }
}
