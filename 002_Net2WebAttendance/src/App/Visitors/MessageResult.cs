/*
 * Wraps a received message string; its description is a fixed resource that ignores that string,
 * and its code is the inherited CountType value.
 */
using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
    internal class MessageResult : MessageBase
    {
        /// <summary>
        /// Kept exactly as passed to the constructor, with no checks.
        /// </summary>
        public string Message { get; }
        
        /// <param name="message">The message received </param>
        public MessageResult(string message)
        {
            Message = message;
        }

        public override string Description()
        {
            return StringTable.Resource575();
        }

        public override int Code()
        {
            return CountType;
        }
    }
}
