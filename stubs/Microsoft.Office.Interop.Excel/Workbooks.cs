// Stand-in for Microsoft.Office.Interop.Excel: see Application.cs.
using System.IO;
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        /// <summary>
        /// Reads the .xls workbook at Filename; the other arguments, passed as Type.Missing, are
        /// not used.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream stream = File.OpenRead(Filename))
            {
                return new NpoiWorkbook(Filename, new HSSFWorkbook(stream));
            }
        }
    }
}
