/*
 * Turns Base64 text into bytes and bytes into Base64 text, through System.Convert.
 */
using System;

namespace B
{
    public static class Base64Codec
    {
        public static byte[] A(string text)
        {
            return Convert.FromBase64String(text);
        }

        public static string A(byte[] data)
        {
            return Convert.ToBase64String(data);
        }
    }
}
