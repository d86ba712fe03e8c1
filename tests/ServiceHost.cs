using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using App.Visitors;
using B;
using Net2SrvBase;

namespace Tests
{
    /// <summary>
    /// Runs the service as Program.Main joins it, behind the hidden texts and the licence check: the settings
    /// in a file, the stand-in driver and backend, and the service's own start (CustomStart) with a licence
    /// type set by the test.
    /// </summary>
    internal sealed class ServiceHost : IDisposable
    {
        public static readonly Type Table = typeof(AlarmControl.AttendanceService2).Assembly.GetType("App.Resources.StringTable");
        private static int nextPort = 55600;

        public WebSocketBackend Backend;
        public PresenceService Service;
        public readonly AttendanceWebSettings Settings;
        public readonly string BackendAddress;

        public ServiceHost()
        {
            Texts.Fill(Table);
            // The default auto-clear time is parsed as a time of day, so its slot gets one; slot 10 is the
            // code's empty text (an empty client id means every client), so it gets an empty one.
            Texts.Set(Table, 521, "00:00:00");
            Texts.Set(Table, 10, string.Empty);
            AccessDriver.Reset();
            Service = new PresenceService();
            if (Directory.Exists("t491"))
            {
                Directory.Delete("t491", true);
            }
            int port = Interlocked.Increment(ref nextPort);
            Backend = new WebSocketBackend(port);
            BackendAddress = "ws://127.0.0.1:" + port;
            Settings = new AttendanceWebSettings();
            ((ISettingsProvider)Settings).c(BackendAddress + "/service");
        }

        /// <summary>One door into a secure area, an operator and a user in one department, as the stand-in server holds them.</summary>
        public static ServiceHost Started(a.LicenceType licence = a.LicenceType.Premium, Action<ServiceHost> configure = null)
        {
            var host = new ServiceHost();
            configure?.Invoke(host);
            AccessDriver.Devices[1001] = new Net2Base.DAO.DeviceRecord
            {
                SerialNumber = 1001, DoorName = "front", ToReaderId = 1, FromReaderId = 2, ToAreaId = 5, ToAreaName = "office",
                ToAreaControllerType = Net2Base.DAO.DeviceRecord.ControllerType.SecureController,
                FromAreaControllerType = Net2Base.DAO.DeviceRecord.ControllerType.SecureController,
                ToDirectionGivesAccess = true, FromDirectionGivesAccess = true, FromOutsideWorld = true
            };
            AccessDriver.AddRow(new Net2WebAttendance.DAOs.QueryGetDepartments { DepartmentID = 3, DepartmentName = "sales" });
            AccessDriver.AddRow(new Net2WebAttendance.DAOs.QueryGetAllOperatorIds { UserID = 7 });
            AccessDriver.AddRow(new Net2WebAttendance.DAOs.QueryGetUserInfo { UserID = 7, FirstName = "Ann", Surname = "Lee", DepartmentID = 3, DepartmentName = "sales" });
            AccessDriver.AddRow(new Net2WebAttendance.DAOs.QueryGetUserInfo { UserID = 8, FirstName = "Bob", Surname = "Ray", DepartmentID = 3, DepartmentName = "sales" });
            host.Start(licence);
            // Started once InitializeServices has run: connected, with the periodic update scheduled.
            WaitFor(() => host.Backend.ServiceConnected && Field<System.Timers.Timer>(host.Service, "m_timerForNet2RunningChecking") != null);
            return host;
        }

        public static T Field<T>(object target, string name)
        {
            return (T)Find(target.GetType(), name).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            Find(target.GetType(), name).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>The start behind the licence check: settings, driver and scheduler, then CustomStart.</summary>
        public void Start(a.LicenceType licence)
        {
            Call(Service, "Prepare");
            SetField(Service, "m_licenceType", licence);
            Call(Service, "CustomStart");
        }

        /// <summary>Stops the service and starts a new one on the same settings, driver and backend.</summary>
        public void Restart()
        {
            var licence = Field<a.LicenceType>(Service, "m_licenceType");
            Service.Stop();
            Service = new PresenceService();
            Start(licence);
            WaitFor(() => Backend.ServiceConnected);
        }

        /// <summary>The backend goes away and comes back on the same port.</summary>
        public void RestartBackend()
        {
            Backend.Dispose();
            Thread.Sleep(200);
            Backend = new WebSocketBackend(new Uri(BackendAddress).Port);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            Service.Stop();
            Backend.Dispose();
        }

        private static FieldInfo Find(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(name);
        }
    }
}

namespace Tests
{
    /// <summary>
    /// A web client of the backend: it registers on connecting and keeps every message it receives.
    /// </summary>
    internal sealed class WebClient : IDisposable
    {
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Received = new System.Collections.Concurrent.ConcurrentQueue<string>();
        private readonly WebSocketSharp.WebSocket socket;

        public WebClient(ServiceHost host, int userId, int role = 0, bool guest = false)
        {
            socket = new WebSocketSharp.WebSocket(host.BackendAddress + "/client?userId=" + userId + "&role=" + role + "&guest=" + guest);
            socket.OnMessage += (sender, e) => Received.Enqueue(e.Data);
            socket.Connect();
        }

        public void Clear()
        {
            string message;
            while (Received.TryDequeue(out message))
            {
            }
        }

        public void Send(string type, object payLoad, int seq = 1)
        {
            socket.Send(Newtonsoft.Json.JsonConvert.SerializeObject(new IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer { seq = seq, type = type, payLoad = payLoad as string ?? Newtonsoft.Json.JsonConvert.SerializeObject(payLoad) }));
        }

        public void SendRaw(string data)
        {
            socket.Send(data);
        }

        /// <summary>The first message received whose "type" is the given one, waiting for it.</summary>
        public Newtonsoft.Json.Linq.JObject Await(string type, int milliseconds = 10000)
        {
            Newtonsoft.Json.Linq.JObject found = null;
            ServiceHost.WaitFor(() => (found = Received.Select(Newtonsoft.Json.Linq.JObject.Parse).FirstOrDefault(m => (string)m["type"] == type)) != null, milliseconds);
            return found;
        }

        public void Dispose()
        {
            socket.Close();
        }
    }
}

namespace Tests
{
    internal static class WebClientUpdates
    {
        /// <summary>The entries of every people update (not the initial list) that the client received.</summary>
        public static System.Collections.Generic.IEnumerable<Newtonsoft.Json.Linq.JToken> Updates(this WebClient client)
        {
            return client.Received.Select(Newtonsoft.Json.Linq.JObject.Parse)
                .Where(m => (string)m["type"] == "people" && !(bool)m["payLoad"]["init"])
                .SelectMany(m => m["payLoad"]["update"]);
        }
    }
}
