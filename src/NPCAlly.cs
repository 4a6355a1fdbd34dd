/*
 * An NPC that wanders, follows or flees the player by pushing its Rigidbody forward at one of
 * three speeds given to setParameters. navigate is called from the base class's physics step while
 * the NPC is active and walks it in a slow circle. Outside callers drive goAway and followPlayer.
 * Animator parameters are touched only after useAnimator(true).
 */
using UnityEngine;

public class NPCAlly : NPC {

    private float casualMoveSpeed;
    private float followMoveSpeed;
    private float escapeMoveSpeed;

    protected float turnSpeed;
    protected Vector3 turnAngle;

    private bool isAnimatorPresent;

    public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed)
    {
        casualMoveSpeed = casualSpeed;
        followMoveSpeed = followSpeed;
        escapeMoveSpeed = escapeSpeed;

        this.turnSpeed = turnSpeed;

        turnAngle.Set(0.0f, 30.0f, 0.0f);
    }

    public override void navigate()
    {
        if (isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion") )
        {
            NPCAnim.locomotionAnimation();
        }

        // Move the NPC forward around the environment
        NPCRigidbody.MovePosition(NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);

        // turnAngle normalizes to (0,1,0), so its 30 only picks the axis. Each physics step turns
        // turnSpeed degrees about Y, not scaled by time: turnSpeed 2 gives 2 degrees per step.
        NPCRigidbody.MoveRotation(NPCRigidbody.rotation * Quaternion.Euler(turnAngle.normalized * turnSpeed));
    }

    public void goAway()
    {
        if (isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion"))
        {
            NPCAnim.locomotionAnimation();
        }

        NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
    }

    public void followPlayer()
    {
        if (isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion"))
        {
            NPCAnim.locomotionAnimation();
        }
        
        // playerTransform is set only by getPlayer, which must have run before this is called.
        UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);

        NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
    }

    public void useAnimator(bool toggle)
    {
        isAnimatorPresent = toggle;
    }
}
