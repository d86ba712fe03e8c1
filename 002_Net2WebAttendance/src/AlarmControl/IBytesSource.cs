/*
 * Contract for any type that can supply its content as a byte array.
 */
using System.Runtime.CompilerServices;

namespace AlarmControl
{
    public interface IBytesSource
    {
     
        byte[] GetBytes();
    }
}
