/*
 * Keeps a decaying style meter that sets a letter rank and combo label each frame, plus a running
 * point total used for the level's style rank. Points raise both meter and total and, when energy
 * is unlocked, charge the hero's energy.
 */
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;

public class StyleCalculator : MonoBehaviour
{
    private static readonly string[] _endings = { "irty", "ruelly", "rutally", "morally", "adistically" };

    [SerializeField] private Text _rankText;
    [SerializeField] private Text _comboText;
    [SerializeField] private float _decay = 0.25f;
    [SerializeField] private float _energyCharge = 0.01f;

    private float _meter;

    public float Points { get; private set; }
    public int Combo { get; private set; }

    private float Bonus
    {
        // At least 1, so the rank division never divides by zero.
        get { return Mathf.Max(1, App.GetCurrentGameLevel().StyleRankBonus); }
    }

    private void Update()
    {
        // Drains by Bonus times _decay per second; an empty meter also ends the combo.
        _meter = Mathf.Max(0, _meter - Bonus * _decay * Time.deltaTime);
        if (_meter <= 0)
        {
            Combo = 0;
        }

        // Each Bonus of meter is one rank step, capped at 4: with Bonus 2, a meter of 7 gives rank
        // 3, letter 'A'.
        int rank = Mathf.Min(4, (int)(_meter / Bonus));
        _rankText.text = _meter > 0 ? "DCBAS"[rank] + Sl.GetValue(_endings[rank]) : string.Empty;
        _comboText.text = Combo > 1 ? Combo + " " + Sl.GetValue("COMBO") : string.Empty;
    }

    public void AddPoints(float points)
    {
        // The meter stays between 0 and five rank steps; Points never drops below 0.
        _meter = Mathf.Clamp(_meter + points, 0, Bonus * 5);
        Points = Mathf.Max(0, Points + points);
        if (points > 0 && App.CachedPlayerData.IsEnergyActive)
        {
            Game.Instance.Hero.Energy += points * _energyCharge;
        }
    }

    public void AddCombo()
    {
        Combo++;
        App.ReportAchievement(AchievementType.MaxCombo, Combo);
    }

    public void ClearCombo()
    {
        Combo = 0;
    }
}
