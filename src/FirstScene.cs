/*
 * Splash sequence that initialises the app and DOTween, fades in a logo while it slowly grows,
 * fades it out, then does the same for a tip sprite and text before loading the menu. With the
 * defaults of 0.5s delay, 1s fade and 1s hold, the menu loads after about 6.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class FirstScene : MonoBehaviour
{
	[SerializeField] SpriteRenderer _logo;
	[SerializeField] SpriteRenderer _tip;
	[SerializeField] Text _tipText;
	[SerializeField] float _logoShowDelay = 0.5f;
	[SerializeField] float _logoShowTime = 1f;
	[SerializeField] float _logoStandTime = 1f;

	IEnumerator Start()
	{
		App.Init();
		DOTween.Init();

		// Everything starts fully transparent, and the text keeps its own RGB.
		_logo.color = new Color(1, 1, 1, 0);
		_tip.color = new Color(1, 1, 1, 0);
		_tipText.color = new Color(_tipText.color.r, _tipText.color.g, _tipText.color.b, 0);
		
		yield return new WaitForSeconds(_logoShowDelay);
		// The relative scale of +0.1 runs for fade-in, hold and fade-out together, which is 3s
		// with the defaults, so the logo keeps growing until it is gone.
		_logo.transform.DOScale(0.1f, _logoShowTime*2+_logoStandTime).SetRelative().SetEase(Ease.Linear);
		_logo.DOColor(Color.white, _logoShowTime).SetEase(Ease.Linear);
		// The wait covers the fade-in plus the hold before the fade-out starts.
		yield return new WaitForSeconds(_logoShowTime + _logoStandTime);
		_logo.DOColor(new Color(1, 1, 1, 0), _logoShowTime).SetEase(Ease.Linear);
		yield return new WaitForSeconds(_logoShowTime);

		_tip.DOColor(Color.white, _logoShowTime).SetEase(Ease.Linear);
		_tipText.DOColor(new Color(_tipText.color.r, _tipText.color.g, _tipText.color.b, 1), _logoShowTime).SetEase(Ease.Linear);
		yield return new WaitForSeconds(_logoShowTime + _logoStandTime);
		_tip.DOColor(new Color(1, 1, 1, 0), _logoShowTime).SetEase(Ease.Linear);
		_tipText.DOColor(new Color(_tipText.color.r, _tipText.color.g, _tipText.color.b, 0), _logoShowTime).SetEase(Ease.Linear);
		yield return new WaitForSeconds(_logoShowTime);
		
		SceneManager.LoadScene("Menu");
	}
}
