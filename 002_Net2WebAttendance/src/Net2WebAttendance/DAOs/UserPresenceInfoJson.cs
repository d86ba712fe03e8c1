/*
 * Builds a presence record for clients that serializes only what was deliberately set, so one type
 * can carry either a full record or a partial update. PeopleDataPayload holds these in its update
 * list. Five properties, image, department, area, present and isVisitor, remember in a private
 * flag that their setter ran, and their ShouldSerialize methods return that flag. The copy
 * constructor assigns all five, so a record copied from a UserPresenceInfo sends them even when
 * they are null or false. A record built empty and filled piecemeal sends only the ones assigned.
 * Every other property is filtered by its value instead.
 */
namespace Net2WebAttendance.DAOs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Just a substitution for CardScannedAreaInfo that serializes only those attributes
    /// which are marked as 'set'
    /// </summary>
    internal class UserPresenceInfoJson
    {
        /// <summary>
        /// Each flag turns true on any assignment to its property, null or false included, and
        /// nothing resets it. The flag alone decides whether that property is written.
        /// </summary>
        private bool m_imageSet = false;

        private string m_image;

        private bool m_departmentSet = false;

        private string m_department;

        private string m_area;

        private bool m_areaSet = false;

        private bool m_presenceSet = false;

        private bool m_presence;

        private bool m_isVisitorSet = false;

        private bool m_isVisitor;

        //
        // Properties
        //

        public int id { get; set; }

        public string firstName { get; set; }

        public string middleName { get; set; }

        public string surName { get; set; }

        public string image
        {
            get
            {
                return this.m_image;
            }

            set
            {
                this.m_imageSet = true;
                this.m_image = value;
            }
        }

        public string department
        {
            get
            {
                return this.m_department;
            }

            set
            {
                this.m_departmentSet = true;
                this.m_department = value;
            }
        }

        public string area
        {
            get 
            {
                return this.m_area; 
            }
            
            set
            {
                this.m_areaSet = true;
                this.m_area = value;
            }
        }

        public int doorAddress { get; set; }

        public List<int> markers { get; set; }

        public DateTime? timeStamp { get; set; }

        public bool present
        {
            get
            {
                return this.m_presence;
            }

            set
            {
                this.m_presenceSet = true;
                this.m_presence = value;
            }
        }

        public bool isVisitor
        {
            get
            {
                return this.m_isVisitor;
            }

            set
            {
                this.m_isVisitorSet = true;
                this.m_isVisitor = value;
            }
        }

        public string extraField { get; set; }

        public DateTime? presentSince { get; set; }


        /// <summary>
        /// Leaves every flag false. Id and presentSince have no ShouldSerialize method, so these
        /// predicates never drop them.
        /// </summary>
        public UserPresenceInfoJson()
        {
        }

        /// <summary>
        /// Copies upi field by field, so upi must not be null. Found and subAddress have no
        /// counterpart here and are not carried over.
        /// </summary>
        public UserPresenceInfoJson(UserPresenceInfo upi)
        {
            this.id = upi.id;
            this.firstName = upi.firstName;
            this.middleName = upi.middleName;
            this.surName = upi.surName;
            this.image = upi.image;
            this.department = upi.department;
            this.area = upi.area;
            this.present = upi.present;
            this.timeStamp = upi.timeStamp;
            this.doorAddress = upi.doorAddress;
            this.isVisitor = upi.isVisitor;
            this.extraField = upi.extraField;
            this.presentSince = upi.presentSince;

            // The markers list is copied rather than shared, and only when it has entries. An
            // empty source list leaves markers null, which ShouldSerializemarkers then omits.
            if (upi.markers != null && upi.markers.Count > 0)
            {
                this.markers = new List<int>();
                foreach (var marker in upi.markers)
                {
                    this.markers.Add(marker);
                }
            }

        }

        //
        // Json.net serializer internals
        // Calling 'ShouldSerializeXyz' predicts whether 'Xyz' should be serialized
        //

        public bool ShouldSerializeextraField()
        {
            // Only null hides extraField; an empty string is still written.
            return this.extraField != null;
        }

        public bool ShouldSerializeisVisitor()
        {
            return this.m_isVisitorSet;
        }

        public bool ShouldSerializemarkers()
        {
            // Unlike in UserPresenceInfo, a non-null empty list is written here, though the copy
            // constructor never produces one.
            return this.markers != null;
        }

        public bool ShouldSerializefirstName()
        {
            // A name is omitted when null or empty, so an update cannot send an empty name to
            // clear a stored one.
            return !string.IsNullOrEmpty(this.firstName);
        }

        public bool ShouldSerializemiddleName()
        {
            return !string.IsNullOrEmpty(this.middleName);
        }

        public bool ShouldSerializesurName()
        {
            return !string.IsNullOrEmpty(this.surName);
        }

        public bool ShouldSerializeimage()
        {
            return this.m_imageSet;
        }

        public bool ShouldSerializedepartment()
        {
            return this.m_departmentSet;
        }

        public bool ShouldSerializepresent()
        {
            return this.m_presenceSet;
        }

        public bool ShouldSerializearea()
        {
            return this.m_areaSet;
        }

        public bool ShouldSerializetimeStamp()
        {
            return this.timeStamp.HasValue;
        }

        public bool ShouldSerializedoorAddress()
        {
            // A door address of 0 counts as unset and is left out.
            return this.doorAddress != 0;
        }


        public string FullName()
        {
            // Uses the same format as UserPresenceInfo.FullName, with a dash for a missing first
            // name or surname.
            return String.Format("{0} {1}, ID: {2}", (String.IsNullOrEmpty(this.firstName) ? "-" : this.firstName), (String.IsNullOrEmpty(this.surName) ? "-" : this.surName), this.id);
        }

        public override string ToString()
        {

            // doorAddress is printed under the Serial label, and the five flagged values are
            // printed whether or not they were ever set.
            return String.Format(
                "{0} {1}, ID: {2}, Dep: '{3}', Area: '{4}', Present: {5}, markers: {6}, timeStamp: {7}, Serial: {8}.",
                    (String.IsNullOrEmpty(this.firstName) ? "-" : this.firstName),
                    (String.IsNullOrEmpty(this.surName) ? "-" : this.surName),
                    this.id,
                    this.department,
                    this.area,
                    this.present,
                    (this.markers != null ? this.markers.ToString() : "-"),
                    this.timeStamp,
                    this.doorAddress);
        }
    }
}
