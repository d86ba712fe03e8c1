using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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

        public readonly WebSocketBackend Backend;
        public readonly PresenceService Service;
        public readonly AttendanceWebSettings Settings;

        public ServiceHost()
        {
            Texts.Fill(Table);
            // The default auto-clear time is parsed as a time of day, so its slot gets one.
            Texts.Set(Table, 521, "00:00:00");
            AccessDriver.Reset();
            Service = new PresenceService();
            if (Directory.Exists("t491"))
            {
                Directory.Delete("t491", true);
            }
            int port = Interlocked.Increment(ref nextPort);
            Backend = new WebSocketBackend(port);
            Settings = new AttendanceWebSettings();
            ((ISettingsProvider)Settings).c("ws://127.0.0.1:" + port + "/service");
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
