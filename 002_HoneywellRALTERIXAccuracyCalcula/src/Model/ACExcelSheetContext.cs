using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Windows;
using Honeywell.RALTERIX.ACCommon.IO;
using Honeywell.RALTERIX.ACCommon.Common;
using Honeywell.RALTERIX.AccuracyCalculator.ViewModel;
using Honeywell.RALTERIX.AccuracyCalculator.Resources;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Honeywell.RALTERIX.AccuracyCalculator.Model
{
    /// <summary>
    /// Holds one hidden Excel instance, its workbook and the temporary copy in static fields, so
    /// only one template is open per process. CopyToTemporaryDirectory sets them up and
    /// DeleteDataSource tears them down.
    /// </summary>
    class ACExcelSheetContext

    {
        #region MemberVariables
        public static Excel._Workbook oWB;
        public static Excel._Worksheet oSheet;
        private static string TempFilePathWithName;
        public static Excel.Application oXL;
        public static Honeywell.RALTERIX.ACCommon.IO.ACMetaDataCellItem _cellInfoList = null;
        #endregion
        #region MemberFunctions
        /// <summary>
        ///<Copy the AP/DP/GP sheet in user's temporary location>
        /// </summary>
        public static bool CopyToTemporaryDirectory(string typeSelected)
        {
            try
            {
                byte[] myResources=null;
                // "0" selects the AP template and "1" the DP template. Any other value, including
                // an unknown index, falls through to GP. A null value throws and the method
                // returns false.
                if (typeSelected.Equals("0"))
                {
                    myResources = Honeywell.RALTERIX.AccuracyCalculator.Resources.ExcelTemplate.AccuracyCalculatorAP;
                }
                else if (typeSelected.Equals("1"))
                {
                    myResources = Honeywell.RALTERIX.AccuracyCalculator.Resources.ExcelTemplate.AccuracyCalculatorDP;
                }
                else
                {
                    myResources = Honeywell.RALTERIX.AccuracyCalculator.Resources.ExcelTemplate.AccuracyCalculatorGP;
                }
                // The random suffix keeps repeated runs from colliding on the same file name. It
                // can be negative, so the name may contain a minus sign.
                TempFilePathWithName = System.IO.Path.GetTempPath() + Guid.Empty + SecureRandom() + ".xls";
                File.WriteAllBytes(TempFilePathWithName, myResources);
                oXL = new Excel.Application();
                oXL.Visible = false;
                // With alerts off, the hidden instance cannot block on a dialog, and the later
                // Save overwrites without prompting.
                oXL.DisplayAlerts = false;
                oWB = oXL.Workbooks.Open(TempFilePathWithName,
                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                return true;

            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        ///<Load the cell information for the selected AP/DP/GP type>
        /// </summary>
        public static void GetCellInformationItems(string selectionIndex)
        {
            try
            {
                // If this throws, _cellInfoList keeps its previous value, which is null on the
                // first call.
                _cellInfoList = AccuracyCalculatorMetaDataMaster.GetInstance().GetCellInformation(selectionIndex);
            }
            catch (Exception ex)
            {
                ErrorLog errobj = new ErrorLog();
                // The log file must exist before messages are written to it.
                CreateLogFile();
                errobj.LogMessagetoTextFile("ACExcelSheetContext -GetCellInformationItems");
                errobj.LogMessagetoTextFile("GetCellInformationItems");
                errobj.LogMessagetoTextFile(ex.Message);
                errobj.releaseLogFileObject();

            }

        }

        public static int SecureRandom()
        {
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            byte[] data = new byte[4];
            // Every byte is non-zero, so the result is never 0, but it may be negative.
            rng.GetNonZeroBytes(data);
            return BitConverter.ToInt32(data, 0);
        }

        /// <summary>
        ///<Delete the AP/DP/GP sheet from User's Temporary location once application is closed>
        /// </summary>
        public static bool DeleteDataSource()
        {
            try
            {
                // Order matters: save and close the workbook, then quit Excel, then release the
                // COM references. The file is deleted last because Excel holds it open until then.
                // Any exception returns false and skips the remaining steps.
                oWB.Save();
                oWB.Close();
                oXL.Quit();
                releaseObject(oSheet);
                releaseObject(oWB);
                releaseObject(oXL);
                if (File.Exists(TempFilePathWithName))
                {
                    File.Delete(TempFilePathWithName);
                }
                return true;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Releases the given COM object and frees up any
        /// memory associated with it
        /// </summary>
        private static void releaseObject(object obj)
        {
            try
            {
                // A null argument makes this throw. The exception is swallowed so the remaining
                // releases still run.
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;

            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Printing the contents to Log Text  file  </summary>
        public static void CreateLogFile()
        {
            // Check if the file exists, if not create the file

            ErrorLog errorObjToCreateTxtFile = new ErrorLog();
            string fileName = string.Empty;
            try
            {
                // Check if this is the first time, if so go ahead and create the logger file and continue
                fileName = ACCurrentContext.LogFileName;
                if (!errorObjToCreateTxtFile.CheckLogFileExists(fileName))
                {
                    errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                }
            }
            catch (Exception ex)
            {
                fileName = System.DateTime.Now + ".txt";
                // The culture-formatted timestamp can contain '/' and ':', which are not allowed
                // in file names.
                fileName = fileName.Replace('/', '-');
                fileName = fileName.Replace(':', '-');
                errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                errorObjToCreateTxtFile.LogMessagetoTextFile("Exception has Occured in creating Log files");
                errorObjToCreateTxtFile.LogMessagetoTextFile("Module: ViewModel-CreateLogFile");
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.Message.ToString());
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.StackTrace.ToString());
                errorObjToCreateTxtFile.LogMessagetoTextFile(" ");
                errorObjToCreateTxtFile.releaseLogFileObject();
                errorObjToCreateTxtFile.releaseExceptionLogFileObject();
            }
        }
    }
    #endregion
}
