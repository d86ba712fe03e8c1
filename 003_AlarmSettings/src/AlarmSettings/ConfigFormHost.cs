using Net2WebAttendanceMgr.Controller;
using Net2WebAttendanceMgr.Resources;

namespace AlarmSettings
{
    /// <summary>
    /// The configuration form, with the pages of a new configuration controller.
    /// </summary>
    public class ConfigFormHost : B.BaseControllerForm
    {
        public ConfigFormHost()
        {
            AddPages(CreateController().CreatePages(this));
        }

        private static MainNet2WebAttendanceConfigFormCtrl CreateController()
        {
            return new MainNet2WebAttendanceConfigFormCtrl();
        }
    }
}
