// Stand-in for the access-control server's proxy types (the server itself can't be had here).
namespace Net2Base.Net2Proxy
{
    public interface IUserView
    {
        string FirstName { get; }
        string MiddleName { get; }
        string Surname { get; }
        string DisplayName { get; }
    }

    public class EventViewEnums
    {
        public enum Net2EventTypes
        {
            NET2_EVENT_ORIGIN_WEB_OPERATOR,
            NET2_EVENT_TYPE_RESTORATION,
            NET2_EVENT_TYPE_ANTIPASSBACK
        }

        public enum Net2EventSubTypes
        {
            NET2_EVENT_SUBTYPE_WEB_REQUEST_TO_READ_PRESENCE,
            NET2_EVENT_SUBTYPE_WEBSRV_CONFIG_MANUAL_TRIGGER,
            NET2_EVENT_SUBTYPE_VFSRV_UPDATE_MANUAL_TRIGGER,
            NET2_EVENT_SUBTYPE_HARD_APB_LO,
            NET2_EVENT_SUBTYPE_HARD_APB_SO
        }
    }

    /// <summary>The server's version as the web clients are told it.</summary>
    public class Net2Version
    {
        public Net2Version(string version)
        {
            Version = version;
        }

        public string Version { get; set; }
    }
}
