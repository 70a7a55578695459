using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SimpleLocalization;
using SimpleLocalization.Components;
using SimpleLocalization.Models;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Level-complete window that shows a time and a row of rank letters with a point total, then
/// reveals record, death and tip badges one after another. SetData must run before Show, because
/// Show reads which badges SetData activated, hides them, and tweens them back in later. Its
/// buttons lead either to the next level or, after the last level, to the final scene. The hide
/// callback also runs when the window is destroyed by a scene load.
/// </summary>
public class CompletedWindow : BaseLevelEndWindow
{
	[SerializeField] float _textsTime = 0.5f; 
	[Space(10)]
	[SerializeField] Text _headerText;
	[SerializeField] Color[] _rankColors;
	[SerializeField] Text[] _texts;
	[SerializeField] Text[] _values;
	[SerializeField] GameObject _record;
	[SerializeField] GameObject _death;
	[SerializeField] GameObject _recordTip;
	[SerializeField] Button _nextLevelButton;
	[SerializeField] AudioSource _rankAudio;

	protected override void Awake()
	{
		base.Awake();

		// On the last level, both exit and next go to the final scene, and the base exit listener
		// is removed first.
		if(App.CurrentGameLevel == App.GetCurrentGameLevels().Count -1)
		{
			_exitButton.onClick.RemoveAllListeners();
			_exitButton.onClick.AddListener(() => SceneLoader.LoadScene("Final Cartoons"));
			_nextLevelButton.onClick.AddListener(() => SceneLoader.LoadScene("Final Cartoons"));
		}
		else
		{
			_nextLevelButton.onClick.AddListener(() =>
			{
				// Moving on raises the level index and clears the attempt count, and disabling the
				// button blocks repeated clicks while the scene loads.
				App.CurrentGameLevel++;
				SceneLoader.LoadScene("Game");
				_nextLevelButton.enabled = false;
				App.LevelAtempts = 0;
			});
		}

		InputModeChecker.InputChanged += OnInputChanged;
	}

	private void OnDestroy()
	{
		InputModeChecker.InputChanged -= OnInputChanged;
		// Loading a scene destroys the window without Hide, so the callback is invoked here.
		if(_onHideAction != null)
		{
			_onHideAction();
		}
	}

	public override void Show(UnityAction onHideAction = null)
	{
		base.Show(onHideAction);

		OnInputChanged(InputModeChecker.InputMode);

		_headerText.text = (App.CurrentGameLevel + 1) + " " + _headerText.text;

		for (int i = 0; i < _texts.Length; i++)
		{
			_texts[i].gameObject.SetActive(false);
			_values[i].gameObject.SetActive(false);
		}

		// Badge states set by SetData are read before hiding them, so each one can be revealed
		// later only if it was set.
		bool wasRecord = _record.activeSelf;
		bool wasDeath = _death.activeSelf;
		bool wasRecordTip = _recordTip.activeSelf;

		_record.SetActive(false);
		_death.SetActive(false);
		_recordTip.SetActive(false);

		for (int i = 0; i < _texts.Length; i++)
		{
			// The index is copied so that each callback refers to its own row and not to the final
			// loop value.
			int index = i;
			// From() tweens from alpha 0 and a 200-unit side offset to the current layout. Row i
			// starts at textsTime*(i+1), so with 0.5s the rows start at 0.5s, 1.0s, 1.5s and so
			// on.
			_texts[i].DOFade(0, _textsTime).From().SetEase(Ease.InCubic).SetDelay(_textsTime * (i + 1));
			_texts[i].transform.DOLocalMoveX(-200, _textsTime).From(true).SetEase(Ease.InCubic).SetDelay(_textsTime * (i + 1)).OnStart(() =>
			{
				_texts[index].gameObject.SetActive(true);
			});
			_values[i].DOFade(0, _textsTime).From().SetEase(Ease.InCubic).SetDelay(_textsTime * (i + 1));
			_values[i].transform.DOLocalMoveX(200, _textsTime).From(true).SetEase(Ease.InCubic).SetDelay(_textsTime * (i + 1)).OnStart(() =>
			{
				_values[index].gameObject.SetActive(true);
			}).OnComplete(() =>
			{
				_values[index].transform.DOShakePosition(_textsTime * 0.5f, 20);
				_rankAudio.Play();
			});
		}

		if (wasRecord)
		{
			// The record and death badges appear at five times textsTime, and the tip at six
			// times.
			_record.transform.DOShakePosition(_textsTime, 10).SetDelay(_textsTime*5).OnStart(() =>
			{
				_record.SetActive(true);
			});
		}
		if (wasDeath)
		{
			_death.transform.DOShakePosition(_textsTime, 10).SetDelay(_textsTime * 5).OnStart(() =>
			{
				_death.SetActive(true);
			});
		}
		if (wasRecordTip)
		{
			_recordTip.transform.DOScaleY(0, _textsTime).From().SetEase(Ease.OutCubic).SetDelay(_textsTime * 6).OnStart(() =>
			{
				_recordTip.SetActive(true);
			});
		}
	}

	public void SetData(int time, int[] data, bool record, bool death, bool recordTip, int totalPoints)
	{
		// Seconds are formatted as minutes and padded seconds, so 125 becomes 2:05.
		_texts[0].text = Sl.GetValue("Time") + " <" + time/60 + ":" + (time%60).ToString("00") + ">";
		for (int i = 0; i < _values.Length; i++)
		{
			if(i == _values.Length - 1)
			{
				// The last value shows its raw number, followed by the total points in a smaller
				// size.
				_values[i].text =  data[i] + "<size=36> (" + totalPoints + ")</size>";
				continue;
			}
			// Each rank number picks a letter from DCBAS and a colour at the same index, so 0
			// gives D and 4 gives S.
			_values[i].text = "DCBAS"[data[i]].ToString();
			_values[i].color = _rankColors[data[i]];
		}
		_record.SetActive(record);
		_death.SetActive(death);
		_recordTip.SetActive(recordTip);
	}

	/// <summary>
	/// In keyboard mode, focus goes to the next-level button, or to exit when the level index is
	/// past the level list, in which case the next button is hidden.
	/// </summary>
	void OnInputChanged(InputMode mode)
	{
		if(App.CurrentGameLevel >= App.GetCurrentGameLevels().Count)
		{
			_nextLevelButton.gameObject.SetActive(false);
			if(mode == InputMode.Keys)
			{
				_exitButton.Select();
			}
			return;
		}

		if( mode == InputMode.Keys)
		{
			_nextLevelButton.Select();
		}
	}
}
