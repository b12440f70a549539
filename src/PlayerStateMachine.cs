/*
 * Holds the player's inspector-assigned components and tuning values, which each player state
 * reads through its stateMachine reference, and starts the player in free look.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerStateMachine : StateMachine
{ 
    [field: SerializeField] public InputHandler InputHandler { get; private set; }
    [field: SerializeField] public CharacterController CharacterController { get; private set; }
    [field: SerializeField] public Animator Animator { get; private set; }
    [field: SerializeField] public TargetHandler TargetHandler { get; private set; }
    [field: SerializeField] public Weapon Weapon { get; private set; }
    [field: SerializeField] public float WalkMoveSpeed { get; private set; }
    [field: SerializeField] public float ComboSpeed { get; private set; }
    [field: SerializeField] public float RotationSmoothing { get; private set; }
   public Transform CameraTransform { get; private set; }
    public float dTime { get; private set; }

 
    void Start()
    {
        dTime = Time.deltaTime;

        // Camera.main is read once here; it returns null when no camera is tagged MainCamera, and
        // free-look movement then throws when it reads CameraTransform.
        CameraTransform = Camera.main.transform;
       
        SwitchState(new PlayerFreeLookState(this));
    }
}
