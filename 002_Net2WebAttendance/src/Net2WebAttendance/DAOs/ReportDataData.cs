/*
 * Describes one report row for a person, with presence, department, area, building and a
 * preformatted time stamp string. Its image is a System.Drawing.Image object, not a string.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Drawing;

    public class ReportDataData
    {
        //
        // Properties
        //
        public int id { get; set; }
        public string name { get; set; }
        public bool present { get; set; }
        public string department { get; set; }
        public string extraField { get; set; }
        public string area { get; set; }
        public string buildingName { get; set; }
        public string timeStamp { get; set; }
        public Image image { get; set; }
    }
}
