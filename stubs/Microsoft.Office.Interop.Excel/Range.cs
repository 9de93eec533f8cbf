// Stand-in for Microsoft.Office.Interop.Excel: see Application.cs.
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public interface Range
    {
        object Value2 { get; set; }
    }

    /// <summary>
    /// Value2 reads one cell as its value (a formula evaluated now) and several cells as a 1-based
    /// object[,]: a number as double, text as string, a blank as null, an error as Excel's error
    /// code. Writing stores a number, text or boolean in every cell of the range; null empties them.
    /// </summary>
    internal class NpoiRange : Range
    {
        // Excel reports #NULL! as -2146826288 and every other error that many codes further on,
        // the same distance as NPOI's error codes: #DIV/0! -2146826281, #N/A -2146826246.
        private const int ExcelErrorNull = -2146826288;

        private readonly IFormulaEvaluator evaluator;
        private readonly ISheet sheet;
        private readonly CellRangeAddress area;

        public NpoiRange(IFormulaEvaluator evaluator, ISheet sheet, CellRangeAddress area)
        {
            this.evaluator = evaluator;
            this.sheet = sheet;
            this.area = area;
        }

        public object Value2
        {
            get
            {
                if (area.NumberOfCells == 1)
                {
                    return ReadCell(area.FirstRow, area.FirstColumn);
                }
                object[,] values = (object[,])System.Array.CreateInstance(typeof(object),
                    new int[] { area.LastRow - area.FirstRow + 1, area.LastColumn - area.FirstColumn + 1 }, new int[] { 1, 1 });
                for (int row = area.FirstRow; row <= area.LastRow; row++)
                {
                    for (int column = area.FirstColumn; column <= area.LastColumn; column++)
                    {
                        values[row - area.FirstRow + 1, column - area.FirstColumn + 1] = ReadCell(row, column);
                    }
                }
                return values;
            }
            set
            {
                for (int row = area.FirstRow; row <= area.LastRow; row++)
                {
                    for (int column = area.FirstColumn; column <= area.LastColumn; column++)
                    {
                        IRow sheetRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
                        ICell cell = sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
                        if (value == null)
                        {
                            cell.SetBlank();
                        }
                        else if (value is string)
                        {
                            cell.SetCellValue((string)value);
                        }
                        else if (value is bool)
                        {
                            cell.SetCellValue((bool)value);
                        }
                        else
                        {
                            cell.SetCellValue(System.Convert.ToDouble(value));
                        }
                    }
                }
                // Every formula reads its inputs again at the next read.
                evaluator.ClearAllCachedResultValues();
            }
        }

        private object ReadCell(int row, int column)
        {
            ICell cell = sheet.GetRow(row) == null ? null : sheet.GetRow(row).GetCell(column);
            if (cell == null)
            {
                return null;
            }
            CellValue value = evaluator.Evaluate(cell);
            if (value == null)
            {
                return null;
            }
            switch (value.CellType)
            {
                case CellType.Numeric:
                    return value.NumberValue;
                case CellType.String:
                    return value.StringValue;
                case CellType.Boolean:
                    return value.BooleanValue;
                case CellType.Error:
                    return ExcelErrorNull + value.ErrorValue;
                default:
                    return null;
            }
        }
    }
}
