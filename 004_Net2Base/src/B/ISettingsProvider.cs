namespace B
{
    /// <summary>
    /// What the web socket client reads from the settings: the backend's address and the log detail flags.
    /// </summary>
    public interface ISettingsProvider
    {
        string A();

        void c(string address);

        int a();

        void a(int flags);
    }
}
