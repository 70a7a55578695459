/*
 * Tests for the on-screen gamepad, assembled by hand. Build creates a VirtualGamepad and one
 * MyButton for each field in Names. It also makes the weapon icon images, cursor and button halves
 * at mirrored positions, and three weapon sprites of distinct sizes, setting each into its private
 * field by name. The tests cover held-button state with vibration tied to the preference, weapon
 * icons wrapping within the weapons owned, and size steps that scale and shift both halves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class VirtualGamepadTests
{
    /// <summary>
    /// Tests reach buttons by index, so the order matters: 0 is left, 2 and 3 are up and down, and
    /// 6 is attack.
    /// </summary>
    private static readonly string[] Names = { "_left", "_right", "_up", "_down", "_jump", "_shoot", "_attack", "_specialAttack", "_energy", "_pause" };
    private readonly MyButton[] _buttons = new MyButton[Names.Length];
    /// <summary>
    /// Each sprite has its own size, so sizeDelta shows which sprite an image took.
    /// </summary>
    private readonly Sprite[] _sprites = { new Sprite("Sword", 10, 20), new Sprite("Hammer", 30, 40), new Sprite("Scythe", 50, 60) };
    private VirtualGamepad _pad;
    private Image _next;
    private Image _prev;
    private RectTransform _cursor;
    private RectTransform _keys;

    private void Build()
    {
        Setup.Engine();
        Host.Build(() =>
        {
            _pad = new GameObject("Pad").AddComponent<VirtualGamepad>();
            for (int i = 0; i < Names.Length; i++)
            {
                _buttons[i] = new GameObject(Names[i]).AddComponent<MyButton>();
                Host.SetField(_pad, Names[i], _buttons[i]);
            }
            _next = Part<Image>("_nextWeapon");
            _prev = Part<Image>("_prevWeapon");
            _cursor = Part<RectTransform>("_cursor");
            _keys = Part<RectTransform>("_buttons");
            _cursor.localPosition = new Vector3(100, 50, 0);
            _keys.localPosition = new Vector3(-100, 50, 0);
            Host.SetField(_pad, "_weaponsSprites", _sprites);
        });
    }

    private T Part<T>(string field) where T : Component
    {
        GameObject part = new GameObject(field);
        part.AddComponent<RectTransform>();
        // Checking first covers the case where T is RectTransform, which the line above already
        // added.
        if (part.GetComponent<T>() == null)
        {
            part.AddComponent<T>();
        }
        Host.SetField(_pad, field, part.GetComponent<T>());
        return part.GetComponent<T>();
    }

    private static PointerEventData Pointer()
    {
        return new PointerEventData(EventSystem.current);
    }

    [Fact]
    public void HeldButtonsDriveThePadAndVibrate()
    {
        Build();
        PlayerPrefs.SetInt("Vibration", 3);
        _buttons[0].OnPointerDown(Pointer());
        Assert.True(_pad.Left);
        Assert.False(_pad.Right);
        // Preference 3 gives a 30 ms pulse on press. While the pad is disabled, a press sets
        // nothing and the value stays 30. Once re-enabled, preference 4 gives 40.
        Assert.Equal(30, Vibration.LastMilliseconds);
        _buttons[0].OnPointerUp(Pointer());
        Assert.False(_pad.Left);
        PlayerPrefs.SetInt("Vibration", 4);
        _pad.SetEnabled(false);
        _buttons[6].OnPointerDown(Pointer());
        Assert.False(_pad.Attack);
        Assert.Equal(30, Vibration.LastMilliseconds);
        _pad.SetEnabled(true);
        _buttons[6].OnPointerDown(Pointer());
        Assert.True(_pad.Attack);
        Assert.Equal(40, Vibration.LastMilliseconds);
    }

    [Fact]
    public void WeaponIconsWrapWithinTheWeaponsOwned()
    {
        Build();
        // With index 0 of 3, next is sprite 1 and previous wraps to sprite 2. With 5 owned, index
        // 2 expects next 0 and previous 1, the same as wrapping within three.
        _pad.SetWeaponIndex(0, 3);
        Assert.Same(_sprites[1], _next.sprite);
        Assert.Same(_sprites[2], _prev.sprite);
        // The next image takes the Hammer sprite's 30 by 40 size.
        Assert.Equal(new Vector2(30, 40), ((RectTransform)_next.transform).sizeDelta);
        _pad.SetWeaponIndex(2, 5);
        Assert.Same(_sprites[0], _next.sprite);
        Assert.Same(_sprites[1], _prev.sprite);
        _pad.SetWeaponIndex(0, 1);
        // With one weapon, the up and down buttons are hidden. Two weapons show them again, and
        // index 9 of 2 gives sprite 0 both ways.
        Assert.False(_buttons[2].gameObject.activeSelf);
        Assert.False(_buttons[3].gameObject.activeSelf);
        _pad.SetWeaponIndex(9, 2);
        Assert.True(_buttons[2].gameObject.activeSelf);
        Assert.Same(_sprites[0], _next.sprite);
        Assert.Same(_sprites[0], _prev.sprite);
    }

    [Fact]
    public void SizeScalesAndMovesBothHalvesFromTheirOrigin()
    {
        Build();
        _pad.SetSize(2);
        // Size 2 scales by 1.2 and moves each half 40 outward and up: (100, 50) becomes (140, 90)
        // and (-100, 50) becomes (-140, 90). Size 0 scales by 0.8 and moves them 40 inward and
        // down. Size 7 lands where size 2 does.
        Assert.Equal(Vector3.one * 1.2f, _cursor.localScale);
        Assert.Equal(Vector3.one * 1.2f, _keys.localScale);
        Assert.Equal(new Vector3(140, 90, 0), _cursor.localPosition);
        Assert.Equal(new Vector3(-140, 90, 0), _keys.localPosition);
        _pad.SetSize(0);
        Assert.Equal(Vector3.one * 0.8f, _keys.localScale);
        Assert.Equal(new Vector3(60, 10, 0), _cursor.localPosition);
        Assert.Equal(new Vector3(-60, 10, 0), _keys.localPosition);
        _pad.SetSize(7);
        Assert.Equal(new Vector3(140, 90, 0), _cursor.localPosition);
    }
}
