/*
 * Chooses how the service's logic runs. If the exact argument -console is present, the logic runs
 * in this process until Enter, Ctrl+C or the logic's own stop request arrives. Otherwise the first
 * ReportServiceBase<T> type in the registered assembly is created and handed to the Windows
 * service runtime. SetService and SetLogic must both be called before HandleMain, because both
 * paths read the static Logic and the service path also reads the stored assembly and name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using B;
using log4net;

namespace Net2SrvBase
{
    /// <summary>
    /// Starts the service's logic: with the argument -console it runs in the console until Enter or Ctrl+C,
    /// else as a Windows service through the ReportServiceBase subclass of the service's assembly.
    /// </summary>
    public class BaseProgram<T> where T : SettingsBase, new()
    {
        /// <summary>
        /// Contains compares whole arguments with ordinal string equality, so "-console" must be
        /// passed on its own and in lower case; "-Console" or "-console=1" takes the service path.
        /// </summary>
        public const string ConsoleArgument = "-console";

        protected static readonly ILog m_logger = LogManager.GetLogger(typeof(BaseProgram<T>));

        private static Assembly serviceAssembly;
        private static string serviceName;

        internal static BaseLogic<T> Logic { get; private set; }

        /// <summary>
        /// This must run before HandleMain takes the service path, which reads both fields it sets.
        /// </summary>
        public static void SetService(Assembly assembly, string name, string displayName)
        {
            serviceAssembly = assembly;
            serviceName = name;
        }

        public static void SetLogic(BaseLogic<T> logic)
        {
            Logic = logic;
        }

        public static void HandleMain(string[] args)
        {
            if (args.Contains(ConsoleArgument))
            {
                RunInConsole();
                return;
            }
            // First takes the first matching type in the assembly's type order and throws
            // InvalidOperationException if none matches; the type needs a public parameterless
            // constructor for Activator.
            Type serviceType = serviceAssembly.GetTypes().First(type => typeof(ReportServiceBase<T>).IsAssignableFrom(type));
            var service = (ReportServiceBase<T>)Activator.CreateInstance(serviceType);
            service.ServiceName = serviceName;
            // A stop request from the logic becomes a normal service stop, so OnStop then calls
            // Logic.Stop.
            Logic.StopRequested += (sender, e) => service.Stop();
            ServiceBase.Run(service);
        }

        private static void RunInConsole()
        {
            // The event is set by Enter, by Ctrl+C or by StopRequested; whichever comes first
            // releases the wait below, and later sets change nothing.
            var stop = new ManualResetEvent(false);
            Logic.StopRequested += (sender, e) => stop.Set();
            // Setting e.Cancel keeps the process alive after Ctrl+C, so control reaches Logic.Stop
            // instead of the process ending at once.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            try
            {
                Logic.Start();
            }
            catch (Exception exception)
            {
                // A failed start is logged as fatal, echoed to stderr and ends with exit code 1;
                // Stop is not called, and the wait is skipped.
                m_logger.Fatal(exception.Message, exception);
                Console.Error.WriteLine(exception.Message);
                Environment.ExitCode = 1;
                return;
            }
            // Enter stops the service; a closed input does not.
            new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();
            // Stop runs only after a start that returned normally.
            Logic.Stop();
        }
    }
}
