/*
 * State action that fires projectile _index from the object's ProjectileLauncher. It is skipped
 * when there is no launcher, or when a person controller exists with zero or negative health.
 */
using UnityEngine;

public class LaunchProjectile : BaseStateAction
{
    [SerializeField]
    private int _index;


    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var projectileLauncher = animator.GetComponent<ProjectileLauncher>();
        if (projectileLauncher == null)
        {
            return;
        }

        var hero = animator.GetComponent<BasePersonController>();
        if (hero != null && hero.Health <= 0)
        {
            return;
        }

        projectileLauncher.Launch(_index);
    }
}
