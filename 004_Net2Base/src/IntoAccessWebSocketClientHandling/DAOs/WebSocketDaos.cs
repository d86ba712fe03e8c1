namespace IntoAccessWebSocketClientHandling.DAOs
{
    /// <summary>
    /// One parameter of a web client.
    /// </summary>
    public class KeyValue
    {
        public string key { get; set; }

        public string value { get; set; }
    }

    /// <summary>
    /// The company's title text and logo as the web clients show them.
    /// </summary>
    public class CompanyInfo
    {
        public string text { get; set; }

        public string logo { get; set; }
    }

    /// <summary>
    /// Tells a web client to go elsewhere (to register first).
    /// </summary>
    public class RedirectContainer
    {
        public string payLoad { get; set; }
    }

    /// <summary>
    /// A web client's request, or the service's answer to it: payLoad is itself JSON.
    /// </summary>
    public class WebClientRequestContainer
    {
        public int seq { get; set; }

        public string type { get; set; }

        public string payLoad { get; set; }
    }
}
