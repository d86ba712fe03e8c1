// Stand-in for the access-control server's IO board record (the server itself can't be had here).
namespace A
{
    public class u
    {
        private readonly string name;
        private readonly string mac;

        public u(string name, string mac)
        {
            this.name = name;
            this.mac = mac;
        }

        /// <summary>The board's name.</summary>
        public string B()
        {
            return name;
        }

        /// <summary>The board's MAC address.</summary>
        public string a()
        {
            return mac;
        }
    }
}
