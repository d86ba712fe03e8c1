/*
 * Holds the rights of an authenticated web client user and turns them into a short role label.
 */
namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Roles of a logged in user
    /// </summary>
    internal class WebClientUserRights
    {
        /// <summary>
        /// Net2 User ID of the authenticated user
        /// </summary>
        public int WebClientUserId { get; }

        public bool IsGuest { get; }

        public int OperatorRoleId { get; set; }

        public bool hasGlobalModifyRight { get; set; }

        public bool hasPersonalModifyRight { get; set; }

        public bool hasVisitorAdministerRight { get; set; }


        public WebClientUserRights(int net2UserId, bool isGuest)
        {
            this.WebClientUserId = net2UserId;
            // OperatorRoleId starts at -1 until a caller sets it.
            this.OperatorRoleId = -1;
            this.IsGuest = isGuest;
        }


        /// <summary>
        /// This is an overload, not an override of ToString(). The global right wins over the
        /// personal one, and isUltimate matters only with the global right. For example, global
        /// false and personal true give the personal label whatever isUltimate is.
        /// </summary>
        public string ToString(bool isUltimate)
        {
            string sRole = "";
            if (this.hasGlobalModifyRight)
            {
                sRole = isUltimate ? "<ALL rights>" : "<Modify presence right>";
            }
            else if (this.hasPersonalModifyRight)
            {
                sRole = "<Modify personal precence right>";
            }
            else
            {
                sRole = "<View only right>";
            }
            return sRole;
        }
    }
}
