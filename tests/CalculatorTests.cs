/*
 * Runs the accuracy calculator end to end on the template workbooks. Most tests open a transmitter
 * type by index, set inputs through ACOperationsConditioning's properties and check the values the
 * sheet computes in return. ACExcelSheetContext is static and shared, so each test opens its own
 * temporary copy, and Dispose deletes that copy afterwards. The last test checks that a message
 * written through ErrorLog is the only line in the run's log file.
 */
using System;
using System.IO;
using System.Linq;
using Honeywell.RALTERIX.ACCommon.Common;
using Honeywell.RALTERIX.AccuracyCalculator.Model;
using Honeywell.RALTERIX.AccuracyCalculator.ViewModel;
using Xunit;

namespace Honeywell.RALTERIX.Tests
{
    /// <summary>
    /// Each test opens a template as MainWindow does when a transmitter type is chosen, and
    /// deletes the temporary workbook afterwards.
    /// </summary>
    public class CalculatorTests : IDisposable
    {
        /// <summary>
        /// Keeps MainWindow's order: copy the template, read its cell information, then build the
        /// calculator; the test stops at once if the copy reports failure.
        /// </summary>
        private static ACOperationsConditioning Open(string selectedTypeIndex)
        {
            Assert.True(ACExcelSheetContext.CopyToTemporaryDirectory(selectedTypeIndex));
            ACExcelSheetContext.GetCellInformationItems(selectedTypeIndex);
            return new ACOperationsConditioning(selectedTypeIndex);
        }

        /// <summary>
        /// xUnit calls Dispose after each test, so the workbook is removed even when an assert
        /// fails. The result is ignored because a test may already have deleted it.
        /// </summary>
        public void Dispose()
        {
            ACExcelSheetContext.DeleteDataSource();
        }

        [Theory]
        [InlineData("0", "psi", "STA840")]
        [InlineData("1", "inH2O", "STD810")]
        [InlineData("2", "psi", "STG830")]
        public void OpensEachTypeAndReadsItsResults(string selectedTypeIndex, string units, string autoSelectedModel)
        {
            ACOperationsConditioning acOperations = Open(selectedTypeIndex);

            Assert.Equal(new[] { "psi", "inH2O", "bar", "kPa", "mbar", "MPa", "mmHg" }, acOperations.PressureUnits.Cast<string>());
            Assert.Equal("Auto Select", acOperations.SelectedModel);
            Assert.Equal(autoSelectedModel, acOperations.AutoSelectedModel);
            Assert.Equal(100, acOperations.MeasurementSpan);
            Assert.Equal(units, acOperations.MeasurementSpanUnits);
            Assert.True(acOperations.ReferenceAccuracy > 0 && acOperations.TempEffect > 0);
            Assert.True(acOperations.TotalProbableError >= acOperations.Accuracy);
            Assert.Equal("-40 to 85 °C", acOperations.AmbientTemperatureSpecRange);
            Assert.Equal(6, acOperations.ChartData.Count);
            Assert.Equal("Total Probable Error (% of span), " + autoSelectedModel, acOperations.ChartTitle);
            Assert.Equal("Ambient Temperature (°C)", acOperations.XAxesLabel);
            // Only index 1 is expected to give a static pressure effect above zero.
            Assert.Equal(selectedTypeIndex == "1", acOperations.StaticPressEffect > 0);
        }

        [Fact]
        public void InputsChangeWhatTheSheetComputes()
        {
            ACOperationsConditioning acOperations = Open("0");
            acOperations.SelectedModel = "STA87L";
            acOperations.UpperRangeValue = 200;
            acOperations.LowerRangeValue = 50;
            // Setting the upper range units to bar is expected to carry over to the lower range,
            // as checked below. The span is 200 - 50 = 150.
            acOperations.UpperRangeValueUnits = "bar";

            Assert.Equal("STA87L", acOperations.SelectedModel);
            Assert.Equal(150, acOperations.MeasurementSpan);
            Assert.Equal("bar", acOperations.LowerRangeValueUnits);
            // STA87L allows 4500 psi, shown in the range's units.
            Assert.Equal(Math.Round(4500 / 14.5038, 3), acOperations.AllowableMaxWorkingPressure);
            Assert.Equal("Total Probable Error (% of span), STA87L", acOperations.ChartTitle);

            // At the reference temperature of 25 °C there is no temperature effect, and the
            // accuracy is the reference accuracy.
            acOperations.AmbientTemperature = 25;
            acOperations.ProcessTemperature = 25;
            Assert.Equal(0, acOperations.TempEffect);
            Assert.Equal(acOperations.ReferenceAccuracy, acOperations.Accuracy);

            // Switching the ambient units to °F is expected to switch the process units too and to
            // convert the spec range: -40 °C is -40 °F and 85 °C is 185 °F. The same number, 25,
            // then no longer gives a zero temperature effect.
            acOperations.AmbientTemperatureUnits = "°F";
            Assert.Equal("°F", acOperations.ProcessTemperatureUnits);
            Assert.Equal("-40 to 185 °F", acOperations.AmbientTemperatureSpecRange);
            Assert.True(acOperations.TempEffect > 0);
        }

