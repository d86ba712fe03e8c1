using System.Collections.Generic;
using Net2Base.DAO;
using Net2SrvBase;
using Xunit;

namespace Tests
{
    public class ServiceStartTests
    {
        [Fact]
        public void StartRegistersWithTheBackendAndLoadsTheDevices()
        {
            using (var host = ServiceHost.Started(a.LicenceType.Pro))
            {
                Assert.True(ServiceHost.WaitFor(() => host.Backend.Initialization != null));
                Assert.True(host.Backend.Initialization.isPro);
                Assert.Contains(1001, ServiceHost.Field<Dictionary<int, DeviceRecord>>(host.Service, "m_deviceRecords").Keys);
            }
        }

        [Fact]
        public void StartIsRefusedWithoutTheLicenceServersConfirmation()
        {
            using (var host = new ServiceHost())
            {
                // No licence server answers on this machine, so the licence stays Invalid; an Internal
                // licence written into the settings does not pass the check either.
                host.Settings.A(B.SettingsBase.LicenceKey, a.LicenceType.Internal.ToString());
                Assert.Throws<LicenceException>(() => host.Service.Start());
                Assert.Equal(a.LicenceType.Invalid, ServiceHost.Field<a.LicenceType>(host.Service, "m_licenceType"));
            }
        }
    }
}
