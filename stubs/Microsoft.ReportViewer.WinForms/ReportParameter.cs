// Stand-in for Microsoft.ReportViewer.WinForms: see ReportViewer.cs.
namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        private readonly string name;
        private readonly string value;

        public ReportParameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// ReportViewer's class holds a Values collection, not one Value.
        /// </summary>
        public string Value
        {
            get { return value; }
        }
    }
}
