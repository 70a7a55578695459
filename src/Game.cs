/*
 * Runs one level. Start builds the scene and plays the level's waves in order, each spawning
 * enemies and waiting until every tracked enemy is removed; then it shows the end dialogs and
 * scores the run in Complete. Update turns input off during cinematic dialogs or defeat, counts
 * play time, detects defeat and drains energy in focus mode. Enemies join through AddEnemy and
 * leave through RemoveEnemy, which also tallies kills per weapon index. Pause, slow motion and
 * focus all feed the single time scale chosen in UpdateTimeScale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game : MonoBehaviour
{
    /// <summary>
    /// Indexed by App.CurrentDifficulty, so difficulties 0 to 2 map to easy, normal and hard.
    /// </summary>
    private static readonly AchievementType[] _rankAchievements =
        { AchievementType.LevelARankEasy, AchievementType.LevelARankNormal, AchievementType.LevelARankHard };

    [SerializeField] private HeroController _hero;
    [SerializeField] private VirtualGamepad _gamepad;
    [SerializeField] private CameraFollow _cameraFollow;
    [SerializeField] private DialogPanel _dialogPanel;
    [SerializeField] private StyleCalculator _styleCalculator;
    [SerializeField] private SpriteRenderer _underground;
    [SerializeField] private BossHealthBar _bossHealthBar;
    [SerializeField] private CompletedWindow _completedWindow;
    [SerializeField] private DefeatedWindow _defeatedWindow;
    [SerializeField] private GameObject _pausePanel;
    [SerializeField] private GameObject _goSign;
    [SerializeField] private Antena _antenaPrefab;
    [SerializeField] private Aid _aidPrefab;
    [SerializeField] private AudioSource[] _music;

    [Space(10)]
    [SerializeField] private float _waveRange = 30f;
    [SerializeField] private float _waveDistance = 10f;
    [SerializeField] private float _focusTimeScale = 0.5f;
    [SerializeField] private float _focusDuration = 5f;
    [SerializeField] private float _slowMoTimeScale = 0.2f;
    [SerializeField] private float _slowMoDuration = 1f;

    private readonly List<EnemyController> _enemies = new List<EnemyController>();
    private readonly Dictionary<int, int> _kills = new Dictionary<int, int>();
    private GameLevel _level;
    private bool _isPlaying;
    private bool _isSpawned;
    private bool _isPaused;
    private bool _isFocus;
    private float _slowMoTime;
    private float _time;

    public static Game Instance { get; private set; }

    public HeroController Hero { get { return _hero; } }
    public VirtualGamepad Gamepad { get { return _gamepad; } }
    public CameraFollow CameraFollow { get { return _cameraFollow; } }
    public DialogPanel DialogPanel { get { return _dialogPanel; } }
    public StyleCalculator StyleCalculator { get { return _styleCalculator; } }
    public SpriteRenderer Underground { get { return _underground; } }
    public float WaveRange { get { return _waveRange; } }
    public float WaveDistance { get { return _waveDistance; } }
    public Antena Antena { get; private set; }
    public bool GameOver { get; private set; }
    public bool WasRevived { get; private set; }

    private void Awake()
    {
        Instance = this;

        PlayerData data = App.CachedPlayerData;
        // Energy unlocks from level 22 and is never switched off here; the weapon count rises with
        // the level (level 45 gives at least 2) but is never lowered.
        data.IsEnergyActive |= App.CurrentGameLevel >= 22;
        data.WeaponsCount = Mathf.Max(data.WeaponsCount, App.CurrentGameLevel >= 60 ? 3 : App.CurrentGameLevel >= 30 ? 2 : 1);
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private IEnumerator Start()
    {
        _level = App.GetCurrentGameLevel();
        App.LevelAtempts++;

        Instantiate(Resources.Load<Background>("Backgrounds/" + _level.Background)).Create(_level.Waves.Count);
        if (PlayerPrefs.GetInt("Music") > 0 && _music.Length > 0)
        {
            _music[Mathf.Clamp(_level.MusicIndex, 0, _music.Length - 1)].Play();
        }

        _gamepad.SetSize(PlayerPrefs.GetInt("ButtonsSize"));
        _gamepad.SetEnergyActive(App.CachedPlayerData.IsEnergyActive);
        _goSign.SetActive(false);
        _pausePanel.SetActive(false);
        _bossHealthBar.Hide();
        _cameraFollow.Target = _hero.transform;
        _cameraFollow.IsFollowTarget = true;
        _cameraFollow.SetPositionToTarget();

        _isPlaying = true;
        // Waves run strictly one after another; each PlayWave returns only when its enemies are
        // gone.
        for (int i = 0; i < _level.Waves.Count; i++)
        {
            yield return PlayWave(_level.Waves[i], i);
        }

        yield return ShowDialogs(_level.EndDialogs);
        _isPlaying = false;
        Complete();
    }

    private void Update()
    {
        bool keys = !_dialogPanel.IsDialog && !GameOver;
        _hero.IsKeysEnabled = keys;
        _gamepad.SetEnabled(keys);

        // Level time, used for the time rank, counts only while the player can act, so dialogs
        // cost no time.
        if (_isPlaying && keys)
        {
            _time += Time.deltaTime;
        }

        // Defeat is shown once; Revive clears GameOver so it can trigger again.
        if (_isPlaying && !GameOver && (_hero.Health < 0 || Antena != null && Antena.Health <= 0))
        {
            GameOver = true;
            _defeatedWindow.Show();
        }

        if (_isFocus && !_isPaused)
        {
            // Energy falls by 1 every _focusDuration real seconds whatever the time scale; focus
            // ends itself at zero energy or health.
            _hero.Energy -= Time.unscaledDeltaTime / _focusDuration;
            if (_hero.Energy <= 0 || _hero.Health <= 0)
            {
                SwitchEnergyFocus();
            }
        }

        // Counts down in real time and may go negative; only a positive value means slow motion.
        _slowMoTime -= Time.unscaledDeltaTime;
        UpdateTimeScale();
    }

    public void Invoke(Action action, float time)
    {
        StartCoroutine(InvokeRoutine(action, time));
    }

    public EnemyController[] GetEnemies()
    {
        return _enemies.ToArray();
    }

    public void AddEnemy(EnemyController enemy)
    {
        _enemies.Add(enemy);
    }

    /// <summary>
    /// Only a listed enemy is counted, so a second removal adds no kill; kills are keyed by
    /// KilledWeaponIndex whatever its value.
    /// </summary>
    public void RemoveEnemy(EnemyController enemy)
    {
        if (!_enemies.Remove(enemy))
        {
            return;
        }

        int weapon = enemy.KilledWeaponIndex;
        _kills[weapon] = (_kills.ContainsKey(weapon) ? _kills[weapon] : 0) + 1;
    }

    /// <summary>
    /// Slow motion starts when the wave has finished spawning, every listed enemy has no health
    /// left and at least one was killed with a weapon index of 0 or more; an empty list does
    /// nothing.
    /// </summary>
    public void CheckForSlowMo()
    {
        if (!_isSpawned)
        {
            return;
        }

        bool weaponKill = false;
        foreach (EnemyController enemy in _enemies)
        {
            if (enemy.Health > 0)
            {
                return;
            }

            weaponKill |= enemy.KilledWeaponIndex >= 0;
        }

        if (weaponKill)
        {
            _slowMoTime = _slowMoDuration;
            UpdateTimeScale();
        }
    }

    public void SwitchEnergyFocus()
    {
        // Turning focus on needs energy unlocked and positive energy and health; turning it off is
        // always allowed.
        if (!_isFocus && (!App.CachedPlayerData.IsEnergyActive || _hero.Energy <= 0 || _hero.Health <= 0))
        {
            return;
        }

        _isFocus = !_isFocus;
        // The animator speeds up by the inverse factor, 2 for 0.5, so the hero keeps a normal
        // real-time pace.
        _hero.GetComponent<Animator>().speed = _isFocus ? 1f / _focusTimeScale : 1f;
        UpdateTimeScale();
    }

    public void Pause()
    {
        _isPaused = !_isPaused;
        _pausePanel.SetActive(_isPaused);
        UpdateTimeScale();
    }

    /// <summary>
    /// Restores full health to hero and antenna and marks the run revived, which costs one overall
    /// rank in Complete.
    /// </summary>
    public void Revive()
    {
        _hero.Heal(_hero.MaxHealth);
        if (Antena != null)
        {
            Antena.Heal(Antena.MaxHealth);
        }

        GameOver = false;
        WasRevived = true;
    }

    private IEnumerator PlayWave(Wave wave, int index)
    {
        // Waves sit side by side: with range 30 and distance 10, wave 2 has centre 80, left 65 and
        // right 95.
        float centre = index * (_waveRange + _waveDistance);
        float left = centre - _waveRange * 0.5f;
        float right = centre + _waveRange * 0.5f;

        // For later waves the right wall moves first, and the camera zone spans from the previous
        // wave (x 60, width 70 in the example). The wave begins once the hero passes a quarter of
        // the range beyond its left edge, 72.5 here.
        if (index > 0)
        {
            _goSign.SetActive(true);
            _hero.RightWall = right;
            SetZone(centre - (_waveRange + _waveDistance) * 0.5f, _waveRange * 2 + _waveDistance);
            while (_hero.transform.position.x < left + _waveRange * 0.25f)
            {
                yield return null;
            }

            _goSign.SetActive(false);
        }

        _hero.LeftWall = left;
        _hero.RightWall = right;
        SetZone(centre, _waveRange);

        yield return ShowDialogs(wave.Dialogs);

        // Each wave replaces the previous antenna; with none configured Antena becomes null and no
        // longer affects defeat.
        if (Antena != null)
        {
            Destroy(Antena.gameObject);
        }

        Antena = wave.HasAntena ? Place(Instantiate(_antenaPrefab), left + _waveRange * 0.15f) : null;
        if (wave.HasAid)
        {
            Place(Instantiate(_aidPrefab), centre + _waveRange * 0.25f);
        }

        // Tentacles are spread evenly: three go at left + 7.5, 15 and 22.5 for range 30. They are
        // not passed to AddEnemy here.
        for (int i = 0; i < wave.TentaclesCount; i++)
        {
            Place(App.CreateEnemy(EnemyType.Tentacle), left + _waveRange * (i + 1) / (wave.TentaclesCount + 1));
        }

        if (wave.InstantElement != null)
        {
            EnemyController enemy = App.CreateEnemy(wave.InstantElement.EnemyType);
            // Either the prefab's own x plus the configured offset from the centre, or the chosen
            // side.
            Place(enemy, wave.UseInstantElementPosition
                ? centre + enemy.transform.position.x + wave.InstantElementPosition
                : wave.InstantElement.FromRightSide ? right : left);
            AddEnemy(enemy);
            if (wave.BossHealthIcon >= 0)
            {
                // Waits one frame before binding the boss bar to the new enemy.
                yield return null;
                _bossHealthBar.Show(enemy, wave.BossHealthIcon);
            }
        }

        foreach (WaveElement element in wave.Elements)
        {
            // Delays are in scaled seconds, so pause and slow motion stretch them; spawning also
            // halts while the game is over.
            yield return new WaitForSeconds(element.Delay);
            while (GameOver)
            {
                yield return null;
            }

            AddEnemy(Place(App.CreateEnemy(element.EnemyType), element.FromRightSide ? right : left));
        }

        // Only now can CheckForSlowMo fire; the wave ends when the list is empty and the game is
        // not over.
        _isSpawned = true;
        while (_enemies.Count > 0 || GameOver)
        {
            yield return null;
        }

        _isSpawned = false;
    }

    private IEnumerator ShowDialogs(List<Dialog> dialogs)
    {
        _dialogPanel.Show(dialogs);
        while (_dialogPanel.IsDialog)
        {
            yield return null;
        }
    }

    private IEnumerator InvokeRoutine(Action action, float time)
    {
        yield return new WaitForSeconds(time);
        action();
    }

    /// <summary>
    /// Each of three ranks counts how many of four thresholds were met (0 to 4), and the overall
    /// rank is their rounded average: 4, 4 and 3 give 3.67, so 4.
    /// </summary>
    private void Complete()
    {
        PlayerData data = App.CachedPlayerData;
        int time = (int)_time;
        int timeRank = CountRanks(i => time <= _level.RankTimes[i]);
        // The style threshold scales with the wave count: bonus 100 and 3 waves need 300, 600, 900
        // and 1200 points.
        int styleRank = CountRanks(i => _styleCalculator.Points >= _level.StyleRankBonus * (i + 1) * _level.Waves.Count);
        int damageRank = CountRanks(i => _hero.TotalDamage <= _level.RankDamages[i]);
        int overall = Mathf.RoundToInt((timeRank + styleRank + damageRank) / 3f);
        if (WasRevived)
        {
            overall = Mathf.Max(0, overall - 1);
        }

        if (!data.LevelRanks.ContainsKey(App.CurrentDifficulty))
        {
            data.LevelRanks.Add(App.CurrentDifficulty, new List<int>());
        }

        List<int> ranks = data.LevelRanks[App.CurrentDifficulty];
        // Pads the list for this difficulty with -1 (never ranked) up to this level's index.
        while (ranks.Count <= App.CurrentGameLevel)
        {
            ranks.Add(-1);
        }

        bool record = overall > ranks[App.CurrentGameLevel];
        // A new best pays the full rank points, otherwise an integer fifth, so 500 becomes 100;
        // the stored rank only rises.
        int points = _level.RankPoints[overall] / (record ? 1 : 5);
        ranks[App.CurrentGameLevel] = Mathf.Max(overall, ranks[App.CurrentGameLevel]);
        data.XpPoints += points;

        foreach (KeyValuePair<int, int> kill in _kills)
        {
            data.DemonsKilled[kill.Key] = Killed(data, kill.Key) + kill.Value;
        }

        int total = 0;
        foreach (int count in data.DemonsKilled.Values)
        {
            total += count;
        }

        int aRanks = 0;
        // Counts levels on this difficulty ranked 3 or higher for the rank achievement.
        foreach (int rank in ranks)
        {
            aRanks += rank >= 3 ? 1 : 0;
        }

        App.ReportAchievement(AchievementType.Kill, total);
        App.ReportAchievement(AchievementType.SwordKill, Killed(data, 0));
        App.ReportAchievement(AchievementType.HammerKill, Killed(data, 1));
        App.ReportAchievement(AchievementType.ScytheKill, Killed(data, 2));
        App.ReportAchievement(_rankAchievements[App.CurrentDifficulty], aRanks);
        App.UpdateAchievementData(data);
        App.SavePlayerData(data);

        _completedWindow.SetData(time, new[] { timeRank, styleRank, damageRank, overall, points }, record, WasRevived, !record, data.XpPoints);
        _completedWindow.Show();
        App.ShowInterstitial();
    }

    private void SetZone(float centre, float range)
    {
        // Visible world width is twice the ortho size times the aspect ratio; the zone shrinks by
        // that width but never below 0.01, so a wave narrower than the view still gets a positive
        // zone.
        float view = 2f * _cameraFollow.OriginOrthoSize * _cameraFollow.Width / _cameraFollow.Height;
        Rect zone = _cameraFollow.Zone;
        _cameraFollow.Zone = new Rect(centre, zone.y, Mathf.Max(0.01f, range - view), zone.height);
    }

    private void UpdateTimeScale()
    {
        // Pause wins over slow motion, which wins over focus.
        Time.timeScale = _isPaused ? 0f : _slowMoTime > 0 ? _slowMoTimeScale : _isFocus ? _focusTimeScale : 1f;
    }

    private static T Place<T>(T item, float x) where T : Component
    {
        Vector3 position = item.transform.position;
        item.transform.position = new Vector3(x, position.y, position.z);
        return item;
    }

    private static int Killed(PlayerData data, int weapon)
    {
        return data.DemonsKilled.ContainsKey(weapon) ? data.DemonsKilled[weapon] : 0;
    }

    /// <summary>
    /// Tests indices 0 to 3, so ranks run from 0 to 4 and the level tables need at least four
    /// entries.
    /// </summary>
    private static int CountRanks(Func<int, bool> isMet)
    {
        int rank = 0;
        for (int i = 0; i < 4; i++)
        {
            rank += isMet(i) ? 1 : 0;
        }

        return rank;
    }
}
