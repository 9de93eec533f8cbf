/*
 * Sets up Enterprise Library logging so that messages can be sent by email, to a log text file, or
 * to an exception text file, each under its own category. The constructor finds the executing
 * assembly's directory and installs the email listener. CreateFiletoLog and
 * CreateFiletoLogException each put a flat-file listener in the matching trace source. After that,
 * the matching write method sends text to it. The release methods dispose those listeners, so a
 * create call has to come before writing again.
 */
using System;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

using System.Xml;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;


namespace Honeywell.RALTERIX.ACCommon.Common
{
    public class ErrorLog
    {
        /// <summary>
        /// Directory holding the executing assembly; every log path in this class is built from it.
        /// </summary>
        string logFilePath;

        public ErrorLog()
        {
            // CodeBase is a URI string, so it is wrapped in Uri and LocalPath gives a file-system
            // path before the directory part is taken.
            var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
            string path = Path.GetDirectoryName(uri.LocalPath);
            logFilePath = path;

            // to email error logs
            TextFormatter fmt = new TextFormatter("{message}");
            // Replaces listener 0 of the EmailTraceListener source; the "{message}" template means
            // only the message text is written, with no other entry fields.
            Logger.Writer.TraceSources["EmailTraceListener"].Listeners[0] = new EmailTraceListener(fmt);
        }

        public void CreateFiletoLog(string logFileName)
        {
            LogUsedFolderCreation();
            TextFormatter fmt = new TextFormatter("{message}");

            // Each call installs a new listener at index 0, so later LogFile writes go to
            // logFilePath\Log\logFileName; releaseLogFileObject closes it.
            Logger.Writer.TraceSources["LogFile"].Listeners[0] = new FlatFileTraceListener(logFilePath + @"\Log\" + logFileName, fmt);
        }

        public bool CheckLogFileExists(string logFileName)
        {
            // Looks directly in the assembly directory, not in the Log or Exception subfolder.
            if (File.Exists(logFilePath + @"\" + logFileName))
            {
                return true;
            }
            return false;
        }


        public void CreateFiletoLogException(string logFileName)
        {
            LogUsedFolderCreation();
            TextFormatter fmt = new TextFormatter("{message}");
            // Same as CreateFiletoLog, but for the ExceptionLogFile source, writing under the
            // Exception subfolder.
            Logger.Writer.TraceSources["ExceptionLogFile"].Listeners[0] = new FlatFileTraceListener(logFilePath + @"\Exception\" + logFileName, fmt);
        }
        public void LogMessagetoTextFile(string message)
        {
            // The second argument is the category; Logger sends the message to the trace source of
            // that name, whose listener CreateFiletoLog set.
            Logger.Write(message, "LogFile");
        }

        public void EmailLog(string message)
        {
            Logger.Write(message, "EmailTraceListener");
        }

        public void ExceptionLogMessagetoTextFile(string message)
        {
            Logger.Write(message, "ExceptionLogFile");
        }

        public void releaseLogFileObject()
        {
            // Disposes listener 0 but leaves it in the collection, so CreateFiletoLog must run
            // again before the next LogFile write.
            Logger.Writer.TraceSources["LogFile"].Listeners[0].Dispose();
        }

        public void releaseExceptionLogFileObject()
        {
            Logger.Writer.TraceSources["ExceptionLogFile"].Listeners[0].Dispose();
        }

        private void LogUsedFolderCreation()
        {
            try
            {
                // Determine whether the directory exists.
                if (!Directory.Exists(logFilePath))
                {
                    // Runs only when the base directory is missing. Both it and its Exception
                    // subfolder are created, and any exception is discarded so setup carries on.
                    Directory.CreateDirectory(logFilePath);
                    Directory.CreateDirectory(logFilePath + @"\Exception");
                }
            }
            catch (Exception)
            {
            }
        }

        private string GetLogFileName()
        {
            XmlDocument doc = new XmlDocument();
            var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
            string path = Path.GetDirectoryName(uri.LocalPath);
            try
            {
                doc.Load(Path.Combine(path, "App.xml"));
            }
            catch
            {
                return string.Empty;
            }
            // Takes the first LogFileName element at any depth and lower-cases its text; a failed
            // App.xml load returns an empty string instead.
            XmlNode valueNode = doc.SelectSingleNode("descendant::LogFileName");
            return valueNode.InnerText.ToLower();
        }
    }
}
