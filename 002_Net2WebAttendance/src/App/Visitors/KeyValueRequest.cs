using System.Collections.Generic;
using App.Resources;
using IntoAccessWebSocketClientHandling.DAOs;

namespace App.Visitors
{
    /// <summary>
    /// Message type carrying named key/value pairs, reported under the ResetType code.
    /// </summary>
    internal class KeyValueRequest : MessageBase
    {
        /// <summary>
        /// The name associated with the key values
        /// </summary>
        public string Name { get; }
        
        /// <summary>
        /// The key values sent to the server
        /// </summary>
        public List<KeyValue> KeyValues { get; }

        /// <param name="name">The name</param>
        /// <param name="keyValues">The key values that were sent</param>
        public KeyValueRequest(string name, List<KeyValue> keyValues)
        {
            Name = name;
            // The list reference is stored as given, so later changes to it by the caller are
            // visible here.
            KeyValues = keyValues;
        }

        public override string Description()
        {
            return StringTable.Resource586();
        }

        public override int Code()
        {
            return ResetType;
        }
    }
}
