// Stand-in for Microsoft.Office.Interop.Excel: see Application.cs.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        object ActiveSheet { get; }

        void Save();

        void Close();
    }

    public interface Workbook : _Workbook
    {
    }

    /// <summary>
    /// A workbook held in memory; Save writes it back to the file it was opened from. After Close
    /// it can no longer be used.
    /// </summary>
    internal class NpoiWorkbook : Workbook
    {
        private readonly string fileName;
        private HSSFWorkbook workbook;
        private readonly IFormulaEvaluator evaluator;

        public NpoiWorkbook(string fileName, HSSFWorkbook workbook)
        {
            this.fileName = fileName;
            this.workbook = workbook;
            evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
        }

        public object ActiveSheet
        {
            get { return new NpoiWorksheet(evaluator, workbook.GetSheetAt(workbook.ActiveSheetIndex)); }
        }

        public void Save()
        {
            if (workbook == null)
            {
                throw new System.InvalidOperationException("The workbook is closed.");
            }
            using (FileStream stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }

        public void Close()
        {
            workbook.Close();
            workbook = null;
        }
    }
}