        [Fact]
        public void StaticPressureDrivesTheDifferentialEffect()
        {
            ACOperationsConditioning acOperations = Open("1");
            // The baseline effect at the template's defaults; at a static pressure of 2000 it is
            // expected to double.
            double staticPressEffect = acOperations.StaticPressEffect;

            acOperations.StaticPressure = 2000;
            Assert.Equal(Math.Round(2 * staticPressEffect, 4), acOperations.StaticPressEffect, 3);

            // The number 2000 is now read as kPa and is expected to give a smaller effect. The
            // 3000 limit is divided by 0.145038 psi per kPa, giving about 20684.234 kPa.
            acOperations.StaticPressureUnits = "kPa";
            Assert.Equal("kPa", acOperations.StaticPressureUnits);
            Assert.True(acOperations.StaticPressEffect < staticPressEffect);
            Assert.Equal("0 to " + Math.Round(3000 / 0.145038, 3) + " kPa", acOperations.StaticPressureSpecRange);
        }

        [Fact]
        public void AutoSelectBeyondEveryModelGivesNA()
        {
            ACOperationsConditioning acOperations = Open("2");
            // 20000 is expected to be beyond every model of type 2.
            acOperations.UpperRangeValue = 20000;

            Assert.Equal("NA", acOperations.AutoSelectedModel);
        }

        [Fact]
        public void ZeroSpanGivesZeroEffects()
        {
            ACOperationsConditioning acOperations = Open("1");
            // A lower value equal to the default upper value of 100 gives a span of 0. Every
            // effect is then expected to be 0 and the chart to be empty, with no failure.
            acOperations.LowerRangeValue = 100;

            Assert.Equal(0, acOperations.MeasurementSpan);
            Assert.Equal(0, acOperations.TempEffect);
            Assert.Equal(0, acOperations.StaticPressEffect);
            Assert.Equal(0, acOperations.TotalProbableError);
            Assert.Empty(acOperations.ChartData);
        }

        [Fact]
        public void DeleteDataSourceRemovesTheTemporaryWorkbook()
        {
            // Matching files are listed before and after Open, so the one new file is this test's
            // workbook. Single fails if Open made none or more than one.
            string pattern = Guid.Empty + "*.xls";
            string[] before = Directory.GetFiles(Path.GetTempPath(), pattern);
            Open("0");
            string workbook = Directory.GetFiles(Path.GetTempPath(), pattern).Except(before).Single();

            Assert.True(ACExcelSheetContext.DeleteDataSource());
            Assert.False(File.Exists(workbook));
            Assert.False(ACExcelSheetContext.DeleteDataSource());
            Assert.False(File.Exists(workbook));
        }

        [Fact]
        public void FailuresAreLoggedToTheRunsLogFile()
        {
            // A new name keeps earlier content out, so the file is expected to hold only the line
            // written below.
            ACCurrentContext.LogFileName = Guid.NewGuid() + ".txt";
            ACExcelSheetContext.CreateLogFile();
            ErrorLog objErrorLogging = new ErrorLog();
            objErrorLogging.LogMessagetoTextFile("cmbCalculatorType_SelectionChanged");
            objErrorLogging.releaseLogFileObject();

            // The log is expected in a Log folder beside the assembly that holds ErrorLog.
            string logFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ErrorLog).Assembly.CodeBase).LocalPath), "Log", ACCurrentContext.LogFileName);
            Assert.Equal(new[] { "cmbCalculatorType_SelectionChanged" }, File.ReadAllLines(logFile));
        }
    }
}
