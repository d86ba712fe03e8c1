namespace A
{
    /// <summary>
    /// A reader offered as the overtime reader: its key and the name it is shown under.
    /// </summary>
    public class OvertimeReaderOption
    {
        private readonly string key;
        private readonly string name;

        public OvertimeReaderOption(string key, string name)
        {
            this.key = key;
            this.name = name;
        }

        public string A()
        {
            return key;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
