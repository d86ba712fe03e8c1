/*
 * Carries a visitor to and from clients, using lowercase member names, lists for fields and
 * tokens, and strings rather than DateTime values for dates.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Collections.Generic;

    public class VisitorInfo
    {
        //
        // Properties
        //

        public int id { get; set; }

        public string firstName { get; set; }

        public string middleName { get; set; }

        public string surName { get; set; }

        public string telephone { get; set; }

        public string extension { get; set; }

        public string fax { get; set; }

        public List<string> fields { get; set; }

        public int pin { get; set; }

        public List<Token_t> tokens { get; set; }
        
        public string activateDate { get; set; }

        public string expiryDate { get; set; }

        public bool present { get; set; }

        public string area { get; set; }
        
        public string department { get; set; }
        
        public int doorAddress { get; set; }

        public string image { get; set; }


        /// <summary>
        /// A PIN of 0 is left out of the serialized output, so the receiver sees no pin member
        /// rather than a zero.
        /// </summary>
        public bool ShouldSerializepin()
        {
            return (this.pin != 0);
        }
    }
}
