/*
 * Wraps the player's Animator and sets its Run, Walk, Jump, FastRun and SlowRun bool parameters.
 * The getters read parameter values, not the state that is playing.
 */
using UnityEngine;

public class PlayerAnimation {
    Animator playerAnim;

    public PlayerAnimation(Animator animator)
    {
        playerAnim = animator;
    }

    public Animator GetAnimator()
    {
        return playerAnim;
    }

    public bool GetCurrentAnimationState(string animationState)
    {
        return playerAnim.GetBool(animationState);
    }

    public float GetAnimationStateFloat(string animationState)
    {
        return playerAnim.GetFloat(animationState);
    }

    /// <summary>
    /// Clears Run, Walk and Jump but leaves FastRun and SlowRun as they were.
    /// </summary>
    public void IdleAnimation()
    {
        playerAnim.SetBool("Run", false);
        playerAnim.SetBool("Walk", false);
        playerAnim.SetBool("Jump", false);
    }

    public void WalkAnimation()
    {
        playerAnim.SetBool("Walk", true);
    }

    public void RunAnimation()
    {
        playerAnim.SetBool("Run", true);
        playerAnim.SetBool("FastRun", false);
        playerAnim.SetBool("SlowRun", false);
    }
    public void JumpAnimation()
    {
        playerAnim.SetBool("Jump", true);
    }
    /// <summary>
    /// FastRun and SlowRun are kept mutually exclusive: setting one clears the other, and
    /// RunAnimation clears both.
    /// </summary>
    public void FastRunAnimation()
    {
        playerAnim.SetBool("FastRun", true);
        playerAnim.SetBool("SlowRun", false);
    }
    public void SlowRunAnimation()
    {
        playerAnim.SetBool("SlowRun", true);
        playerAnim.SetBool("FastRun", false);
    }
}
