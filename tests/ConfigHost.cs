using System;
using System.Collections.Generic;
using AlarmSettings;
using B;
using Net2Base.DAO;
using Net2WebAttendance.DAOs;

namespace Tests
{
    /// <summary>
    /// The configuration program as its Main joins it, behind the hidden texts: the form over the service's
    /// settings file and the stand-in server with one door and a role.
    /// </summary>
    internal sealed class ConfigHost : IDisposable
    {
        public static readonly Type Table = typeof(ConfigFormHost).Assembly.GetType("Resources.ResourceStrings");

        public readonly ServiceHost Service = new ServiceHost();
        public ConfigFormHost Form;

        public ConfigHost(Action<ServiceHost> configure = null)
        {
            Texts.Fill(Table, 400);
            // The alarm page sets a Panel property found by the name in slot 94; the art is read under
            // the names in the other slots, which name the placeholders.
            Texts.Set(Table, 94, "DoubleBuffered");
            Texts.Set(Table, 7, string.Empty);
            Texts.Set(Table, 348, "AlarmSettings.ImageResources");
            Texts.Set(Table, 352, "Banner");
            Texts.Set(Table, 353, "Header");
            Texts.Set(Table, 354, "Footer");
            Texts.Set(Table, 187, "RightIcon");
            Texts.Set(Table, 189, "LeftIcon");
            Texts.Set(Table, 197, "DefaultLogo");
            AccessDriver.Devices[1001] = new DeviceRecord
            {
                SerialNumber = 1001, DoorName = "front", ToReaderId = 1, FromReaderId = 2, ToReaderName = "front in", FromReaderName = "front out",
                ToAreaName = "office", ToAreaControllerType = DeviceRecord.ControllerType.SecureController, FromAreaControllerType = DeviceRecord.ControllerType.SecureController,
                ToDirectionGivesAccess = true, FromDirectionGivesAccess = true
            };
            AccessDriver.IoBoards.Add(new A.u("board", "mac1"));
            // Roles and readers are both answered from these rows: the first is no reader, the second reader 1.
            AccessDriver.AddRow(new Net2WebAttendanceMgr.DAOs.QueryGetNameIdItems { ID = "0", Name = "none" });
            AccessDriver.AddRow(new Net2WebAttendanceMgr.DAOs.QueryGetNameIdItems { ID = "1", Name = "front in" });
            // A reader's key and the stored time of day are written through formats in slots 595 and 522.
            Texts.Set(ServiceHost.Table, 595, "{0}{1}{2}");
            Texts.Set(ServiceHost.Table, 594, "|");
            Texts.Set(ServiceHost.Table, 522, "{0:HH:mm:ss}");
            // The settings' lists are kept under keys formatted with the index, read and cleared by their prefixes.
            Texts.Set(ServiceHost.Table, 500, "building_{0}");
            Texts.Set(ServiceHost.Table, 501, "building_acus_{0}_{1}");
            Texts.Set(ServiceHost.Table, 502, "building_");
            Texts.Set(ServiceHost.Table, 514, "entrance_{0}");
            Texts.Set(ServiceHost.Table, 515, "ignored_{0}");
            Texts.Set(ServiceHost.Table, 516, "ignored_");
            Texts.Set(ServiceHost.Table, 517, "outside_{0}");
            Texts.Set(ServiceHost.Table, 518, "-");
            configure?.Invoke(Service);
            Form = new ConfigFormHost();
        }

        /// <summary>A field or property of a control or page, by name.</summary>
        public static T Get<T>(object target, string name)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            var property = target.GetType().GetProperty(name, flags);
            return property != null ? (T)property.GetValue(target) : ServiceHost.Field<T>(target, name);
        }

        /// <summary>Shows the form at the page of the given kind, as the user would reach it.</summary>
        public T Show<T>()
        {
            Form.Show();
            while (!(Form.CurrentPage is T))
            {
                Form.Next();
            }
            return (T)Form.CurrentPage;
        }

        /// <summary>The panel of a page.</summary>
        public T Panel<T>(object page)
        {
            return Get<T>(page, "m_panel");
        }

        /// <summary>The service's settings as the service reads them after a save.</summary>
        public static App.Visitors.AttendanceWebSettings Saved()
        {
            return new App.Visitors.AttendanceWebSettings();
        }

        public T Page<T>()
        {
            return (T)((List<Net2MgrBase.Controller.I_Controller>)ServiceHost.Field<object>(Form, "pages")).Find(page => page is T);
        }

        public void Dispose()
        {
            Form.Dispose();
            Service.Backend.Dispose();
        }

    }
}
