/*
 * Base for the end-of-level windows: it wires the exit and restart buttons to scene loads, and
 * animates the window open and closed with DOTween. Show fades in a black backdrop, scales up the
 * window and header, and plays a sound. Hide reverses this and then deactivates the object.
 * Subclasses extend Awake and Show, and the hide callback handed to Show is kept in a shared
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SimpleLocalization;
using SimpleLocalization.Components;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public abstract class BaseLevelEndWindow : MonoBehaviour
{
	protected UnityAction _onHideAction;
	
	[SerializeField] protected float _showTime = 0.5f;
	[SerializeField] protected Image _black;
	[SerializeField] protected Transform _window;
	[SerializeField] protected Transform _header;
	[SerializeField] protected Button _exitButton;
	[SerializeField] protected Button _restartButton;
	[SerializeField] protected AudioSource _audio;

	protected Tweener _tween;
	float _blackAlpha;

	/// <summary>
	/// Exit always loads the Menu scene and restart loads the Game scene, and subclasses may
	/// replace these listeners after calling base.
	/// </summary>
	protected virtual void Awake()
	{
		_exitButton.onClick.AddListener(() => SceneLoader.LoadScene("Menu"));
		_restartButton.onClick.AddListener(() => SceneLoader.LoadScene("Game"));
	}

	public virtual void Show(UnityAction onHideAction = null)
	{
		// A second Show while the window is open is ignored, so the stored hide callback is not
		// overwritten.
		if(gameObject.activeSelf)
		{
			return;
		}

		_onHideAction = onHideAction;
		gameObject.SetActive(true);

		// The backdrop's authored alpha is cached on the first Show because it is zeroed below, so
		// later shows fade back to it.
		if(_blackAlpha == 0)
		{
			_blackAlpha = _black.color.a;
		}

		// Tweens created while this flag is true keep running when Time.timeScale is zero, and it
		// is reset afterwards so other tweens are unaffected.
		DOTween.defaultTimeScaleIndependent = true;
		_black.color = new Color(_black.color.r, _black.color.g, _black.color.b, 0);
		_black.DOFade(_blackAlpha, _showTime);
		_window.localScale = Vector3.zero;
		_tween = _window.DOScale(1, _showTime).SetEase(Ease.OutBack);
		if(_header != null)
		{
			_header.localScale = new Vector3(0, 1, 1);
			// The header stretches out after half the show time, which is 0.25s with the default
			// 0.5s.
			_header.DOScaleX(1, _showTime).SetEase(Ease.OutBack).SetDelay(_showTime * 0.5f);
		}

		DOTween.defaultTimeScaleIndependent = false;

		if(_audio != null)
		{
			_audio.Play();
		}
	}

	public virtual void Hide()
	{
		if(!gameObject.activeSelf)
		{
			return;
		}

		DOTween.defaultTimeScaleIndependent = true;
		_black.DOFade(0, _showTime);
		_tween = _window.DOScale(0, _showTime).SetEase(Ease.InCubic).OnComplete(() =>
		{
			gameObject.SetActive(false);
		});
		if(_audio != null)
		{
			float volume = _audio.volume;
			// Volume is faded over 0.35s, then the source is stopped and its volume restored for
			// the next Show.
			_audio.DOFade(0, 0.35f).OnComplete(() =>
			{
				_audio.Stop();
				_audio.volume = volume;
			});
		}

		DOTween.defaultTimeScaleIndependent = false;
		// The callback runs right away, while the close animation is still playing.
		if(_onHideAction != null)
		{
			_onHideAction();
		}
	}
}
