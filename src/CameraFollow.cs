/*
 * Moves an orthographic camera smoothly toward a target, scaled by a per-axis multiplier and
 * offset and clamped to an optional zone, adding shake while a DOTween shake plays. The
 * orthographic size eases toward a zoom-out that grows with the distance moved this frame, times
 * OrthoZoom. Awake fixes the base size that Update, the clamp and SetPositionToTarget measure
 * against.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private Transform _target;
    [SerializeField]
    private bool _isFollowTarget;
    [SerializeField]
    private bool _matchWidth;
    [SerializeField]
    private float _time = 0.1f;
    [SerializeField]
    private float _zoom = 0.1f;
    [SerializeField]
    private Vector2 _multiplier = Vector2.one;
    [SerializeField]
    private Vector2 _offset = Vector2.zero;
    [SerializeField]
    private Rect _zone = new Rect(0, 0, 0, 0);

    private Transform _transform;
    private Camera _camera;

    private Vector3 _velocity;
    private Vector3 _newPosition;
    private Vector3 _targetPosition;

    private float _distance;
    private float _zoneScale;

    private float _newOrtho;
    private float _orthoVelocity;

    private Vector3 _vignetteScale;

    private Vector3 _shakeVector;
    private Tweener _tween;


    public int Width
    {
        get { return _camera.pixelWidth; }
    }

    public int Height
    {
        get { return _camera.pixelHeight; }
    }

    public float OrthoSize
    {
        get { return _camera.orthographicSize; }
        private set { _camera.orthographicSize = value; }
    }

    public float OriginOrthoSize
    {
        get;
        private set;
    }

    public float OrthoZoom
    {
        get;
        set;
    }

    public Transform Target
    {
        get { return _target; }
        set { _target = value; }
    }

    public bool IsFollowTarget
    {
        get { return _isFollowTarget; }
        set { _isFollowTarget = value; }
    }

    public Rect Zone
    {
        get { return _zone; }
        set { _zone = value; }
    }

    public float Time
    {
        get { return _time; }
        set { _time = value; }
    }


    private void Awake()
    {
        _transform = transform;
        _camera = GetComponent<Camera>();

        if (_matchWidth)
        {
            // Keeps a 16:9 layout's visible width. On a 4:3 screen the size grows by 1.333, so 5
            // becomes 6.67 after rounding to two decimals.
            OrthoSize *= 16f / 9f / _camera.aspect;
            OrthoSize = Mathf.RoundToInt(OrthoSize * 100) / 100f;
        }

        OriginOrthoSize = OrthoSize;
        OrthoZoom = 1;
    }

    private void Update()
    {
        if (_target == null || !IsFollowTarget)
        {
            return;
        }

        _targetPosition = _target.position;
        _targetPosition.x *= _multiplier.x;
        _targetPosition.y *= _multiplier.y;
        _targetPosition += (Vector3) _offset;

        _newPosition = Vector3.SmoothDamp(_transform.position, _targetPosition, ref _velocity, _time);

        if (_zone.width > 0 || _zone.height > 0)
        {
            // Zooming out makes this scale drop below 1, which shrinks the zone's half-extents.
            // For example, size 6 against 5 limits a 20-wide zone to ±8.33.
            _zoneScale = OriginOrthoSize / OrthoSize;
            _newPosition = new Vector3(
                Mathf.Clamp(_newPosition.x, _zone.position.x - _zone.width * 0.5f * _zoneScale,
                    _zone.position.x + _zone.width * 0.5f * _zoneScale),
                Mathf.Clamp(_newPosition.y, _zone.position.y - _zone.height * 0.5f * _zoneScale,
                    _zone.position.y + _zone.height * 0.5f * _zoneScale));
        }

        // The clamp builds a vector with z = 0, so the camera depth is restored here.
        _newPosition.z = _transform.position.z;
        
        //Shake
        if (_tween != null && _tween.IsPlaying())
        {
            // The shake vector is scaled by deltaTime and added after smoothing, so the next
            // frame's SmoothDamp starts from the shaken position.
            _newPosition += new Vector3(_shakeVector.x, _shakeVector.y) * UnityEngine.Time.deltaTime;
        }
        
        //Zoom out
        _distance = ((Vector2)(_transform.position - _newPosition)).magnitude;
        _newOrtho = OriginOrthoSize * (1 + _distance * _zoom) * OrthoZoom;

        OrthoSize = Mathf.SmoothDamp(OrthoSize, _newOrtho, ref _orthoVelocity, _time);


        _transform.position = _newPosition;
    }

    public void SetPositionToTarget()
    {
        if (_target == null)
        {
            return;
        }

        _newPosition = _target.position;
        _newPosition.z = _transform.position.z;
        _transform.position = _newPosition;
        OrthoSize = OriginOrthoSize;
    }
    
    public void Shake(float duration, float strength)
    {
        if (_tween != null)
        {
            // Completes the running shake before replacing the tween.
            _tween.Complete();
        }
        
        // Vibrato is 120 and randomness 90, and strength is multiplied by 120. At 60 fps, strength
        // 0.25 therefore gives at most 30 × 1/60 = 0.5 units per frame after Update's deltaTime
        // scaling.
        _tween = DOTween.Shake(() => _shakeVector, value => _shakeVector = value, duration, strength * 120, 120, 90, true);
    }

    private void OnDrawGizmosSelected()
    {
        if (_zone.width <= 0 && _zone.height <= 0)
        {
            return;
        }

        Gizmos.DrawWireCube(_zone.position, new Vector3(_zone.width, _zone.height));
    }
}
