/// <summary>
/// Two exception types that only pass a message to System.Exception.
/// </summary>
public class BroadcastException : System.Exception
{
    public BroadcastException(string msg) : base(msg) { }
}

public class ListenerException : System.Exception
{
    public ListenerException(string msg) : base(msg) { }
}
