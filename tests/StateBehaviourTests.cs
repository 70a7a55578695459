/*
 * Tests for animator state behaviours acting on a hero. Hero builds a quiet hero with two audio
 * sources and two particle systems under holder objects, then wires the players and a projectile
 * launcher to them by private field name. Play adds a "Test" state of a given length and looping
 * mode, chains it to Stand, attaches the behaviours and starts it. The tests check index choice,
 * timing inside each loop, jump and angle motion that ends or undoes itself, particle facing, and
 * that a dead hero launches nothing.
 */
using UnityEngine;
using Xunit;

public class StateBehaviourTests
{
    private HeroController _hero;
    /// <summary>
    /// There are two of each so a test can tell that a behaviour's _index picked entry 1 and left
    /// entry 0 idle.
    /// </summary>
    private AudioSource[] _audios = new AudioSource[2];
    private ParticleSystem[] _particles = new ParticleSystem[2];

    private Animator Hero()
    {
        _hero = Arena.Quiet();
        GameObject go = _hero.gameObject;
        Host.Build(() =>
        {
            GameObject audios = Parts.Child(go, "Audios");
            GameObject particles = Parts.Child(go, "Particles");
            for (int i = 0; i < 2; i++)
            {
                _audios[i] = Parts.Part<AudioSource>(audios, "Audio " + i);
                // Clips and particles last only 0.1 s, so an isPlaying check passes only shortly
                // after its trigger. This lets the timing test see each trigger separately.
                _audios[i].clip = new AudioClip("Clip", 0.1f);
                _particles[i] = Parts.Part<ParticleSystem>(particles, "Particle " + i);
                _particles[i].duration = 0.1f;
            }
            Parts.Add<AudioSourcePlayer>(go, "_audiosParent", audios.transform);
            Parts.Add<ParticleSystemPlayer>(go, "_particlesParent", particles.transform);
            Parts.Add<ProjectileLauncher>(go, "_emitters", new[] { Prefabs.Emitter(go, 1, new Vector2(10, 0)) });
        });
        return _hero.GetComponent<Animator>();
    }

    private static void Play(Animator animator, float length, bool loop, params StateMachineBehaviour[] behaviours)
    {
        AnimatorState state = animator.runtimeAnimatorController.AddState("Test", length, loop);
        // Stand is the state's next state, so leaving Test has a defined target.
        state.SetNext("Stand");
        foreach (StateMachineBehaviour behaviour in behaviours)
        {
            state.AddBehaviour(behaviour);
        }
        animator.Play("Test");
    }

    private bool Launched()
    {
        // Any FlyingHitElement in the scene counts as a launch.
        return Object.FindObjectsOfType<FlyingHitElement>().Length > 0;
    }

    [Fact]
    public void StateBehavioursActOnTheirPerson()
    {
        Animator animator = Hero();
        // The trigger is set before the test state starts, so the later check can see ResetTrigger
        // clear it.
        animator.SetTrigger("Jump Trigger");
        CameraFollow camera = Game.Instance.CameraFollow;
        camera.Target = _hero.transform;
        camera.IsFollowTarget = true;
        // The camera follows the hero inside a 0.01-sized zone at (0, 4). After ShakeCamera runs,
        // the check expects it more than 0.02 away from that point.
        camera.Zone = new Rect(0, 4, 0.01f, 0.01f);
        Host.Step();
        Play(animator, 1, true, Parts.Set(new PlayAudioSource(), "_index", 1, "_pitch", 1.5f), Parts.Set(new PlayParticleSystem(), "_index", 1),
            new LaunchProjectile(), new ShakeCamera(), Parts.Set(new SetBool(), "_name", "Flag", "_value", true),
            Parts.Set(new SetTrigger(), "_name", "Poke"), Parts.Set(new ResetTrigger(), "_names", new[] { "Jump Trigger" }));
        Host.Run(0.05f);
        Assert.True(_audios[1].isPlaying);
        Assert.Equal(1.5f, _audios[1].pitch);
        Assert.False(_audios[0].isPlaying);
        Assert.True(_particles[1].isPlaying && !_particles[0].isPlaying);
        Assert.True(Launched());
        Assert.True(Vector2.Distance(new Vector2(0, 4), camera.transform.position) > 0.02f);
        Assert.True(animator.GetBool("Flag") && animator.GetBool("Poke"));
        Assert.False(animator.GetBool("Jump Trigger"));
    }

