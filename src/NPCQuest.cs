/*
 * An NPC that switches between walking forward and standing idle on a timer. setParameters starts
 * a repeating toggle of isMove. navigate, run from the base physics step while active, plays
 * locomotion and moves forward while isMove is set, and plays idle otherwise.
 */
using UnityEngine;

public class NPCQuest : NPC {

    private Vector3 rotationAngle;

    private float casualMoveSpeed;
    protected bool isMove;
    public void setParameters(float moveSpeed, float walkInterval)
    {
        casualMoveSpeed = moveSpeed;

        rotationAngle.Set(0.0f, 0.5f, 0.0f);

        // The first toggle fires after walkInterval and turns the initial walk into a pause.
        InvokeRepeating("changeMoveStatus", walkInterval, walkInterval);   // changing direction of NPC;;
        isMove = true;
    }

    public override void navigate()
    {
        if (isMove)
        {
            if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
            {
                NPCAnim.locomotionAnimation();
            }

            // Move the NPC forward around the environment
            NPCTransform.Translate(0.0f, 0.0f, casualMoveSpeed * Time.deltaTime);
            
        }
        else
        {
            if(!NPCAnim.currentAnimationEquals("IsIdle"))
            {
                NPCAnim.idleAnimation();
            }
        }
    }

    public virtual void giveChallenge(int areaID)
    {
    }

    public virtual void acceptChallenge(string obj)
    {
    }

    public void changeMoveStatus()
    {
        isMove = !isMove;
        
        if (isMove.Equals(true))
        {
            // iTween.RotateBy counts amounts in full turns, so 0.5 on Y is a 180-degree turn over
            // one second, made each time walking resumes.
            iTween.RotateBy(NPCObject, rotationAngle, 1.0f);
        }
    }
}
