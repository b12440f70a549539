/*
 * Moves the player relative to the camera while nothing is locked on, driving the free-look blend
 * tree's speed parameter and turning the player toward the motion. Enter subscribes to target and
 * attack input and Exit removes the same handlers, so a replaced instance stops reacting.
 */
using UnityEngine;

public class PlayerFreeLookState : PlayerBaseState
{
    private float animatorResetTimer;

    private readonly int FreeLookBlendTree = Animator.StringToHash("FreeLookBlendTree");
    private readonly int FreeLookSpeed = Animator.StringToHash("FreeLookSpeed");

    public PlayerFreeLookState(PlayerStateMachine stateMachine) : base(stateMachine)
    {
    }

    public override void Enter()
    {

        stateMachine.Animator.Play(FreeLookBlendTree);
        
        stateMachine.InputHandler.TargetEvent += targetOn;
        stateMachine.InputHandler.AttackEvent += comboStart;
    }

    public override void Exit()
    {
        stateMachine.InputHandler.TargetEvent -= targetOn;
        stateMachine.InputHandler.AttackEvent -= comboStart;
    }

    public override void Tick(float deltaTime)
    {
        Vector3 movement = MovementValue();

        animatorResetTimer += deltaTime;

        if (animatorResetTimer > 0.6f)
        {
            stateMachine.Animator.Play(FreeLookBlendTree);
        }

        if (stateMachine.InputHandler.MovementVal == Vector2.zero)
        {
            // A damping time of 0.05 eases the parameter toward 0 instead of snapping it; the
            // early return skips moving and turning, so the player keeps its facing when input
            // stops.
            stateMachine.Animator.SetFloat(FreeLookSpeed, 0f, 0.05f, deltaTime);
            return;
        }
        else
        {
            stateMachine.CharacterController.Move(movement * deltaTime * stateMachine.WalkMoveSpeed);     
            stateMachine.Animator.SetFloat(FreeLookSpeed, 1f, 0.05f, deltaTime);

            PlayerFaceDirection(movement, deltaTime);
        }
    }
    //Movement based off of cameraPosition
    private Vector3 MovementValue()
    {
        Vector3 cameraForward = stateMachine.CameraTransform.forward;
        Vector3 cameraRight = stateMachine.CameraTransform.right;

        // Dropping y keeps movement horizontal even when the camera is pitched; normalizing
        // restores unit length, so input (0,1) gives a one-unit horizontal step along the camera's
        // forward.
        cameraForward.y = 0;
        cameraRight.y = 0;

        return cameraForward.normalized * stateMachine.InputHandler.MovementVal.y + cameraRight.normalized * stateMachine.InputHandler.MovementVal.x;
    }
    //Player rotate
    private void PlayerFaceDirection(Vector3 mov, float deltaTime)
    {
        // The Lerp t is deltaTime times RotationSmoothing, e.g. 0.02 * 10 = 0.2 of the remaining
        // turn per frame; Unity clamps t to 1.
        stateMachine.transform.rotation = Quaternion.Lerp(stateMachine.transform.rotation, Quaternion.LookRotation(mov), deltaTime * stateMachine.RotationSmoothing);

    }

    private void targetOn()
    {
        if(stateMachine.TargetHandler.SelectTarget())
        {
            stateMachine.SwitchState(new PlayerTargetingState(stateMachine));
        }
    }
    private void comboStart()
    {
        stateMachine.SwitchState(new PlayerAttackState(stateMachine));
    }
}
