using System.Diagnostics;

namespace BribeRix
{
    /// <summary>
    /// Used to log data to the system application event log
    /// </summary>
    public static class PELDERIXSystemLogging
    {
        /// <summary>
        /// Used to log an error to the Application event log
        /// Source is set to BribeRix.dll
        /// </summary>
        /// <param name="error"></param>
        public static void logError(string error)
        {
            // The source has to be registered with the Application log before entries can be
            // written.
            string SourceName = "BribeRix.dll";
            string LogName = "Application";

            // Create the source, if it does not already exist.
            if (!EventLog.SourceExists(SourceName))
            {
                EventLog.CreateEventSource(SourceName, LogName);
            }

            EventLog.WriteEntry(SourceName, error);
        }
    }
}
