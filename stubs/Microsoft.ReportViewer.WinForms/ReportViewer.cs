// Stand-in for Microsoft.ReportViewer.WinForms (no registry here serves it): a control that holds
// the local report and checks it against the .rdlc, and draws nothing.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    /// <summary>
    /// Holds one local report. RefreshReport checks that every data source is declared by the
    /// .rdlc at ReportPath; nothing is rendered.
    /// </summary>
    public class ReportViewer : Control
    {
        private readonly LocalReport localReport = new LocalReport();

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public void RefreshReport()
        {
            localReport.CheckDataSources();
        }

        public void Clear()
        {
            localReport.DataSources.Clear();
        }
    }
}
