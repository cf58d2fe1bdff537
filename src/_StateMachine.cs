/// <summary>
/// One state of a _StateMachine; Target is the machine's owner.
/// </summary>
public class _State<T>
{
    public T Target;
    public virtual void Enter() { }
    public virtual void Excute() { }
    public virtual void Exit() { }
}

/// <summary>
/// Runs one state at a time for its owner: SetCurrentState enters a state, ChangeState exits the
/// old one first, SmUpdate runs the current state's Excute.
/// </summary>
public class _StateMachine<T>
{
    T owner;
    _State<T> current;

    public _StateMachine(T owner)
    {
        this.owner = owner;
    }

    public void SetCurrentState(_State<T> state)
    {
        current = state;
        current.Target = owner;
        current.Enter();
    }

    public void ChangeState(_State<T> state)
    {
        if (current != null)
        {
            current.Exit();
        }
        SetCurrentState(state);
    }

    public void SmUpdate()
    {
        if (current != null)
        {
            current.Excute();
        }
    }
}
