using System.Collections.Generic;
using AlarmControl;
using IntoAccessWebSocketClientHandling.DAOs;

namespace Net2SrvBase
{
    public delegate T InitializationDelegate<T>();

    /// <summary>
    /// A message between the service and a web client, relayed by the backend: the client it comes from or
    /// goes to, that client's operator role, and the JSON itself.
    /// </summary>
    public class WebSocketMessageAnswerContainer
    {
        public string Originator { get; set; }

        public int OperatorRoleId { get; set; }

        public string JsonData { get; set; }
    }

    /// <summary>
    /// What the service and the backend send each other over the web socket.
    /// </summary>
    public class BackendEnvelope
    {
        public const string Init = "init";
        public const string Connect = "connect";
        public const string Quit = "quit";
        public const string Request = "request";
        public const string Answer = "answer";

        public string kind { get; set; }

        public string clientId { get; set; }

        public int userId { get; set; }

        public bool isGuest { get; set; }

        public int operatorRoleId { get; set; }

        public bool isPro { get; set; }

        public List<KeyValue> keyValues { get; set; }

        public string jsonData { get; set; }

        public object data { get; set; }
    }

    /// <summary>
    /// A web client registers (job code 101) or quits.
    /// </summary>
    public class ConnectionMessage : IMessage
    {
        private readonly BackendEnvelope envelope;

        public ConnectionMessage(BackendEnvelope envelope)
        {
            this.envelope = envelope;
        }

        /// <summary>True when the client registers, false when it quits.</summary>
        public bool B()
        {
            return envelope.kind == BackendEnvelope.Connect;
        }

        public string b()
        {
            return envelope.clientId;
        }

        public int C()
        {
            return envelope.userId;
        }

        public bool c()
        {
            return envelope.isGuest;
        }

        public List<KeyValue> D()
        {
            return envelope.keyValues ?? new List<KeyValue>();
        }

        public int A()
        {
            return 101;
        }

        public string a()
        {
            return envelope.kind + " " + envelope.clientId;
        }
    }

    /// <summary>
    /// A request of a registered web client (job code 100).
    /// </summary>
    public class ClientRequestMessage : IMessage
    {
        private readonly WebSocketMessageAnswerContainer request;

        public ClientRequestMessage(WebSocketMessageAnswerContainer request)
        {
            this.request = request;
        }

        public WebSocketMessageAnswerContainer B()
        {
            return request;
        }

        public int A()
        {
            return 100;
        }

        public string a()
        {
            return "request " + request.Originator;
        }
    }

    /// <summary>
    /// The backend became reachable (job code 2) or was lost (job code 6).
    /// </summary>
    public class NetworkMessage : IMessage
    {
        private readonly bool up;

        public NetworkMessage(bool up)
        {
            this.up = up;
        }

        public int A()
        {
            return up ? 2 : 6;
        }

        public string a()
        {
            return up ? "network up" : "network down";
        }
    }
}
