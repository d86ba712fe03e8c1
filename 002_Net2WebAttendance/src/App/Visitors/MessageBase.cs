/*
 * Defines the common base for messages exposed through AlarmControl.IMessage, together with the
 * numeric type codes 1000 to 1017 that subclasses report. Each subclass shown overrides
 * MessageType and Describe. The base routes Code, Description and both interface members onto
 * those overrides. StatusMessage adds a Switch payload and has a fixed description.
 */
namespace App.Visitors
{
    using App.Resources;

    /// <summary>
    /// As WebSocket-Backend may send asynchronous information to WebSocket
    /// Clients, we use much more lightweight AsyncCallbacks here instead of requests.
    /// </summary>
    public abstract class MessageBase : AlarmControl.IMessage
    {
        public const int InitializeType = 1000;
        public const int StatusType = 1001;
        public const int PresenceType = 1002;
        public const int ErrorType = 1003;
        public const int ClockEventType = 1004;
        public const int VisitorType = 1005;
        public const int LoginType = 1006;
        public const int ReaderType = 1007;
        public const int CardType = 1008;
        public const int ModeType = 1009;
        public const int CountType = 1010;
        public const int ResetType = 1011;
        public const int SelectType = 1012;
        public const int SettingsType = 1013;
        public const int SearchType = 1014;
        public const int ReportType = 1015;
        public const int ProfileType = 1016;
        public const int EventType = 1017;

        // Subclasses override one pair or the other; each pair falls back to its twin.
        public virtual int Code() { return MessageType(); }
        public virtual string Description() { return Describe(); }
        /// <summary>
        /// A subclass must override at least one member of each pair. If it overrides neither,
        /// calling any of them recurses between the twins until the stack overflows.
        /// </summary>
        public virtual int MessageType() { return Code(); }
        public virtual string Describe() { return Description(); }
        /// <summary>
        /// These are implemented explicitly, so they are reachable only through an
        /// AlarmControl.IMessage reference, and they return whatever the subclass makes Code and
        /// Description yield.
        /// </summary>
        int AlarmControl.IMessage.A() { return Code(); }
        string AlarmControl.IMessage.a() { return Description(); }
    }



    public class StatusMessage
    : MessageBase
    {
        private Switch m_payload;

        [global::System.Runtime.CompilerServices.SpecialName]
        public Switch Payload()
        {
            return this.m_payload;
        }

        public StatusMessage(Switch news)
        {
            this.m_payload = news;
        }

        public override int MessageType()
        {
            return MessageBase.StatusType;
        }

        public override string Describe()
        {
            return StringTable.Resource590();
        }
    }
}
