namespace B
{
    public static class BitFlags
    {
        /// <summary>True when the mask's bits are set in the flags.</summary>
        public static bool A(int flags, int mask)
        {
            return (flags & mask) == mask;
        }

        /// <summary>The flags with the mask's bits set.</summary>
        public static int a(int flags, int mask)
        {
            return flags | mask;
        }

        /// <summary>The flags with the mask's bits cleared.</summary>
        public static int B(int flags, int mask)
        {
            return flags & ~mask;
        }
    }
}
