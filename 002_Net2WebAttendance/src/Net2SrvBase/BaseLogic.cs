using System;
using a;
using B;

namespace Net2SrvBase
{
    /// <summary>
    /// The service's logic: on start it loads the settings, connects the access-control driver, creates the
    /// scheduler, checks the licence and then runs the custom start; on stop it runs the custom stop.
    /// </summary>
    public abstract class BaseLogic<T> where T : SettingsBase, new()
    {
        protected T m_settings;
        protected LicenceType m_licenceType;
        protected bool m_isTrialVersion;
        protected AccessDriver m_net2XS;
        protected Scheduler m_scheduler;

        /// <summary>
        /// Raised when the logic asks for the service to be stopped.
        /// </summary>
        public event EventHandler StopRequested;

        public void Start()
        {
            Prepare();
            TestLicence();
            CustomStart();
        }

        public void Stop()
        {
            CustomStop();
        }

        protected void Prepare()
        {
            m_settings = new T();
            m_net2XS = new AccessDriver();
            m_scheduler = new Scheduler();
        }

        /// <summary>
        /// Asks whoever runs the logic to stop the service; it must not be called on a thread that the
        /// custom stop waits for.
        /// </summary>
        protected void StopService()
        {
            StopRequested?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void TestLicence();

        protected abstract void CustomStart();

        protected abstract void CustomStop();
    }
}
