using System.Diagnostics;

namespace Hospital.Lib
{
    /// <summary>
    /// Error log of the service: the text goes to the trace listeners that the host's config
    /// file names.
    /// </summary>
    public static class NTrace
    {
        public static void LogError(string message)
        {
            Trace.TraceError(message);
        }
    }
}
