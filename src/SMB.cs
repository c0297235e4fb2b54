/*
 * Drives idle fallback and flag cleanup for animator states. OnStateEnter stores the animator for
 * stopanim. Once a state has played through, stopanim switches to idle if no movement flag is set.
 * Leaving the Jump or Action state clears that state's flag.
 */
using UnityEngine;

public class SMB : StateMachineBehaviour
{
    /// <summary>
    /// Set only in OnStateEnter, so stopanim needs a state to have been entered first.
    /// </summary>
    private Animator anim;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        anim = animator;
    }
    public void stopanim()
    {
        // For example, when only action is true, all three are false, so idle is set and action is
        // cleared.
        if (!anim.GetBool("idle")&& !anim.GetBool("walk")&& !anim.GetBool("jump"))
        {
            anim.SetBool("walk", false);
            anim.SetBool("idle", true);
            anim.SetBool("jump", false);
            anim.SetBool("action", false);
        }
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // This fires on every update after one full play. Once idle is true, stopanim changes
        // nothing more.
        if (stateInfo.normalizedTime >= 1)
        {
            stopanim();
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("Jump"))
        {
            animator.SetBool("jump", false);
        }
        if (stateInfo.IsName("Action"))
        {
            animator.SetBool("action", false);
        }
    }
}