    [Fact]
    public void ActionsWaitForTheirFixedOrNormalizedTimeOncePerLoop()
    {
        Animator animator = Hero();
        // The loop lasts 2 s. Audio waits 0.5 s of fixed time, and particles wait half the
        // normalized length, which is 1 s. The runs reach 0.45, 0.55, 1.05, 2.35, 2.55 and 3.05 s,
        // so each effect plays once in the first loop and both have stopped by 2.35 s. The second
        // loop fires them again at 2.5 s and 3.0 s.
        Play(animator, 2, true, Parts.Set(new PlayAudioSource(), "_time", 0.5f), Parts.Set(new PlayParticleSystem(), "_time", 0.5f, "_fixedTime", false));
        Host.Run(0.45f);
        Assert.False(_audios[0].isPlaying);
        Host.Run(0.1f);
        Assert.True(_audios[0].isPlaying);
        Assert.False(_particles[0].isPlaying);
        Host.Run(0.5f);
        Assert.True(_particles[0].isPlaying);
        Host.Run(1.3f);
        Assert.False(_audios[0].isPlaying || _particles[0].isPlaying);
        Host.Run(0.2f);
        Assert.True(_audios[0].isPlaying);
        Host.Run(0.5f);
        Assert.True(_particles[0].isPlaying);
    }

    [Fact]
    public void JumpLiftsThePersonWhoFallsOnlyOnceItEnds()
    {
        HeroController hero = Arena.Quiet();
        // Jump height 4 over 0.5 s inside a 2 s non-looping state. The hero is between 3.5 and 4
        // at 0.45 s and holds about 4 at 0.55 s, then must be back at 0 within another second.
        Play(hero.GetComponent<Animator>(), 2, false, Parts.Set(new Jump(), "_height", 4, "_duration", 0.5f));
        Host.Run(0.45f);
        Assert.InRange(hero.transform.position.y, 3.5f, 4);
        Host.Run(0.1f);
        Assert.Equal(4, hero.transform.position.y, 0.1f);
        Assert.True(Host.RunUntil(() => hero.transform.position.y == 0, 1));
    }

    [Fact]
    public void SetAngleTurnsThePersonAndBackWhenTheStateEnds()
    {
        HeroController hero = Arena.Quiet();
        // In a 0.5 s looping state the angle reaches 15 degrees at 0.25 s and 30 by 0.75 s. After
        // switching to Stand it turns back at the same rate: 15 at 0.25 s and 0 at 0.75 s.
        Play(hero.GetComponent<Animator>(), 0.5f, true, Parts.Set(new SetAngle(), "_angle", 30));
        Host.Run(0.25f);
        Assert.Equal(15, hero.transform.localEulerAngles.z, 1);
        Host.Run(0.5f);
        Assert.Equal(30, hero.transform.localEulerAngles.z, 1);
        hero.GetComponent<Animator>().Play("Stand");
        Host.Run(0.25f);
        Assert.Equal(15, hero.transform.localEulerAngles.z, 1);
        Host.Run(0.5f);
        Assert.Equal(0, hero.transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void ShootingHeroTurnsToTheKeyHeld()
    {
        HeroController hero = Arena.Quiet();
        // Fire is held first. Pressing left 0.1 s later must flip IsRight within 0.3 s while the
        // hero stays in the Shoot state.
        Host.SetAxis("Fire", 1);
        Host.Run(0.1f);
        Host.SetAxis("Horizontal", -1);
        Assert.True(Host.RunUntil(() => !hero.IsRight, 0.3f));
        Assert.True(Arena.In(hero, "Shoot"));
    }

    [Fact]
    public void ParticlesFaceThePersonAndTheDeadLaunchNothing()
    {
        Animator animator = Hero();
        _hero.IsRight = false;
        // 100 damage drives health below zero. The particle then turns 180 degrees about y to
        // match the left-facing hero and still plays, but no projectile appears.
        _hero.Damage(100, Vector2.zero, false, true);
        Host.RunUntil(() => _hero.Health < 0, 3);
        Play(animator, 1, true, new PlayParticleSystem(), new LaunchProjectile());
        Host.Step();
        Assert.Equal(180, _particles[0].transform.localEulerAngles.y, 1);
        Assert.True(_particles[0].isPlaying);
        Assert.False(Launched());
    }
}
