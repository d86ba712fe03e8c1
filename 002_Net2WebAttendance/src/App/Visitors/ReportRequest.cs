using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
    /// <summary>
    /// Message type carrying a named report and its data, reported under the SelectType code.
    /// </summary>
    internal class ReportRequest : MessageBase
    {
        /// <summary>
        /// The report data
        /// </summary>
        public ReportData ReportData { get; }

        /// <summary>
        /// The report name
        /// </summary>
        public string ReportName { get; }

        /// <param name="reportName">The report name</param>
        /// <param name="reportData">The report data to send</param>
        public ReportRequest(string reportName, ReportData reportData)
        {
            ReportName = reportName;
            ReportData = reportData;
        }

        public override string Description()
        {
            return StringTable.Resource576();
        }

        public override int Code()
        {
            // The code comes from MessageBase; the name SelectType does not match what this class
            // does.
            return SelectType;
        }
    }
}
