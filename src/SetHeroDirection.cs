/*
 * Turns the hero toward the single direction key held. With both keys, neither key, or the hero
 * already facing that way, nothing changes.
 */
using UnityEngine;

public class SetHeroDirection : BaseStateAction
{
    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var hero = animator.GetComponent<HeroController>();
        if (hero == null)
        {
            return;
        }

        if (hero.LeftKey && !hero.RightKey && hero.IsRight)
        {
            hero.IsRight = false;
        }
        else if (!hero.LeftKey && hero.RightKey && !hero.IsRight)
        {
            hero.IsRight = true;
        }
    }
}
