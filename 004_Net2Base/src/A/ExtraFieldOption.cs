namespace A
{
    /// <summary>
    /// A user field of the access-control database: its key and the name it is shown under.
    /// </summary>
    public class ExtraFieldOption
    {
        private string key;
        private string name;

        public string A()
        {
            return key;
        }

        public void A(string key)
        {
            this.key = key;
        }

        public string a()
        {
            return name;
        }

        public void a(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
