// Stand-in for Microsoft.Office.Interop.Excel (no Excel and no interop assembly can be had here):
// the members ACExcelSheetContext calls, written as those calls compile against Excel's own
// interop types, handing on to NPOI.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An Excel instance. There is no window and no dialog, so Visible and DisplayAlerts are only
    /// kept, and Quit has nothing to end.
    /// </summary>
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public void Quit()
        {
        }
    }
}
