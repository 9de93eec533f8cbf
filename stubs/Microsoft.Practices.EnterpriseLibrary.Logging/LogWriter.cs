// Stand-in for Enterprise Library Logging: see Logger.cs.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// The trace sources by name. An unknown name makes the indexer throw.
    /// </summary>
    public class LogWriter
    {
        private readonly Dictionary<string, LogSource> traceSources;

        public LogWriter(Dictionary<string, LogSource> traceSources)
        {
            this.traceSources = traceSources;
        }

        public Dictionary<string, LogSource> TraceSources
        {
            get { return traceSources; }
        }
    }
}
