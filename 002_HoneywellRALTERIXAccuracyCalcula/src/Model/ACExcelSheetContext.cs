/*
 * Runs the accuracy calculation in a hidden Excel instance. A workbook template, chosen by type
 * index, is written to the temp folder and opened, and the cell addresses for that type are loaded
 * as metadata. Setters write the user's inputs into those cells, and getters read inputs, results,
 * chart points and labels back out. Every method shares the static Excel, workbook, sheet and
 * metadata fields. CopyToTemporaryDirectory and GetCellInformationItems must run before any read
 * or write, and DeleteDataSource ends the session by closing Excel and removing the temp copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    class ACExcelSheetContext

    {
        #region MemberVariables
        /// <summary>
        /// Workbook, sheet and application are set together by CopyToTemporaryDirectory and
        /// released together by DeleteDataSource; every cell read and write goes through oSheet.
        /// </summary>
        public static Excel._Workbook oWB;
        public static Excel._Worksheet oSheet;
        /// <summary>
        /// Kept so that DeleteDataSource can remove the copy once Excel has released it.
        /// </summary>
        private static string TempFilePathWithName;
        public static Excel.Application oXL;
        /// <summary>
        /// Holds the cell addresses for the selected type. It is null until GetCellInformationItems
        /// succeeds, so any sheet access before that throws a NullReferenceException on this field.
        /// </summary>
        public static Honeywell.RALTERIX.ACCommon.IO.ACMetaDataCellItem _cellInfo = null;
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
                // "0" selects the first template, "1" the second, and any other string, for
                // example "2", the third. A null index throws here and ends in the catch block.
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
                // Joins the temp folder path, Guid.Empty's text and a SecureRandom value. That
                // value can be negative, so the name may contain a minus sign.
                TempFilePathWithName = System.IO.Path.GetTempPath() + Guid.Empty + SecureRandom() + ".xls";
                // WriteAllBytes replaces any existing file of the same name.
                File.WriteAllBytes(TempFilePathWithName, myResources);
                oXL = new Excel.Application();
                // Excel runs hidden with alerts off, so the later Save and Close in
                // DeleteDataSource run without prompting.
                oXL.Visible = false;
                oXL.DisplayAlerts = false;
                oWB = oXL.Workbooks.Open(TempFilePathWithName,
                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Every address in _cellInfo refers to the sheet that was active when the template
                // was saved.
                oSheet = (Excel._Worksheet)oWB.ActiveSheet;

                return true;

            }
            catch
            {
                // A workbook that can't be opened leaves no hidden Excel or copy behind.
                DeleteDataSource();
                // False tells the caller that no workbook is open, so no setter or getter may be
                // called.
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
                // If this throws, _cellInfo keeps its previous value, which is null on the
                // first call.
                _cellInfo = AccuracyCalculatorMetaDataMaster.GetInstance().GetCellInformation(selectionIndex);
            }
            catch (Exception ex)
            {
                // The failure is written to the log file that CreateLogFile makes sure exists, and
                // it is not rethrown; the caller can only notice it through _cellInfo.
                ErrorLog errobj = new ErrorLog();
                CreateLogFile();
                errobj.LogMessagetoTextFile("ACExcelSheetContext -GetCellInformationItems");
                errobj.LogMessagetoTextFile("GetCellInformationItems");
                errobj.LogMessagetoTextFile(ex.Message);
                errobj.releaseLogFileObject();

            }

        }

        /// <summary>
        ///<Read the pressure units listed in the open sheet>
        /// </summary>
        public static ArrayList GetPressureUnits()
        {
            ArrayList pressureUnits = new ArrayList();
            // Value2 of a multi-cell range is a 1-based object[,], and foreach walks it row by
            // row. A 2x2 range yields top-left, top-right, bottom-left, bottom-right, and each
            // empty cell adds a null.
            foreach (object unit in (object[,])oSheet.get_Range(_cellInfo.PressureUnitsMin, _cellInfo.PressureUnitsMax).Value2)
            {
                pressureUnits.Add(unit);
            }
            return pressureUnits;
        }

        public static void SetSelectedModel(string selectedModel)
        {
            // Each setter writes one raw value to the input cell named by the metadata; results
            // are later read back through GetUpdatedValues.
            WriteCell(_cellInfo.SelectedModel, selectedModel);
        }

        public static void SetUpperRangeValue(double upperRangeValue)
        {
            WriteCell(_cellInfo.UpperRangeValue, upperRangeValue);
        }

        public static void SetUpperRangeValueUnits(string upperRangeValueUnits)
        {
            WriteCell(_cellInfo.UpperRangeValueUnits, upperRangeValueUnits);
        }

        public static void SetLowerRangeValue(double lowerRangeValue)
        {
            WriteCell(_cellInfo.LowerRangeValue, lowerRangeValue);
        }

        /// <summary>
        /// Only the differential template (type "1") has static pressure cells; other types write
        /// nothing.
        /// </summary>
        public static void SetStaticPressure(string typeIndex, double staticPressure)
        {
            if (typeIndex.Equals("1"))
            {
                WriteCell(_cellInfo.StaticPressure, staticPressure);
            }
        }

        /// <summary>
        /// Follows the same rule as SetStaticPressure: only type "1" writes the units cell.
        /// </summary>
        public static void SetStaticPressureUnits(string typeIndex, string staticPressureUnits)
        {
            if (typeIndex.Equals("1"))
            {
                WriteCell(_cellInfo.StaticPressureUnits, staticPressureUnits);
            }
        }

        public static void SetAmbientTemperature(double ambientTemperature)
        {
            WriteCell(_cellInfo.AmbientTemperature, ambientTemperature);
        }

        public static void SetAmbientTemperatureUnits(string ambientTemperatureUnits)
        {
            WriteCell(_cellInfo.AmbientTemperatureUnits, ambientTemperatureUnits);
        }

        public static void SetProcessTemperature(double processTemperature)
        {
            WriteCell(_cellInfo.ProcessTemperature, processTemperature);
        }

        /// <summary>
        ///<Read every input and result of the open sheet, keyed as the view model reads them>
        /// </summary>
        public static Dictionary<string, object> GetUpdatedValues()
        {
            // Builds 37 entries with distinct keys, because Add throws on a repeated key. Values
            // are raw Value2 objects: a double for numbers, a string for text, and null for empty
            // cells or blank addresses.
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add("selectedModel", ReadCell(_cellInfo.SelectedModel));
            result.Add("autoSelectedModel", ReadCell(_cellInfo.AutoSelectedModel));
            result.Add("upperRangeValue", ReadCell(_cellInfo.UpperRangeValue));
            result.Add("lowerRangeValue", ReadCell(_cellInfo.LowerRangeValue));
            result.Add("measurementSpan", ReadCell(_cellInfo.MeasurementSpan));
            result.Add("staticPressure", ReadCell(_cellInfo.StaticPressure));
            result.Add("ambientTemperature", ReadCell(_cellInfo.AmbientTemperature));
            result.Add("processTemperature", ReadCell(_cellInfo.ProcessTemperature));
            result.Add("upperRangeValueUnits", ReadCell(_cellInfo.UpperRangeValueUnits));
            result.Add("lowerRangeValueUnits", ReadCell(_cellInfo.LowerRangeValueUnits));
            result.Add("measurementSpanUnits", ReadCell(_cellInfo.MeasurementSpanUnits));
            result.Add("staticPressureUnits", ReadCell(_cellInfo.StaticPressureUnits));
            result.Add("ambientTemperatureUnits", ReadCell(_cellInfo.AmbientTemperatureUnits));
            result.Add("processTemperatureUnits", ReadCell(_cellInfo.ProcessTemperatureUnits));
            result.Add("allowableMaxWorkingPressure", ReadCell(_cellInfo.AllowableMaxWorkingPressure));
            result.Add("allowableMaxWorkingPressureUnits", ReadCell(_cellInfo.AllowableMaxWorkingPressureUnits));
            result.Add("referenceAccuracy", ReadCell(_cellInfo.ReferenceAccuracy));
            result.Add("referenceAccuracyPlusMinus", ReadCell(_cellInfo.ReferenceAccuracyPlusMinus));
            result.Add("referenceAccuracyUnits", ReadCell(_cellInfo.ReferenceAccuracyUnits));
            result.Add("accuracy", ReadCell(_cellInfo.Accuracy));
            result.Add("accuracyPlusMinus", ReadCell(_cellInfo.AccuracyPlusMinus));
            result.Add("accuracyUnits", ReadCell(_cellInfo.AccuracyUnits));
            result.Add("tempEffect", ReadCell(_cellInfo.TempEffect));
            result.Add("tempEffectPlusMinus", ReadCell(_cellInfo.TempEffectPlusMinus));
            result.Add("tempEffectUnits", ReadCell(_cellInfo.TempEffectUnits));
            result.Add("staticPressEffect", ReadCell(_cellInfo.StaticPressEffect));
            result.Add("staticPressEffectPlusMinus", ReadCell(_cellInfo.StaticPressEffectPlusMinus));
            result.Add("staticPressEffectUnits", ReadCell(_cellInfo.StaticPressEffectUnits));
            result.Add("totalProbableError", ReadCell(_cellInfo.TotalProbableError));
            result.Add("totalProbableErrorPlusMinus", ReadCell(_cellInfo.TotalProbableErrorPlusMinus));
            result.Add("totalProbableErrorUnits", ReadCell(_cellInfo.TotalProbableErrorUnits));
            result.Add("upperRangeValueSpecRange", ReadCell(_cellInfo.UpperRangeValueSpecRange));
            result.Add("processTemperatureSpecRange", ReadCell(_cellInfo.ProcessTemperatureSpecRange));
            result.Add("ambientTemperatureSpecRange", ReadCell(_cellInfo.AmbientTemperatureSpecRange));
            result.Add("staticPressureSpecRange", ReadCell(_cellInfo.StaticPressureSpecRange));
            result.Add("temperatureEffectSpecRange", ReadCell(_cellInfo.TemperatureEffectSpecRange));
            result.Add("accuracySpecRange", ReadCell(_cellInfo.AccuracySpecRange));
            return result;
        }

        /// <summary>
        /// One point for each row of the x and y ranges. A point whose y value is an error code,
        /// such as #DIV/0! for a zero span, is left out.
        /// </summary>
        public static ObservableCollection<DataPoints> GetChartData()
        {
            ObservableCollection<DataPoints> chartData = new ObservableCollection<DataPoints>();
            // Each axis range is read in one COM call as a column array; both addresses come from
            // the metadata.
            object[,] xValues = (object[,])oSheet.get_Range(_cellInfo.ChartDataMinXaxis, _cellInfo.ChartDataMaxXaxis).Value2;
            object[,] yValues = (object[,])oSheet.get_Range(_cellInfo.ChartDataMinYaxis, _cellInfo.ChartDataMaxYaxis).Value2;
            // The row count comes from the x range, so the y range must have at least as many
            // rows. Index 1 is the first row and the only column because the Value2 arrays are
            // 1-based.
            for (int point = 1; point <= xValues.GetLength(0); point++)
            {
                // Empty or text y cells also fail this type test and are skipped, so the chart can
                // hold fewer points than rows.
                if (yValues[point, 1] is double)
                {
                    DataPoints dataPoint = new DataPoints();
                    dataPoint.xAxis = Convert.ToDouble(xValues[point, 1]);
                    dataPoint.yAxis = (double)yValues[point, 1];
                    chartData.Add(dataPoint);
                }
            }
            return chartData;
        }

        public static string GetChartTitle()
        {
            // Convert.ToString returns an empty string when the cell reads as null, so a blank
            // title address gives "".
            return Convert.ToString(ReadCell(_cellInfo.ChartTitle));
        }

        public static string GetChartXAxesLabel()
        {
            return Convert.ToString(ReadCell(_cellInfo.ChartXaxisLabel));
        }

        private static void WriteCell(string cell, object value)
        {
            // Passing Type.Missing as the second corner makes get_Range take the single address,
            // such as "B4", on its own.
            oSheet.get_Range(cell, Type.Missing).Value2 = value;
        }

        /// <summary>
        /// A cell the chosen type's metadata leaves empty, such as static pressure outside the
        /// differential template, reads as null.
        /// </summary>
        private static object ReadCell(string cell)
        {
            if (cell.Length == 0)
            {
                return null;
            }
            return oSheet.get_Range(cell, Type.Missing).Value2;
        }

        public static int SecureRandom()
        {
            // Turns four nonzero random bytes into an int in machine byte order. On little-endian
            // x86, bytes 01 02 03 04 give 0x04030201 = 67305985, and a last byte of 0x80 or more
            // makes the result negative.
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            byte[] data = new byte[4];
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
                // A workbook that can't be saved or closed still has Excel quit and the file
                // deleted; any exception returns false.
                try
                {
                    oWB.Save();
                    oWB.Close();
                }
                finally
                {
                    oXL.Quit();
                    releaseObject(oSheet);
                    releaseObject(oWB);
                    releaseObject(oXL);
                    if (File.Exists(TempFilePathWithName))
                    {
                        File.Delete(TempFilePathWithName);
                    }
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
                // Exceptions, such as those for a null or non-COM argument, are swallowed so that
                // one failed release doesn't stop the remaining releases and the file delete in
                // DeleteDataSource.
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;

            }
            finally
            {
                // GC.Collect runs whether or not the release succeeded.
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
                // Only the first call creates the file; later calls leave the existing log file as
                // it is.
                if (!errorObjToCreateTxtFile.CheckLogFileExists(fileName))
                {
                    errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                }
            }
            catch (Exception ex)
            {
                // Falls back to a name built from the current local time in the current culture's
                // format. Slashes and colons can't appear in Windows file names, so a time of
                // 9:05:07 becomes 9-05-07, followed by ".txt".
                fileName = System.DateTime.Now + ".txt";
                fileName = fileName.Replace('/', '-');
                fileName = fileName.Replace(':', '-');
                errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                // This path writes its own failure report into the fallback file and then releases
                // both writer handles.
                errorObjToCreateTxtFile.LogMessagetoTextFile("Exception has Occured in creating Log files");
                errorObjToCreateTxtFile.LogMessagetoTextFile("Module: ViewModel-CreateLogFile");
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.Message);
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.StackTrace);
                errorObjToCreateTxtFile.LogMessagetoTextFile(" ");
                errorObjToCreateTxtFile.releaseLogFileObject();
                errorObjToCreateTxtFile.releaseExceptionLogFileObject();
            }
        }
    }
    #endregion
}
