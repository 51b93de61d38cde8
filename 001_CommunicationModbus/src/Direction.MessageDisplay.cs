namespace Direction
{
    /// <summary>
    /// Handles a text message that a connection gives to be shown.
    /// </summary>
    public delegate void displayMessageEventHandler(string message);

    /// <summary>
    /// Where a connection's messages are shown.
    /// </summary>
    public class MessageDisplay
    {
    }
}
