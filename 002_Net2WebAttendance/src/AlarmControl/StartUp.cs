/*
 * Entry point of the attendance service. Main logs a start message, registers the executing
 * assembly under one name passed twice, installs PresenceService as the logic, and then hands the
 * arguments to HandleMain.
 */
using System.Reflection;
using Net2SrvBase;
using App.Resources;
using App.Visitors;

namespace AlarmControl
{
	public class AttendanceService : ReportServiceBase<AttendanceWebSettings>
	{
	}
	internal class Program : BaseProgram<AttendanceWebSettings>
	{
		private static void Main(string[] args)
		{
			BaseProgram<AttendanceWebSettings>.m_logger.Debug(StringTable.Resource0());
			BaseProgram<AttendanceWebSettings>.SetService(Assembly.GetExecutingAssembly(), StringTable.Resource1(), StringTable.Resource1());
			BaseProgram<AttendanceWebSettings>.SetLogic(new PresenceService());
			BaseProgram<AttendanceWebSettings>.HandleMain(args);
		}
	}
}
