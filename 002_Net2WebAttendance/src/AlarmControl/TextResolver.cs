/*
 * Wraps a service and the web settings for two lookups. LookupIndex passes a name to
 * FindCodeByName. Localize returns the visitor department name from the settings, instead of the
 * given text, whenever the settings report no department name.
 */
using Net2WebAttendance.DAOs;
using log4net;
using App.Resources;
using App.Visitors;

namespace AlarmControl
{
	public class TextResolver
	{
		private AttendanceService2 service;

		private AttendanceWebSettings settings;

		private static readonly ILog Logger = LogManager.GetLogger(StringTable.Resource6());

		public TextResolver(AttendanceService2 service, AttendanceWebSettings settings)
		{
			this.service = service;
			this.settings = settings;
		}

		internal int LookupIndex(string name)
		{
			return service.FindCodeByName(name);
		}

		internal string Localize(string text)
		{
			if (!settings.GetHasDepartmentName())
			{
				return settings.GetVisitorDepartmentName();
			}
			return text;
		}
	}
}
