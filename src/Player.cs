/*
 * Moves a CharacterController-driven player from an on-screen joystick. Vertical input moves it
 * forward or back along its facing, horizontal input turns it about Y, and a constant downward
 * term keeps it pressed to the ground. InitializeJoystick and InitializeComponents must run before
 * NavigatePlayer, which reads both.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    [HideInInspector]
    public EasyMobileJoystick joystick;

    private float moveSpeedForward, moveSpeedBackward;
    private float turnSpeed = 65, Gravity = 200, moveSpeed = 10;

    protected CharacterController controller;

    protected GameObject playerObject;
    protected Transform playerTransform;
    protected Rigidbody playerRigidbody;
    protected PlayerAnimation playerAnimation;
    private Vector3 moveDirection, restrictedRotationY;
    private Vector3 eulerAngles;

    private bool isVerticalSwim;
    private GameObject TutorialpopUp;
    private Animator anim;
    private float x, y;


    public void InitializeJoystick()
    {
        joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
    }

    public void InitializeComponents()
    {
        playerObject = gameObject;
        playerTransform = transform;
        controller = GetComponent<CharacterController>();
        playerAnimation = new PlayerAnimation(GetComponent<Animator>());
        
    }

    public void IntializeParamters(float speed)
    {
        moveSpeedForward = speed;
        // Backward speed is negative and 40% of forward: speed 10 gives -4.
        moveSpeedBackward = -speed * 0.4f;
        turnSpeed = 65;
    }

    public void NavigatePlayer()
    {
        x = joystick.position.x;
        y = joystick.position.y;

        moveDirection = new Vector3(0, 0, y);

        moveDirection = transform.TransformDirection(moveDirection);

        moveDirection *= moveSpeed;

        // Gravity is applied each frame, not built up over frames, and Move scales it by deltaTime
        // again. At 60 fps that is about 200 × 0.0167 × 0.0167 ≈ 0.056 units down per frame.
        moveDirection.y -= Gravity * Time.deltaTime;

        controller.Move(moveDirection * Time.deltaTime);

        transform.Rotate(0, x * turnSpeed * Time.deltaTime, 0);
        
    }

    public void Attack()
    {
    }    

    private void restartGamePlay()
    {
        Application.LoadLevel("phoenix_env");
    }

    public void playAttackSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
    }
}
