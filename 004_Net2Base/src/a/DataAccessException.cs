using System;

namespace a
{
    /// <summary>
    /// A read or write of the access-control database that failed, or a name that it does not hold.
    /// </summary>
    public class DataAccessException : Exception
    {
        public DataAccessException(string message) : base(message)
        {
        }
    }
}
