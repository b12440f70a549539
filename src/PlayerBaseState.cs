/// <summary>
/// A player state: it reads the player's components and values through the PlayerStateMachine.
/// </summary>
public abstract class PlayerBaseState : State
{
    protected PlayerStateMachine stateMachine;

    public PlayerBaseState(PlayerStateMachine stateMachine)
    {
        this.stateMachine = stateMachine;
    }
}
