using a;
using log4net;
using Net2WebAttendance.DAOs;
using System;
using AlarmControl;
using App.Resources;
using System.Linq;

namespace App.Visitors
{
    /// <summary>
    /// Normalises a visitor in place before saving, throwing on invalid data and recording whether
    /// anything was truncated.
    /// </summary>
    public class VisitorValidator
    {
        private static readonly ILog Log = LogManager.GetLogger(StringTable.Resource483());
        private readonly AttendanceService2 _net2DatabaseAccess;
        private readonly AttendanceWebSettings _configAccessor;
        private readonly TextResolver _departmentManager;
        private const int MaxLength = 50;
        /// <summary>
        /// Instance state reset on every Validate call, so one validator must not validate two
        /// visitors at once.
        /// </summary>
        private bool _isTruncated;
        public VisitorValidator(AttendanceService2 net2DatabaseAccess, AttendanceWebSettings configAccessor)
        {
            _net2DatabaseAccess = net2DatabaseAccess;
            _configAccessor = configAccessor;
            _departmentManager = new TextResolver(net2DatabaseAccess, _configAccessor);
        }

        /// <summary>
        /// Checks to see if a visitor is valid
        /// </summary>
        /// <param name="visitor">The visitor</param>
        /// <returns>True if the visitor information was truncated, false if it was not</returns>
        internal bool Validate(Visitor visitor)
        {
            Log.DebugFormat(StringTable.Resource467(), visitor);
            _isTruncated = false;

            CheckNames(visitor.FirstName, visitor.Surname);
            // Fields are normalised before lengths and dates, so a wrong field count throws before
            // anything else is changed.
            visitor.Fields = SetFields(visitor.Fields);
            ValidateLengths(visitor);
            ValidateDates(visitor.ActivateDate, visitor.ExpiryDate);
            visitor.Department = CheckDepartment(visitor.Department);

            Log.DebugFormat(StringTable.Resource468(), _isTruncated ? StringTable.Resource469() : StringTable.Resource10());
            return _isTruncated;
        }

        /// <summary>
        /// Sets UserDefined fields
        /// </summary>
        /// <param name="fields">The fields</param>
        /// <returns></returns>
        private string[] SetFields(string[] fields)
        {
            // Exactly 14 fields are required; null is accepted and becomes 14 empty strings.
            if (fields != null && fields.Length != 14)
            {
                throw new Exception(StringTable.Resource470() + string.Format(StringTable.Resource471(), fields.Length));
            }

            if (fields == null || fields.Contains(null))
            {
                // Null entries become empty strings so the length check below cannot dereference
                // null.
                fields = (fields ?? new string[14]).Select(x => x ?? string.Empty).ToArray();
            }

            for (int i = 0; i < fields.Length; i++)
            {
                // Index 12 is the memo field and is never truncated; all other fields are capped
                // at 50.
                if (i != 12 && fields[i].Length > MaxLength)
                {
                    fields[i] = TruncateString(fields[i], MaxLength);
                    string fieldName = _net2DatabaseAccess.GetLookupNames()[i];
                    Log.Warn(string.Format(StringTable.Resource472(), fieldName, MaxLength));
                }
            }
            return fields;
        }

        /// <summary>
        /// Truncates a string
        /// </summary>
        /// <param name="value">The value to truncate</param>
        /// <param name="length">The length of to which we will truncate the string</param>
        /// <returns></returns>
        private string TruncateString(string value, int length)
        {
            // Any truncation flags the whole visitor, so the caller returns DataTruncated instead
            // of Success.
            _isTruncated = true;
            return value.Substring(0, length);
        }

        /// <summary>
        /// Checks to see if the Names are there
        /// </summary>
        /// <param name="firstName">The first name</param>
        /// <param name="surname">The surname</param>
        private void CheckNames(string firstName, string surname)
        {
            // Only the surname is required; an empty first name is accepted.
            if (string.IsNullOrWhiteSpace(surname))
            {
                throw new Exception(StringTable.Resource473());
            }
        }

        /// <summary>
        /// This validates the DateTime parts of the visitor information
        /// </summary>
        /// <param name="activateDate">The start date</param>
        /// <param name="expiryDate">The end date</param>
        private void ValidateDates(DateTime activateDate, DateTime expiryDate)
        {
            if (activateDate > DateTime.Today.AddDays(_configAccessor.GetMaxDaysAheadVisitor()))
            {
                throw new Exception(StringTable.Resource470() + string.Format(StringTable.Resource474(), activateDate) + StringTable.Resource475() + string.Format(StringTable.Resource476(), DateTime.Today.AddDays(_configAccessor.GetMaxDaysAheadVisitor())));
            }

            // Round-tripping through the date format drops the time of day, so an activation
            // earlier today still passes.
            if (DateTime.Parse(activateDate.ToString(StringTable.Resource446())) < DateTime.Parse(DateTime.Today.ToString(StringTable.Resource446())))
            {
                throw new Exception(StringTable.Resource470() + string.Format(StringTable.Resource477(), activateDate) + StringTable.Resource478());
            }

            if (expiryDate < activateDate)
            {
                throw new Exception(StringTable.Resource470() + string.Format(StringTable.Resource479(), expiryDate) + string.Format(StringTable.Resource480(), activateDate));
            }
        }

        /// <summary>
        /// Checks the sizes of strings and truncates them if necessary
        /// </summary>
        /// <param name="visitor">The visitor to recreate off of</param>
        private void ValidateLengths(Visitor visitor)
        {
            int maxLength = MaxLength;
            if (visitor.FirstName?.Length > maxLength)
            {
                visitor.FirstName = TruncateString(visitor.FirstName, maxLength);
            }

            if (visitor.MiddleName?.Length > maxLength)
            {
                visitor.MiddleName = TruncateString(visitor.MiddleName, maxLength);
            }

            // Not null-guarded; CheckNames has already rejected a missing surname.
            if (visitor.Surname.Length > maxLength)
            {
                visitor.Surname = TruncateString(visitor.Surname, maxLength);
            }

            // Telephone and fax are capped at 30 characters, the extension at 10.
            maxLength = 30;
            if (visitor.Telephone?.Length > maxLength)
            {
                visitor.Telephone = TruncateString(visitor.Telephone, maxLength);
            }

            if (visitor.Fax?.Length > 30)
            {
                visitor.Fax = TruncateString(visitor.Fax, maxLength);
            }

            maxLength = 10;
            if (visitor.Ext?.Length > maxLength)
            {
                visitor.Ext = TruncateString(visitor.Ext, maxLength);
            }
        }

        /// <summary>
        /// This ensures that the department which the visitor is sent to is already in the system
        /// </summary>
        /// <param name="department">The department to check</param>
        /// <returns>A proper department name</returns>
        private string CheckDepartment(string department)
        {
            // Unknown or blank departments fall back to the department with id 0.
            string result = _departmentManager.Localize(department);
            try
            {
                if (string.IsNullOrWhiteSpace(department))
                {
                    result = _net2DatabaseAccess.GetNameById(0);
                }
                else
                {
                    // Called only for its exception, which signals that the department does not
                    // exist.
                    _net2DatabaseAccess.FindCodeByName(result);
                }
            }
            catch (DataAccessException)
            {
                Log.Warn(StringTable.Resource481() + result + StringTable.Resource482());
                result = _net2DatabaseAccess.GetNameById(0);
            }
            return result;
        }
    }
}
