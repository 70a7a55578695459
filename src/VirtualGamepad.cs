/*
 * An on-screen touch gamepad. Game code polls the bool properties for the held state of each
 * button. The setters toggle whether the buttons respond, show or hide the energy button, pick the
 * previous and next weapon icons, and resize the cursor and button groups. The first SetSize call
 * records the groups' starting positions, and every size offset is measured from those.
 */
using UnityEngine;
using UnityEngine.UI;

public class VirtualGamepad : MonoBehaviour
{
    private bool _inited;
    private Vector3 _cursorPosition;
    private Vector3 _buttonsPosition;



    [SerializeField] private RectTransform _cursor;
    [SerializeField] private RectTransform _buttons;

    [Space(10)]
    [SerializeField] private MyButton _left;
    [SerializeField] private MyButton _right;
    [SerializeField] private MyButton _up;
    [SerializeField] private MyButton _down;

    [Space(10)]
    [SerializeField] private MyButton _jump;
    [SerializeField] private MyButton _shoot;
    [SerializeField] private MyButton _attack;
    [SerializeField] private MyButton _specialAttack;

    [Space(10)]
    [SerializeField] private Image _nextWeapon;
    [SerializeField] private Image _prevWeapon;

    [Space(10)]
    [SerializeField] private MyButton _energy;
    [SerializeField] private MyButton _pause;

    [Space(10)]
    [SerializeField] private Sprite[] _weaponsSprites;



    private void Awake()
    {
        // Press listeners are added only when the device reports a vibrator, so without one no
        // button vibrates on press.
        if (!Vibration.HasVibrator()) return;

        _left.AddOnDownListener(() => { App.Vibrate(10); });
        _right.AddOnDownListener(() => { App.Vibrate(10); });
        _up.AddOnDownListener(() => { App.Vibrate(10); });
        _down.AddOnDownListener(() => { App.Vibrate(10); });
        _jump.AddOnDownListener(() => { App.Vibrate(10); });
        _shoot.AddOnDownListener(() => { App.Vibrate(10); });
        _attack.AddOnDownListener(() => { App.Vibrate(10); });
        _specialAttack.AddOnDownListener(() => { App.Vibrate(10); });
        _energy.AddOnDownListener(() => { App.Vibrate(10); });
        _pause.AddOnDownListener(() => { App.Vibrate(10); });
    }



    /// <summary>
    /// Each property reads the button's current held state, so the caller must poll it rather than
    /// wait for an event.
    /// </summary>
    public bool Left
    {
        get { return _left.IsHolded; }
    }
    public bool Right
    {
        get { return _right.IsHolded; }
    }
    public bool Up
    {
        get { return _up.IsHolded; }
    }
    public bool Down
    {
        get { return _down.IsHolded; }
    }
    public bool Jump
    {
        get { return _jump.IsHolded; }
    }
    public bool Shoot
    {
        get { return _shoot.IsHolded; }
    }
    public bool Attack
    {
        get { return _attack.IsHolded; }
    }
    public bool SpecialAttack
    {
        get { return _specialAttack.IsHolded; }
    }
    public bool Energy
    {
        get { return _energy.IsHolded; }
    }
    public bool Pause
    {
        get { return _pause.IsHolded; }
    }

    public void SetEnergyActive(bool isActive)
    {
        _energy.gameObject.SetActive(isActive);
    }
    public void SetEnabled(bool value)
    {
        // The chained assignment gives all ten buttons the same value; the two weapon images are
        // not changed.
        _left.interactable = _right.interactable = _up.interactable = _down.interactable =
        _jump.interactable = _shoot.interactable = _attack.interactable = _specialAttack.interactable =
        _energy.interactable = _pause.interactable = value;
    }
    public void SetWeaponIndex(int index, int amount)
    {
        // The count is limited to the number of sprites, and the index is then kept within 0 to
        // amount-1.
        amount = Mathf.Clamp(amount, 0, _weaponsSprites.Length);
        index = Mathf.Clamp(index, 0, amount - 1);

        // With one weapon or none, there is nothing to switch to, so up and down are hidden and
        // the icons keep their old sprites.
        if (amount <= 1)
        {
            _up.gameObject.SetActive(false);
            _down.gameObject.SetActive(false);
            return;
        }

        _up.gameObject.SetActive(true);
        _down.gameObject.SetActive(true);

        // The index wraps around both ends: with amount 3 and index 2, the next icon is 0 and the
        // previous is 1.
        int i = index + 1;
        if (i >= amount) i = 0;

        _nextWeapon.sprite = _weaponsSprites[i];
        // The image is resized to the sprite's own pixel size, since sprites may differ.
        _nextWeapon.SetNativeSize();

        i = index - 1;
        if (i < 0) i = amount - 1;

        _prevWeapon.sprite = _weaponsSprites[i];
        _prevWeapon.SetNativeSize();
    }
    public void SetSize(int size)
    {
        // Offsets are added to positions stored once, so repeated calls never build on each other.
        if (!_inited)
        {
            _inited = true;
            _cursorPosition = _cursor.localPosition;
            _buttonsPosition = _buttons.localPosition;
        }

        // Sizes 0, 1 and 2 give scales 0.8, 1.0 and 1.2.
        size = Mathf.Clamp(size, 0, 2);

        _cursor.localScale = Vector3.one * (1 + (size - 1) * 0.2f);
        _buttons.localScale = _cursor.localScale;

        // At size 2 the cursor moves by (40,40) and the buttons by (-40,40); at size 0 they move
        // by (-40,-40) and (40,-40).
        _cursor.localPosition = _cursorPosition + new Vector3((size - 1) * 40, (size - 1) * 40);
        _buttons.localPosition = _buttonsPosition + new Vector3((1 - size) * 40, (size - 1) * 40);
    }
}
