using System.Diagnostics;

namespace a
{
    /// <summary>
    /// Writes a line to the attached debug and trace listeners.
    /// </summary>
    public static class DebugWriter
    {
        public static void A(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
