// Stand-in for Enterprise Library Logging: see Logger.cs.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// Appends each formatted message to a text file, making the file's folder where it is
    /// missing. The file is opened and closed for every message, so nothing stays open.
    /// </summary>
    public class FlatFileTraceListener : TraceListener
    {
        private readonly string fileName;
        private readonly TextFormatter formatter;

        public FlatFileTraceListener(string fileName, TextFormatter formatter)
        {
            this.fileName = fileName;
            this.formatter = formatter;
        }

        public override void Write(string message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.AppendAllText(fileName, formatter.Format(message));
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
