/*
 * Holds one query row of user details: names, validity dates, PIN, access level, department,
 * contact numbers, flags, fourteen custom fields and image data. Every value-type column is
 * nullable, so an empty column stays null instead of turning into zero, false or a default date.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class QueryGetNet2UserInfo
    {
        //
        // Properties
        //

        public int? UserID { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string Surname { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime? ActivateDate { get; set; }

        public string PIN { get; set; }

        public string AccessLevelName { get; set; }

        public int? DepartmentID { get; set; }

        public string DepartmentName { get; set; }

        public string Telephone { get; set; }

        public string Extension { get; set; }

        public string Fax { get; set; }

        public bool? Active { get; set; }


        /// <summary>
        /// The fourteen custom fields, Field1_100 to Field14_50 with Field13_Memo among them, are
        /// all plain strings and carry no conversion of their own.
        /// </summary>
        public string Field1_100 { get; set; }
        
        public string Field2_100 { get; set; }
       
        public string Field3_50 { get; set; }
        
        public string Field4_50 { get; set; }
        
        public string Field5_50 { get; set; }
        
        public string Field6_50 { get; set; }
        
        public string Field7_50 { get; set; }
        
        public string Field8_50 { get; set; }
        
        public string Field9_50 { get; set; }
        
        public string Field10_50 { get; set; }
        
        public string Field11_50 { get; set; }
        
        public string Field12_50 { get; set; }
        
        public string Field13_Memo { get; set; }
        
        public string Field14_50 { get; set; }

        public bool? AntiPassbackUser { get; set; }

        public bool? AlarmUser { get; set; }

        public string ImageData { get; set; }
        
        /// <summary>
        /// AccessLevelID sits beside AccessLevelName, so a row can carry both the id and the name.
        /// </summary>
        public int? AccessLevelID { get; set; }
    }
}
