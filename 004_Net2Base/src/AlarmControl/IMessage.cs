namespace AlarmControl
{
    /// <summary>
    /// A job of the service's main queue.
    /// </summary>
    public interface IMessage
    {
        /// <summary>The job code that the main loop switches on.</summary>
        int A();

        /// <summary>The job's description for the log.</summary>
        string a();
    }
}
