/// <summary>
/// Lifecycle every state implements: Enter on activation, Tick each frame, Exit on replacement.
/// </summary>
public abstract class State
{
    public abstract void Enter();

    public abstract void Tick(float deltaTime);

    public abstract void Exit();
}
