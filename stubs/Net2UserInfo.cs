// Stand-in for the access-control server's user record (the server itself can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Net2Base.DAO
{
    public class Net2UserInfo
    {
        public static DateTime SMALLEST_START_DATE = new DateTime(1900, 1, 1);
        public static DateTime NEVER_EXPIRES_DATE = new DateTime(9999, 12, 31);

        private static readonly string[] CustomFields =
        {
            "Field1_100", "Field2_100", "Field3_50", "Field4_50", "Field5_50", "Field6_50", "Field7_50",
            "Field8_50", "Field9_50", "Field10_50", "Field11_50", "Field12_50", "Field13_Memo", "Field14_50"
        };

        public Net2UserInfo()
        {
        }

        public Net2UserInfo(int userId)
        {
            UserId = userId;
        }

        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? ActivationDate { get; set; }
        public string PinCode { get; set; }
        public string AccessLevelName { get; set; }
        public int AccessLevelId { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string Telephone { get; set; }
        public string Extension { get; set; }
        public string Fax { get; set; }
        public bool Active { get; set; }
        public bool AntiPassbackUser { get; set; }
        public bool AlarmUser { get; set; }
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

        public IEnumerable<string> GetCustomFieldValues()
        {
            return CustomFields.Select(name => (string)GetType().GetProperty(name).GetValue(this));
        }

        public void SetCustomFieldValues(string[] values)
        {
            for (int i = 0; values != null && i < values.Length && i < CustomFields.Length; i++)
            {
                GetType().GetProperty(CustomFields[i]).SetValue(this, values[i]);
            }
        }

        public void SetValueByFieldName(string value, string fieldName, int maxLen)
        {
            if (Array.IndexOf(CustomFields, fieldName) >= 0)
            {
                GetType().GetProperty(fieldName).SetValue(this, value != null && value.Length > maxLen ? value.Substring(0, maxLen) : value);
            }
        }

        public string GetFullName(bool withMiddleName)
        {
            var parts = withMiddleName ? new[] { FirstName, MiddleName, Surname } : new[] { FirstName, Surname };
            return string.Join(" ", parts.Where(part => !string.IsNullOrEmpty(part)));
        }
    }
}
