using System;

namespace Net2SrvBase
{
    /// <summary>
    /// The licence does not allow the service to start.
    /// </summary>
    public class LicenceException : Exception
    {
        public LicenceException(string message, bool stopService) : base(message)
        {
            StopService = stopService;
        }

        public bool StopService { get; private set; }
    }
}
