/*
 * Defeat window that can offer one rewarded-video revive per game. When the video's callback fires
 * it only sets a flag, and Update then revives the player and closes the window on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SimpleLocalization;
using SimpleLocalization.Components;
using SimpleLocalization.Models;

public class DefeatedWindow : BaseLevelEndWindow
{
	bool _needToHide;

	[SerializeField] [Space(10)] Text _text;
	[SerializeField] Text _tipText;
	[SerializeField] Button _videoButton;

	protected override void Awake()
	{
		base.Awake();

		// The callback only raises a flag, and the revive and Hide are carried out from Update.
		_videoButton.onClick.AddListener(() => App.ShowRewarded(() => _needToHide = true));
		InputModeChecker.InputChanged += OnInputChanged;
	}

	private void Update()
	{
		if(!_needToHide)
		{
			return;
		}

		Game.Instance.Revive();
		Hide();
		_needToHide = false;
	}

	private void OnDestroy()
	{
		InputModeChecker.InputChanged -= OnInputChanged;
	}

	public override void Show(UnityAction onHideAction = null)
	{
		base.Show(onHideAction);
		OnInputChanged(InputModeChecker.InputMode);

		// After a revive, the video button and tip are hidden, and the body text is replaced with
		// the defeat tip.
		_videoButton.gameObject.SetActive(!Game.Instance.WasRevived);
		_tipText.gameObject.SetActive(_videoButton.gameObject.activeSelf);
		if (Game.Instance.WasRevived)
		{
			_text.text = Sl.GetValue("Defeat Tip");
		}


		if (!_videoButton.gameObject.activeSelf)
		{
			return;
		}

		_videoButton.interactable = App.IsRewardedReady();
		// If no ad is ready, the button is greyed out along with its first child image, and its
		// animation is stopped.
		if (!_videoButton.interactable)
		{
			_videoButton.GetComponent<Animator>().enabled = false;
			_videoButton.GetComponent<Image>().color = Color.gray;
			_videoButton.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
		}
	}

	void OnInputChanged(InputMode mode)
	{
		if( mode == InputMode.Keys)
		{
			// In keyboard mode, restart takes focus.
			_restartButton.Select();
		}
	}
}
