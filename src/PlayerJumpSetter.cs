/*
 * Picks the Animator controller for the selected horse once, in Start. It turns the horse's stored
 * jump stat into one of four slots in jumpAnimators.
 */
using UnityEngine;

/// <summary>
/// This class will set jump animation speed based on player's jump parameters
/// </summary>

public class PlayerJumpSetter : MonoBehaviour {

    public RuntimeAnimatorController[] jumpAnimators;
    Animator playerAnimator;
    
    void Start () 
    {
        playerAnimator = GetComponent<Animator>();
        setJumpAnimation();
	}

    void Update()
    {

    }

    private void setJumpAnimation()
    {
        int jumpIndex = 0;

        // A HorseIndex outside 0 to 4 leaves the Animator's current controller in place.
        if (Constants.HorseIndex == 0)
        {
            // Jump maps through ceil(jump / 10 × 4): 7 gives ceil(2.8) = 3 and array index 2, and
            // 10 gives 4 and index 3. A value in (0, 10] lands in slots 1 to 4.
            jumpIndex = Mathf.CeilToInt((UserPrefs.Item1Jump / 10f) * 4f);
            playerAnimator.runtimeAnimatorController = jumpAnimators[jumpIndex - 1];
        }

        else if (Constants.HorseIndex == 1)
        {
            jumpIndex = Mathf.CeilToInt((UserPrefs.Item2Jump / 10f) * 4f);
            playerAnimator.runtimeAnimatorController = jumpAnimators[jumpIndex - 1];
        }

        else if (Constants.HorseIndex == 2)
        {
            jumpIndex = Mathf.CeilToInt((UserPrefs.Item3Jump / 10f) * 4f);
            playerAnimator.runtimeAnimatorController = jumpAnimators[jumpIndex - 1];
        }

        else if (Constants.HorseIndex == 3)
        {
            jumpIndex = Mathf.CeilToInt((UserPrefs.Item4Jump / 10f) * 4f);
            playerAnimator.runtimeAnimatorController = jumpAnimators[jumpIndex - 1];
        }

        else if (Constants.HorseIndex == 4)
        {
            jumpIndex = Mathf.CeilToInt((UserPrefs.Item5Jump / 10f) * 4f);
            playerAnimator.runtimeAnimatorController = jumpAnimators[jumpIndex - 1];
        }
    }
}
