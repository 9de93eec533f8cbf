// Stand-in for Enterprise Library Logging (no registry here serves it): the members ErrorLog
// calls, nothing more.
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Entry point of the logging block. The writer is built once, from the loggingConfiguration
    /// section of the application's config file.
    /// </summary>
    public static class Logger
    {
        private static LogWriter writer;

        public static LogWriter Writer
        {
            get
            {
                if (writer == null)
                {
                    LoggingSettings settings = (LoggingSettings)ConfigurationManager.GetSection(LoggingSettings.SectionName);
                    writer = new LogWriter(settings.TraceSources);
                }
                return writer;
            }
        }

        /// <summary>
        /// Hands the message to every listener of the trace source named by the category. A
        /// category with no such source writes nothing.
        /// </summary>
        public static void Write(string message, string category)
        {
            LogSource source;
            if (Writer.TraceSources.TryGetValue(category, out source))
            {
                foreach (TraceListener listener in source.Listeners)
                {
                    listener.WriteLine(message);
                }
            }
        }
    }
}
