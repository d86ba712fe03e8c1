using log4net;

namespace a
{
    /// <summary>
    /// Reports errors that an operator must see: they go to the error log, with the code where one is given.
    /// </summary>
    public static class ErrorReporter
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ErrorReporter));

        public static void A(int code, string title, string message)
        {
            Log.ErrorFormat("{0} {1}: {2}", code, title, message);
        }

        public static void A(string title, string message)
        {
            Log.ErrorFormat("{0}: {1}", title, message);
        }

        public static void A(string message)
        {
            Log.Error(message);
        }
    }
}
