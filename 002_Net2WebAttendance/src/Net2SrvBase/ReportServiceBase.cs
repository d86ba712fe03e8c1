using System.ServiceProcess;
using B;

namespace Net2SrvBase
{
    /// <summary>
    /// The Windows service that runs the logic handed to BaseProgram.
    /// </summary>
    public class ReportServiceBase<T> : ServiceBase where T : SettingsBase, new()
    {
        protected override void OnStart(string[] args)
        {
            BaseProgram<T>.Logic.Start();
        }

        protected override void OnStop()
        {
            BaseProgram<T>.Logic.Stop();
        }
    }
}
