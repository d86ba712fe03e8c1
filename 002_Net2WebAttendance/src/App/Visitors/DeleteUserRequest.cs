using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
    /// <summary>
    /// This is the type of message holding a user to delete
    /// </summary>
    internal class DeleteUserRequest : MessageBase
    {
        /// <summary>
        /// The user being attempted to be deleted
        /// </summary>
        public DeleteUser DeleteUser { get; }

        /// <summary>
        /// The user id received
        /// </summary>
        public int UserId { get; }

        /// <summary>
        /// The user name
        /// </summary>
        public string UserName { get; }

        /// <param name="userName">The user name</param>
        /// <param name="user">The user being attempted to be deleted</param>
        /// <param name="userId">The user id</param>
        public DeleteUserRequest(string userName, DeleteUser user, int userId)
        {
            UserName = userName;
            DeleteUser = user;
            UserId = userId;
        }

        public override string Description()
        {
            return StringTable.Resource577();
        }

        public override int Code()
        {
            // The code comes from MessageBase and is shared with no other class shown here.
            return ReportType;
        }
    }
}
