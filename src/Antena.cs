/*
 * Makes a person beep at an interval tied to its remaining health, mutes the beep while it is more
 * than 20 units horizontally from the camera follower, and scales incoming damage by difficulty
 * before the base damage handling. Its Update replaces the base Update entirely, so the base
 * movement, sleep and looped-damage logic does not run here.
 */
using System.Collections;
using UnityEngine;

public class Antena : BasePersonController {

    [SerializeField]
    [Space(10)]
    private AudioSource _beepAudio;



    private void Start() {
        StartCoroutine(Beep());
    }

    protected override void Update() {
        _animator.SetFloat("Health Amount", Health / MaxHealth);

        if (_beepAudio.enabled) {
            if (Mathf.Abs(transform.position.x - Game.Instance.CameraFollow.transform.position.x) > 20) {
                _beepAudio.enabled = false;
            }
        } else {
            if (Mathf.Abs(transform.position.x - Game.Instance.CameraFollow.transform.position.x) < 20) {
                _beepAudio.enabled = true;
            }
        }
    }

    public override DamageResult Damage(float damage, Vector2 push, bool groundBounce, bool isRightAttack, int weaponIndex = -1) {
        // Easy and any other difficulty halve the damage, Normal keeps it, and Hard doubles it, so
        // a hit of 10 becomes 20 on Hard.
        float diff = 0.5f;

        if (App.CurrentDifficulty == App.Difficulty.Normal) {
            diff = 1;
        } else if (App.CurrentDifficulty == App.Difficulty.Hard) {
            diff = 2;
        }

        return base.Damage(damage * diff, push, groundBounce, isRightAttack, weaponIndex);
    }

    private IEnumerator Beep() {
        while (true) {
            // The interval is 2 * Health / MaxHealth seconds: 2 s at full health, 0.5 s at a
            // quarter. At zero health the wait is zero, and the end-of-frame yield keeps the loop
            // from running again within the same frame.
            yield return new WaitForSeconds(2 * Health / MaxHealth);
            if (Health <= 0 || _beepAudio.enabled == false) {
                yield return new WaitForEndOfFrame();
            } else {
                _beepAudio.Play();
            }
        }
    }
}
