/*
 * Builds the level backdrop once. Create caches the game, the wave count and an aspect correction,
 * then tiles the ground across the whole wave area, colours the underground, and scatters each
 * layer's random sprites with Parallax components. LateUpdate then keeps the optional effects
 * object under the camera horizontally. LateUpdate does nothing until Create has run, because it
 * returns while the game reference is null.
 */
using System;
using UnityEngine;

public class Background : MonoBehaviour
{
    /// <summary>
    /// Per-layer settings: sprites are picked at random, and spritesObjects holds an optional
    /// prefab per sprite index. minX..maxX is the gap between sprites. angleSpriteIndex, when not
    /// -1, restricts random rotation to that one sprite index.
    /// </summary>
    [Serializable]
    private class Layer
    {
        public Sprite[] sprites;

        public GameObject[] spritesObjects;

        public float minX;
        public float maxX;
        public float minY;
        public float maxY;

        public float parallax;

        public float minAngle;
        public float maxAngle;

        public bool randomFlip;

        public bool matchCamera;

        public float xScale = 1;

        public int angleSpriteIndex = -1;
    }

    [Space(10, order = 0)]

    [SerializeField]
    private Sprite _groundSprite;
    [SerializeField]
    private float _groundY;
    [SerializeField]
    private float _groundZ;
    [SerializeField]
    private Sprite _upGroundSprite;
    [SerializeField]
    private float _upGroundY;
    [SerializeField]
    private float _upGroundZ;
    [SerializeField]
    private GameObject _fx;
    [SerializeField]
    private bool _fxMatchCamera;

    [Space(10, order = 0)]

    [SerializeField]
    private Layer[] _layers;
    [SerializeField]
    private int _sortingOrder = -100;
    [SerializeField]
    private float _parallaxZ = 15;
    [SerializeField]
    private Color _undergroundColor = Color.black;

    private Game _game;
    private int _waves;

    private float _aspectDiff;


    private void LateUpdate()
    {
        if (_fx == null || _game == null)
        {
            return;
        }

        _fx.transform.position = new Vector3(_game.CameraFollow.transform.position.x, _fx.transform.position.y,
            _fx.transform.position.z);
    }

    public void Create(int waves)
    {
        // The cached game acts as a guard, so repeated calls build nothing more.
        if (_game != null)
        {
            return;
        }

        _game = Game.Instance;
        _waves = waves;
        // 16:9 divided by the screen aspect, then moved halfway back toward 1. On a 4:3 screen,
        // 1.778 / 1.333 = 1.333, and subtracting 0.167 gives about 1.167.
        _aspectDiff = 16f / 9f / Camera.main.aspect;
        _aspectDiff -= (_aspectDiff - 1) * 0.5f;

        CreateFloor();

        _game.Underground.color = _undergroundColor;

        for (int i = 0; i < _layers.Length; i++)
        {
            CreateLayer(_layers[i]);
        }

        if (_fx != null && _fxMatchCamera)
        {
            _fx.transform.position = new Vector3(_fx.transform.position.x, _fx.transform.position.y * _aspectDiff,
                _fx.transform.position.z);
        }
    }

    private GameObject CreateSprite(Sprite sprite, Vector3 position, bool flip = false, float angle = 0, bool ignoreOrder = false)
    {
        var g = new GameObject(sprite.name);
        var r = g.AddComponent<SpriteRenderer>();
        r.sprite = sprite;
        // CreateLayer passes ignoreOrder for layers with negative parallax, which puts them at
        // sorting order 0 instead of the configured back order.
        r.sortingOrder = ignoreOrder ? 0 : _sortingOrder;
        g.transform.position = position;
        g.transform.parent = transform;
        g.transform.eulerAngles = new Vector3(0, flip ? 180 : 0, angle);

        return g;
    }

    private void CreateFloor()
    {
        // Pixel width times 0.01 gives the tile step in world units.
        float w = _groundSprite.rect.width * 0.01f;

        CreateSprite(_groundSprite, new Vector3(0, _groundY, _groundZ));
        CreateSprite(_upGroundSprite, new Vector3(0, _upGroundY, _upGroundZ));

        // Left tiles cover half a wave range. With range 20 and width 4, count is 2.5, so tiles
        // are made for i = 0, 1 and 2.
        float count = _game.WaveRange * 0.5f/ w;
        for (int i = 0; i < count; i++)
        {
            CreateSprite(_groundSprite, new Vector3(-(i + 1) * w, _groundY, _groundZ), i % 2 == 0);
            CreateSprite(_upGroundSprite, new Vector3(-(i + 1) * w, _upGroundY, _upGroundZ),
                UnityEngine.Random.value > 0.5f);
        }

        // Right tiles reach the far edge of the last wave. With 3 waves, range 20 and distance 10,
        // this is (20 × 2.5 + 10 × 2) / w = 70 / w.
        double rightCount = ((double)_game.WaveRange * (_waves - 0.5) + (double)_game.WaveDistance * (_waves - 1)) / w;
        for (int i = 0; i < rightCount; i++)
        {
            CreateSprite(_groundSprite, new Vector3((i + 1) * w, _groundY, _groundZ), i % 2 == 0);
            CreateSprite(_upGroundSprite, new Vector3((i + 1) * w, _upGroundY, _upGroundZ),
                UnityEngine.Random.value > 0.5f);
        }
    }

    private void CreateLayer(Layer layer)
    {
        if (layer.sprites.Length == 0)
        {
            return;
        }

        // Layers start 0.6 of a wave range left of zero and run to the end of all waves and gaps.
        // xScale then stretches only the right end.
        float xMin = -_game.WaveRange * 0.6f;
        float xMax = xMin + _game.WaveRange * _waves + _game.WaveDistance * (_waves - 1);

        xMax *= layer.xScale;

        // x moves forward only by the random gap, so the loop ends only if minX and maxX are
        // positive.
        for (float x = xMin; x < xMax;)
        {
            int i = UnityEngine.Random.Range(0, layer.sprites.Length);
            GameObject g = CreateSprite(layer.sprites[i],
                new Vector3(x, UnityEngine.Random.Range(layer.minY, layer.maxY) * (layer.matchCamera ? _aspectDiff : 1)),
                layer.randomFlip && UnityEngine.Random.value > 0.5f,
                layer.angleSpriteIndex == -1 || layer.angleSpriteIndex == i
                    ? UnityEngine.Random.Range(layer.minAngle, layer.maxAngle)
                    : 0, layer.parallax < 0);
            Parallax p = g.AddComponent<Parallax>();
            p.Strength = layer.parallax;
            p.ZCoeff = _parallaxZ;

            // Prefabs pair with sprites by index; each copy sits at its sprite's origin as a child
            // of it.
            if (i < layer.spritesObjects.Length)
            {
                var go = layer.spritesObjects[i];

                if (go != null)
                {
                    var g2 = Instantiate(go);
                    g2.transform.parent = g.transform;
                    g2.transform.localPosition = Vector3.zero;
                    g2.transform.localRotation = Quaternion.identity;

                    g2.SetActive(true);
                }
            }

            x += UnityEngine.Random.Range(layer.minX, layer.maxX);
        }
    }
}
