/*
 * Tracks one enemy's health each frame, showing it as a fill bar and shaking an icon by the size
 * of each change, then hides itself once health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BossHealthBar : MonoBehaviour
{
	EnemyController _enemy;
	Tweener _tween;
	float _health;
	float _diff;

	[SerializeField] Image _healthBar;
	[SerializeField] Image _iconImage;
	[SerializeField] Sprite[] _icons;

	public void Show(EnemyController enemy, int icon)
	{
		_enemy = enemy;
		_health = _enemy.Health;
		_healthBar.fillAmount = _enemy.Health / _enemy.MaxHealth;
		// An out-of-range icon index is clamped to the first or last sprite.
		icon = Mathf.Clamp(icon, 0, _icons.Length - 1);
		_iconImage.sprite = _icons[icon];
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		_enemy = null;
		gameObject.SetActive(false);
	}

	private void Update()
	{
		if(_enemy == null)
		{
			return;
		}

		_diff = _health - _enemy.Health;
		if(_diff == 0)
		{
			return;
		}

		_health = _enemy.Health;
		_healthBar.fillAmount = _enemy.Health / _enemy.MaxHealth;
		if(_tween != null)
		{
			_tween.Complete();
		}

		// Shake strength grows with the damage: a drop of 3 health gives strength 30.
		_tween = _iconImage.transform.DOShakePosition(0.2f, _diff * 10);
		if( _enemy.Health <= 0)
		{
			Hide();
		}
	}
}
