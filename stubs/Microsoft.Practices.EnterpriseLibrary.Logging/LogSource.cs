// Stand-in for Enterprise Library Logging: see Logger.cs.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One named trace source; its listeners can be read, replaced and disposed by index.
    /// </summary>
    public class LogSource
    {
        private readonly List<TraceListener> listeners = new List<TraceListener>();

        public List<TraceListener> Listeners
        {
            get { return listeners; }
        }
    }
}
