using System;
using System.ServiceModel;
using a;
using App.Pairs;
using B;

namespace Net2SrvBase
{
    /// <summary>
    /// Asks the licence server, at the address in the settings (this machine by default), which licence this
    /// installation has. Without the server's confirmation the licence is Invalid; the Internal type is never
    /// handed out.
    /// </summary>
    public class LicenceChecker<T> where T : SettingsBase
    {
        private const string DefaultLicenceServer = "http://localhost:55581/SoapLicenceHandler";
        private const string CustomerIdKey = "licence_customer_id";
        private const string SerialKey = "licence_serial";

        private readonly T settings;

        public LicenceChecker(T settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// The licence type that the server confirms for this installation, recorded in the settings.
        /// </summary>
        public LicenceType B()
        {
            LicenceType licence = LicenceType.Invalid;
            string text = Ask(client => client.GetFinalLicence(CustomerId(), settings.Read(SerialKey, string.Empty), Environment.MachineName));
            if (!Enum.TryParse(text, out licence) || licence == LicenceType.Internal)
            {
                licence = LicenceType.Invalid;
            }
            settings.A(SettingsBase.LicenceKey, licence.ToString());
            return licence;
        }

        /// <summary>
        /// True when the server gives this installation a temporary (trial) licence.
        /// </summary>
        public bool A()
        {
            return Ask(client => client.GetTemporaryLicence(settings.Read(SerialKey, string.Empty), settings.GetDisplayName(), Environment.MachineName)) != null;
        }

        public static string A(LicenceType licence)
        {
            return licence.ToString();
        }

        private long CustomerId()
        {
            long id;
            return long.TryParse(settings.Read(CustomerIdKey, "0"), out id) ? id : 0;
        }

        private TResult Ask<TResult>(Func<ISoapLicenceHandler, TResult> call) where TResult : class
        {
            var binding = new BasicHttpBinding { OpenTimeout = TimeSpan.FromSeconds(10), SendTimeout = TimeSpan.FromSeconds(10) };
            var factory = new ChannelFactory<ISoapLicenceHandler>(binding, new EndpointAddress(settings.Read(SettingsBase.LicenceServerKey, DefaultLicenceServer)));
            try
            {
                return call(factory.CreateChannel());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
