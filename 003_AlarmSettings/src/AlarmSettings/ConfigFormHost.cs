using Net2WebAttendanceMgr.Controller;
using Net2WebAttendanceMgr.Resources;

namespace AlarmSettings
{
    /// <summary>
    /// Form host whose only member builds a new configuration controller; nothing calls it here.
    /// </summary>
    public class ConfigFormHost : B.BaseControllerForm
    {
        public ConfigFormHost()
        {
        }

        private static MainNet2WebAttendanceConfigFormCtrl CreateController()
        {
            return new MainNet2WebAttendanceConfigFormCtrl();
        }
    }
}
