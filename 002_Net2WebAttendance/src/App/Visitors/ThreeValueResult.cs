/*
 * Carries three integers unchanged; its description is a fixed resource that does not include
 * them, and its code is the inherited ReaderType value.
 */
using App.Resources;

namespace App.Visitors
{
    public class ThreeValueResult : MessageBase
    {
        public int First { get; }
        
        public int Second { get; }
        
        public int Third { get; }

        public ThreeValueResult(int first, int second, int third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public override int Code()
        {
            return ReaderType;
        }

        public override string Description()
        {
            return StringTable.Resource579();
        }
    }
}
