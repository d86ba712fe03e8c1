using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
    /// <summary>
    /// This is the type of message holding a visitor to update
    /// </summary>
    internal class VisitorUpdateRequest : MessageBase
    {
        /// <summary>
        /// The visitor being attempted to be updated
        /// </summary>
        public Visitor Visitor { get; }
        
        /// <summary>
        /// The visitor id received
        /// </summary>
        public int VisitorId { get; }
        
        /// <summary>
        /// The visitor name
        /// </summary>
        public string VisitorName { get; }

        /// <param name="visitorName">The visitor name</param>
        /// <param name="visitor">The visitor to be updated</param>
        /// <param name="visitorId">The visitor id</param>
        public VisitorUpdateRequest(string visitorName, Visitor visitor, int visitorId)
        {
            VisitorName = visitorName;
            Visitor = visitor;
            VisitorId = visitorId;
        }

        public override string Description()
        {
            return StringTable.Resource585();
        }

        public override int Code()
        {
            // The code comes from MessageBase; it is different from the code used for creating a
            // visitor.
            return SearchType;
        }
    }
}
