// Stand-in for the web socket backend, which can't be had here: it listens on loopback and relays between
// the service (path /service) and web clients (path /client?userId=..&guest=..&role=..).
using System;
using System.Collections.Generic;
using System.Linq;
using IntoAccessWebSocketClientHandling.DAOs;
using Net2SrvBase;
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace B
{
    public class WebSocketBackend : IDisposable
    {
        private readonly WebSocketServer server;
        private ServiceSide service;

        public WebSocketBackend(int port)
        {
            server = new WebSocketServer(System.Net.IPAddress.Loopback, port, false);
            server.AddWebSocketService<ServiceSide>("/service", side => { side.Backend = this; });
            server.AddWebSocketService<ClientSide>("/client", side => { side.Backend = this; });
            server.Start();
        }

        /// <summary>What the service sent when it connected, or null.</summary>
        public BackendEnvelope Initialization { get; private set; }

        public bool ServiceConnected
        {
            get { return service != null && service.State == WebSocketState.Open; }
        }

        public void Dispose()
        {
            server.Stop();
        }

        private void ToService(BackendEnvelope envelope)
        {
            service?.Send(JsonConvert.SerializeObject(envelope));
        }

        private class ServiceSide : WebSocketBehavior
        {
            public WebSocketBackend Backend { get; set; }

            protected override void OnOpen()
            {
                Backend.service = this;
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                var envelope = JsonConvert.DeserializeObject<BackendEnvelope>(e.Data);
                if (envelope.kind == BackendEnvelope.Init)
                {
                    Backend.Initialization = envelope;
                }
                else if (envelope.kind == BackendEnvelope.Answer)
                {
                    var clients = Backend.server.WebSocketServices["/client"].Sessions;
                    // An answer without a client goes to every client.
                    if (string.IsNullOrEmpty(envelope.clientId))
                    {
                        clients.Broadcast(envelope.jsonData);
                    }
                    else
                    {
                        clients.SendTo(envelope.jsonData, envelope.clientId);
                    }
                }
            }

            public new void Send(string data)
            {
                base.Send(data);
            }
        }

        private class ClientSide : WebSocketBehavior
        {
            public WebSocketBackend Backend { get; set; }

            protected override void OnOpen()
            {
                var query = Context.QueryString;
                Backend.ToService(new BackendEnvelope
                {
                    kind = BackendEnvelope.Connect,
                    clientId = ID,
                    userId = int.Parse(query["userId"] ?? "0"),
                    isGuest = bool.Parse(query["guest"] ?? "false"),
                    keyValues = query.AllKeys.Select(key => new KeyValue { key = key, value = query[key] }).ToList()
                });
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                Backend.ToService(new BackendEnvelope
                {
                    kind = BackendEnvelope.Request,
                    clientId = ID,
                    operatorRoleId = int.Parse(Context.QueryString["role"] ?? "0"),
                    jsonData = e.Data
                });
            }

            protected override void OnClose(CloseEventArgs e)
            {
                Backend.ToService(new BackendEnvelope { kind = BackendEnvelope.Quit, clientId = ID });
            }
        }
    }
}
