/*
 * Tests VisitorValidator directly, without starting the service. ServiceHost provides the settings
 * and placeholder texts, and an AttendanceService2 over a fresh AccessDriver with 19 user fields
 * and department 3 supplies the validator's data. A rejected visitor makes Validate throw. Here it
 * returns true in the truncation case and false for visitors accepted as given.
 */
using System;
using System.Linq;
using AlarmControl;
using App.Visitors;
using B;
using Net2WebAttendance.DAOs;
using Xunit;

namespace Tests
{
    public class VisitorValidatorTests : IDisposable
    {
        /// <summary>
        /// Only the ServiceHost constructor runs, so its backend is listening while no service
        /// starts; Dispose closes that backend.
        /// </summary>
        private readonly ServiceHost host = new ServiceHost();
        private readonly VisitorValidator validator;

        public VisitorValidatorTests()
        {
            // Dates are compared through the date format in slot 446, so it gets one.
            Texts.Set(ServiceHost.Table, 446, "yyyy-MM-dd");
            // 19 field names are known to the driver; the tests find 14 visitor fields accepted
            // and 13 rejected.
            AccessDriver.UserFields.AddRange(Enumerable.Range(0, 19).Select(i => "field" + i));
            AccessDriver.Departments[3] = "sales";
            validator = new VisitorValidator(new AttendanceService2(new AccessDriver(), host.Settings), host.Settings);
        }

        private static Visitor Visitor(string surname = "Guest", string[] fields = null, int fromToday = 0, int days = 1, string department = null)
        {
            return new Visitor { FirstName = "Eve", Surname = surname, Fields = fields, ActivateDate = DateTime.Today.AddDays(fromToday), ExpiryDate = DateTime.Today.AddDays(fromToday + days), Department = department };
        }

        [Fact]
        public void NamesAndFieldsAreCheckedAndLongValuesTruncated()
        {
            Assert.ThrowsAny<Exception>(() => validator.Validate(Visitor(" ")));
            // An array of 13 fields throws, while an array of 14 passes.
            Assert.ThrowsAny<Exception>(() => validator.Validate(Visitor(fields: new string[13])));
            Assert.False(validator.Validate(Visitor()));
            var fields = new string[14];
            // An 80-character value at index 12 is kept whole and Validate returns false. An
            // 80-character value at index 0 and a 60-character surname are both cut to 50, and
            // Validate returns true.
            fields[12] = new string('m', 80);
            Assert.False(validator.Validate(Visitor(fields: fields)));
            fields[0] = new string('f', 80);
            var visitor = Visitor(new string('s', 60), fields);
            Assert.True(validator.Validate(visitor));
            Assert.Equal(50, visitor.Surname.Length);
            Assert.Equal(50, visitor.Fields[0].Length);
            Assert.Equal(80, visitor.Fields[12].Length);
        }

        [Fact]
        public void DatesMustStartTodayWithinTheDaysAheadAndEndAfterTheStart()
        {
            host.Settings.SetMaxDaysAheadVisitor(2);
            // With at most 2 days ahead, a start 2 days from today passes. A start 3 days ahead, a
            // start yesterday and an expiry a day before activation all throw.
            Assert.False(validator.Validate(Visitor(fromToday: 2)));
            Assert.ThrowsAny<Exception>(() => validator.Validate(Visitor(fromToday: 3)));
            Assert.ThrowsAny<Exception>(() => validator.Validate(Visitor(fromToday: -1)));
            Assert.ThrowsAny<Exception>(() => validator.Validate(Visitor(days: -1)));
        }

        [Fact]
        public void UnknownDepartmentFallsBackToTheFirstOne()
        {
            host.Settings.SetHasDepartmentName(true);
            var known = Visitor(department: "sales");
            validator.Validate(known);
            Assert.Equal("sales", known.Department);
            var unknown = Visitor(department: "nowhere");
            validator.Validate(unknown);
            // With department names on, a name the driver does not know ends up as the empty
            // string.
            Assert.Equal(string.Empty, unknown.Department);
        }

        public void Dispose()
        {
            host.Backend.Dispose();
        }
    }
}
