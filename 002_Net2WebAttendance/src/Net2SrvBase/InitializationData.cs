using Net2Base.Net2Proxy;

namespace Net2SrvBase
{
    /// <summary>
    /// What the service tells the web socket backend when it connects.
    /// </summary>
    public class InitializationData
    {
        public Net2Version net2Version { get; set; }

        public string net2Language { get; set; }
    }
}
