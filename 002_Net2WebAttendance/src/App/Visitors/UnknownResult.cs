/*
 * Message type with a fixed resource description and the inherited ModeType value as its code.
 */
using App.Resources;

namespace App.Visitors
{
    internal class UnknownResult : MessageBase
    {
        public override string Description()
        {
            return StringTable.Resource583();
        }

        public override int Code()
        {
            return ModeType;
        }
    }
}
