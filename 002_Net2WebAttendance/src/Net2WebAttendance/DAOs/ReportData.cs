/*
 * Pairs a report header with its rows. ToString reads data.Count, so it throws when the row list
 * is null.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Collections.Generic;

    public class ReportData
    {
        //
        // Properties
        //
        public ReportHeaderData header { get; set; }
        public IList<ReportDataData> data { get; set; }

        public override string ToString()
        {
            return string.Format("ReportData: {0} entries", this.data.Count);
        }
    }
}
