/*
 * Wraps an Animator and drives NPC animation only through named parameters. idleAnimation and
 * locomotionAnimation turn one of the pair on and clear IsAttack. The query methods read a
 * parameter's value, not the state that is actually playing.
 */
using UnityEngine;

public class NPCAnimation {
    
    private Animator NPCAnim;

	public NPCAnimation(Animator animator)
    {
        NPCAnim = animator;
    }

    public void turnOnAnimator()
    {
        NPCAnim.enabled = true;
    }

    public void turnOffAnimator()
    {
        NPCAnim.enabled = false;
    }

    public bool currentAnimationEquals(string animationState)
    {
        // Reads the bool parameter of that name, so it reports what was last set, not which state
        // the Animator is in now.
        return NPCAnim.GetBool(animationState);
    }

    public float currentAnimationBlendEquals(string animationState)
    {
        return NPCAnim.GetFloat(animationState);
    }

    public void idleAnimation()
    {
        NPCAnim.SetBool("IsIdle", true);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void locomotionAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void moveAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        // Sets IsMove without clearing IsLocomotion, so a locomotion flag set earlier stays on.
        NPCAnim.SetBool("IsMove", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void setLocomotionSpeed(float speed)
    {
        NPCAnim.SetFloat("Speed", speed);
    }

    public void attackAnimation()
    {
        NPCAnim.SetTrigger("IsAttack");
    }

    public void deathAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
        NPCAnim.SetBool("IsDeath", true);
    }

    private bool isAnimationAvailable(string layerName, string animationName)
    {
        return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
    }
}
