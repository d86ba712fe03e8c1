using System;
using AlarmControl;
using B;
using log4net;
using Newtonsoft.Json;
using WebSocketSharp;

namespace Net2SrvBase
{
    public interface IWebSocketClient : IDisposable
    {
        /// <summary>Connects to the backend.</summary>
        void a();

        /// <summary>True while connected.</summary>
        bool A();
    }

    /// <summary>
    /// The service's connection to the web socket backend at the address in the settings. On connecting it
    /// sends the initialisation data and pushes network up (2) into the main queue; losing the connection, or
    /// failing to make it, pushes network down (6). What the backend relays from web clients goes into the
    /// queue as ConnectionMessage (101) and ClientRequestMessage (100); the service's answers go back out.
    /// </summary>
    public class WebSocketClient<T> : IWebSocketClient
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(WebSocketClient<T>));

        private readonly ISettingsProvider settings;
        private readonly MessageQueue<IMessage> queue;
        private readonly bool isPro;
        private InitializationDelegate<T> initialization;
        private WebSocket socket;
        private volatile bool disposed;

        public WebSocketClient(ISettingsProvider settings, MessageQueue<IMessage> queue, bool isPro)
        {
            this.settings = settings;
            this.queue = queue;
            this.isPro = isPro;
        }

        public void A(InitializationDelegate<T> initialization)
        {
            this.initialization = initialization;
        }

        /// <summary>
        /// Sends an answer to the web client that the container names.
        /// </summary>
        public void A(WebSocketMessageAnswerContainer answer)
        {
            Send(new BackendEnvelope { kind = BackendEnvelope.Answer, clientId = answer.Originator, jsonData = answer.JsonData });
        }

        void IWebSocketClient.a()
        {
            lock (this)
            {
                if (disposed || ((IWebSocketClient)this).A())
                {
                    return;
                }
                socket?.Close();
                socket = new WebSocket(settings.A());
                socket.OnOpen += (sender, args) => OnOpen();
                socket.OnMessage += (sender, args) => OnMessage(args.Data);
                socket.OnClose += (sender, args) => OnClose(sender);
                socket.ConnectAsync();
            }
        }

        bool IWebSocketClient.A()
        {
            return socket != null && socket.ReadyState == WebSocketState.Open;
        }

        public void Dispose()
        {
            lock (this)
            {
                disposed = true;
                socket?.Close();
                socket = null;
            }
        }

        private void OnOpen()
        {
            Send(new BackendEnvelope { kind = BackendEnvelope.Init, isPro = isPro, data = initialization != null ? (object)initialization() : null });
            queue.A(new NetworkMessage(true));
        }

        private void OnClose(object sender)
        {
            // A socket that was replaced or disposed reports nothing.
            if (!disposed && sender == socket)
            {
                queue.A(new NetworkMessage(false));
            }
        }

        private void OnMessage(string json)
        {
            if ((settings.a() & 1) == 1)
            {
                Log.Debug(json);
            }
            try
            {
                var envelope = JsonConvert.DeserializeObject<BackendEnvelope>(json);
                switch (envelope.kind)
                {
                    case BackendEnvelope.Connect:
                    case BackendEnvelope.Quit:
                        queue.A(new ConnectionMessage(envelope));
                        break;
                    case BackendEnvelope.Request:
                        queue.A(new ClientRequestMessage(new WebSocketMessageAnswerContainer { Originator = envelope.clientId, OperatorRoleId = envelope.operatorRoleId, JsonData = envelope.jsonData }));
                        break;
                    default:
                        queue.A(new WarningMessage(json));
                        break;
                }
            }
            catch (JsonException exception)
            {
                queue.A(new WarningMessage(exception.Message));
            }
        }

        private void Send(BackendEnvelope envelope)
        {
            WebSocket current = socket;
            if (current != null && current.ReadyState == WebSocketState.Open)
            {
                current.Send(JsonConvert.SerializeObject(envelope));
            }
        }
    }
}
