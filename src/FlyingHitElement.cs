/*
 * Hit element that is launched off its owner, flies in a straight line in world space while
 * optionally spinning, and resets to its original parent, position and scale once it has gone its
 * range. Launching also launches any chained elements.
 */
using UnityEngine;

public class FlyingHitElement : HitElement
{
	bool _inited;
	Transform _initParent;
	Vector3 _initPosition;
	Vector3 _initScale;
	Vector3 _launchPosition;
	Vector2 _launchSpeed;

	[SerializeField] [Space(10)] Vector2 _speed = new Vector2(10, 0);
	[SerializeField] float _range = 15;
	[SerializeField] float _rotation;
	[SerializeField] FlyingHitElement [] _launcHitElements;

	/// <summary>
	/// The spin direction follows the sign of the horizontal speed, so mirrored shots spin the
	/// other way.
	/// </summary>
	protected override void Update()
	{
		base.Update();

		transform.Translate(_launchSpeed * Time.deltaTime, Space.World);
		if(_rotation != 0)
		{
			transform.Rotate(new Vector3(0, 0, _rotation*Mathf.Sign(_launchSpeed.x) * Time.deltaTime));
		}

		if (!gameObject.activeSelf || Vector3.Distance(_launchPosition, transform.position) < _range)
		{
			return;
		}
		
		// After it travels the range, 15 units by default, the element is hidden and put back
		// where Init recorded it so it can be launched again.
		gameObject.SetActive(false);
		transform.parent = _initParent;
		transform.localPosition = _initPosition;
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = _initScale;
	}

	public void Launch()
	{
		Init();
		gameObject.SetActive(true);
		transform.parent = null;
		_launchPosition = transform.position;
		// The horizontal speed is negated when the owner faces left, then turned by the element's
		// current rotation.
		_launchSpeed = transform.rotation * new Vector2(OwnerPerson.IsRight ? _speed.x : -_speed.x, _speed.y);

		for (int i = 0; i < _launcHitElements.Length; i++)
		{
			_launcHitElements[i].Launch();
		}
	}

	private void Init()
	{
		// The starting parent, position and scale are recorded only on the first launch, while the
		// element is still attached.
		if (_inited)
		{
			return;
		}

		_inited = true;
		_initParent = transform.parent;
		_initPosition = transform.localPosition;
		_initScale = transform.localScale;
	}
}
