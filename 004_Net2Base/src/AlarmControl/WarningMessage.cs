namespace AlarmControl
{
    /// <summary>
    /// A warning to log (job code 3), such as a backend message that could not be read.
    /// </summary>
    public class WarningMessage : IMessage
    {
        private readonly string warning;

        public WarningMessage(string warning)
        {
            this.warning = warning;
        }

        public string B()
        {
            return warning;
        }

        public int A()
        {
            return 3;
        }

        public string a()
        {
            return "warning";
        }
    }
}
