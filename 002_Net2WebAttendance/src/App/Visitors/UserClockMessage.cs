/*
 * Bundles a label, a user id record and a sequence number into an internal message that reports
 * the profile type code 1016. Its setters are private, so the three values are fixed once the
 * constructor has run. The description is a fixed string-table entry that does not depend on them.
 */
using Net2WebAttendance.DAOs;
using App.Resources;


namespace App.Visitors
{
    /// <summary>
    /// As WebSocket-Backend may send asynchronous information to WebSocket
    /// Clients, we use much more lightweight AsyncCallbacks here instead of requests.
    /// </summary>
    internal class UserClockMessage
        : MessageBase
    {
        private UserIdInfo m_user;

        private int m_sequence;

        private string m_label;

        [global::System.Runtime.CompilerServices.SpecialName]
        public UserIdInfo User()
        {
            return this.m_user;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetUser(UserIdInfo news)
        {
            this.m_user = news;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public int Sequence()
        {
            return this.m_sequence;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetSequence(int news)
        {
            this.m_sequence = news;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public string Label()
        {
            return this.m_label;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private void SetLabel(string news)
        {
            this.m_label = news;
        }

        /// <summary>
        /// Stores the arguments as given, with no null check on label or userIdInfo. The UserIdInfo
        /// reference itself is kept, so later changes to its userId show through User().
        /// </summary>
        public UserClockMessage(string label, UserIdInfo userIdInfo, int sequence)
        {
            this.SetLabel(label);
            this.SetUser(userIdInfo);
            this.SetSequence(sequence);
        }

        public override string Describe()
        {
            return StringTable.Resource593();
        }

        public override int MessageType()
        {
            return ProfileType;
        }
    }
}
