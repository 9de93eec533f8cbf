// Stand-in for Microsoft.ReportViewer.WinForms: see ReportViewer.cs.
namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        private readonly string name;
        private readonly object value;

        public ReportDataSource(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Get-only here; ReportViewer's Name and Value are settable.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
        }
    }
}
