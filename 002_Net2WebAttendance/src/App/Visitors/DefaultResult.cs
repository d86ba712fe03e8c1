/*
 * Message type whose description is one fixed string resource and whose code is the inherited
 * CardType value.
 */
using App.Resources;

namespace App.Visitors
{
    internal class DefaultResult : MessageBase
    {
        public override string Description()
        {
            return StringTable.Resource578();
        }

        public override int Code()
        {
            return CardType;
        }
    }
}
