/// <summary>
/// A callback that a GameTimer runs when its time is up.
/// </summary>
public abstract class CallBackBase
{
    public abstract void excute();
}

/// <summary>
/// A callback with no arguments.
/// </summary>
public class CallBack0 : CallBackBase
{
    public delegate void EventHandler();
    EventHandler handler;

    public CallBack0(EventHandler handler)
    {
        this.handler = handler;
    }

    public override void excute()
    {
        handler();
    }
}
