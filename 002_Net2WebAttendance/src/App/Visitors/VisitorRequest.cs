using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
    /// <summary>
    /// This is the type of message holding a visitor
    /// </summary>
    internal class VisitorRequest : MessageBase
    {
        /// <summary>
        /// The visitor being attempted to be created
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
        /// <param name="visitor">The visitor to be created</param>
        /// <param name="visitorId">The visitor id</param>
        public VisitorRequest(string visitorName, Visitor visitor, int visitorId)
        {
            VisitorName = visitorName;
            Visitor = visitor;
            VisitorId = visitorId;
        }

        public override string Description()
        {
            return StringTable.Resource584();
        }

        public override int Code()
        {
            // The code comes from MessageBase; each request type here maps to a different
            // constant.
            return EventType;
        }
    }
}
