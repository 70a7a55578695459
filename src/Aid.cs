/*
 * A pickup that heals the hero once the hero comes within 1.5 units. A one-time coroutine swaps
 * the idle particles for heal particles and sound, heals after a short delay, hides the graphics,
 * then destroys the pickup once the heal effect's duration has elapsed.
 */
using System.Collections;
using UnityEngine;

public class Aid : MonoBehaviour
{
    [SerializeField]
    private GameObject _graphics;
    [SerializeField]
    private ParticleSystem _idle;
    [SerializeField]
    private ParticleSystem _heal;
    [SerializeField]
    private AudioSource _sound;
    [SerializeField]
    private int _healAmount = 3;
    [SerializeField]
    private float _graphicsHideTime = 0.5f;

    private HeroController _hero;
    private bool _wasUsed;


    private void Start()
    {
        _hero = Game.Instance.Hero;
    }

    private void Update()
    {
        if (_wasUsed || _hero == null)
        {
            return;
        }

        if (Vector2.Distance(_hero.transform.position, transform.position) <= 1.5f)
        {
            // Set before the coroutine starts so later frames skip the distance check and the heal
            // runs only once.
            _wasUsed = true;
            StartCoroutine(Heal());
        }
    }

    private IEnumerator Heal()
    {
        _idle.Stop();
        _heal.gameObject.SetActive(true);
        _heal.Play();
        _sound.Play();

        yield return new WaitForSeconds(_graphicsHideTime);
        _hero.Heal(_healAmount);
        _graphics.gameObject.SetActive(false);
        yield return new WaitForSeconds(_heal.duration - _graphicsHideTime);

        Destroy(gameObject);
    }
}
