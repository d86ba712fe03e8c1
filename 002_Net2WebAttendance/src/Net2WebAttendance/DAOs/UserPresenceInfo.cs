/*
 * Carries one person's presence state, identity, department, area, door and marker ids for
 * clients. ShouldSerialize methods in the Json.NET style keep found and subAddress out of the
 * output. They also drop markers unless the list has entries.
 */
namespace Net2WebAttendance.DAOs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Just a substitution for CardScannedAreaInfo
    /// </summary>
    public class UserPresenceInfo
    {
        //
        // Properties
        //

        public int id { get; set; }

        public string firstName { get; set; }

        public string middleName { get; set; }

        public string surName { get; set; }

        public string image { get; set; }

        public string department { get; set; }

        public string area { get; set; }

        public int doorAddress { get; set; }

        public int subAddress { get; set; }

        public bool present { get; set; }

        public DateTime? timeStamp { get; set; }

        public bool isVisitor { get; set; }

        public string extraField { get; set; }

        public DateTime? presentSince { get; set; }

        public bool found { get; set; }

        public bool ShouldSerializefound()
        {
            return false;
        }

        public bool ShouldSerializesubAddress()
        {
            return false;
        }

        public List<int> markers { get; set; }

        /// <summary>
        /// Null and empty marker lists both leave markers out, so a receiver cannot tell them
        /// apart.
        /// </summary>
        public bool ShouldSerializemarkers()
        {
            return this.markers != null && this.markers.Count > 0;
        }


        /// <summary>
        /// An empty or null name becomes a dash. For example, firstName null, surName X and id 5
        /// give "- X, ID: 5".
        /// </summary>
        public string FullName()
        {
            return String.Format("{0} {1}, ID: {2}", (String.IsNullOrEmpty(this.firstName) ? "-" : this.firstName), (String.IsNullOrEmpty(this.surName) ? "-" : this.surName), this.id);
        }



    }
}
