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
                ToAreaName = "office", ToAreaControllerType = DeviceRecord.ControllerType.Standard, FromAreaControllerType = DeviceRecord.ControllerType.Standard,
                ToDirectionGivesAccess = true, FromDirectionGivesAccess = true
            };
            AccessDriver.IoBoards.Add(new A.u("board", "mac1"));
            configure?.Invoke(Service);
            Form = new ConfigFormHost();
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
