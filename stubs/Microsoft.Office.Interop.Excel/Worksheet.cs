// Stand-in for Microsoft.Office.Interop.Excel: see Application.cs.
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Worksheet : _Worksheet
    {
    }

    internal class NpoiWorksheet : Worksheet
    {
        private readonly IFormulaEvaluator evaluator;
        private readonly ISheet sheet;

        public NpoiWorksheet(IFormulaEvaluator evaluator, ISheet sheet)
        {
            this.evaluator = evaluator;
            this.sheet = sheet;
        }

        /// <summary>
        /// Cell1 is an address such as "B3" or "H2:H8"; Cell2, when it is an address, is the
        /// other corner.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            CellRangeAddress area = CellRangeAddress.ValueOf((string)Cell1);
            if (Cell2 is string)
            {
                CellReference corner = new CellReference((string)Cell2);
                area = new CellRangeAddress(area.FirstRow, corner.Row, area.FirstColumn, corner.Col);
            }
            return new NpoiRange(evaluator, sheet, area);
        }
    }
}
