/*
 * Tests for ErrorLog's file and pickup-folder email logging, XmlUtil's tag and value helpers, and
 * the accuracy-calculator metadata lookups. Each logging test writes under a fresh Guid name and
 * then reads the file back, so it sees only its own output. The metadata theory resets the shared
 * instance before each row.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Honeywell.RALTERIX.ACCommon.Common;
using Honeywell.RALTERIX.ACCommon.IO;
using Honeywell.RALTERIX.ACCommon.XML;
using Xunit;

// ErrorLog's listeners and the programs' contexts are static, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Honeywell.RALTERIX.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// CodeBase is a URI, so it is turned into a local path before its directory is taken.
        /// </summary>
        private static readonly string assemblyFolder = Path.GetDirectoryName(new Uri(typeof(ErrorLog).Assembly.CodeBase).LocalPath);

        [Fact]
        public void LogMessagesReachTheLogFileBesideTheAssembly()
        {
            string name = Guid.NewGuid() + ".txt";
            ErrorLog errorLog = new ErrorLog();
            errorLog.CreateFiletoLog(name);
            errorLog.LogMessagetoTextFile("first message");
            errorLog.LogMessagetoTextFile("second message");
            // The log file is read only after release, and by then both lines are expected in it.
            errorLog.releaseLogFileObject();

            Assert.Equal(new[] { "first message", "second message" }, File.ReadAllLines(Path.Combine(assemblyFolder, "Log", name)));
            // The asserts expect CheckLogFileExists to search the assembly folder itself, not its
            // Log subfolder: the log just written is not found there, but the ACCommon dll is.
            Assert.False(errorLog.CheckLogFileExists(name));
            Assert.True(errorLog.CheckLogFileExists("Honeywell.RALTERIX.ACCommon.dll"));
        }

        [Fact]
        public void ExceptionMessagesReachTheExceptionFile()
        {
            string name = Guid.NewGuid() + ".txt";
            ErrorLog errorLog = new ErrorLog();
            errorLog.CreateFiletoLogException(name);
            errorLog.ExceptionLogMessagetoTextFile("exception message");
            errorLog.releaseExceptionLogFileObject();

            Assert.Equal(new[] { "exception message" }, File.ReadAllLines(Path.Combine(assemblyFolder, "Exception", name)));
        }

        [Fact]
        public void EmailLogWritesTheMessageToThePickupFolder()
        {
            // The Guid makes the message unique, so the match finds this run's .eml among older
            // ones.
            string message = "mailed " + Guid.NewGuid();
            new ErrorLog().EmailLog(message);

            // The pickup folder sits under the AppDomain base directory, not under assemblyFolder.
            string pickupFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailPickup");
            Assert.Contains(Directory.GetFiles(pickupFolder, "*.eml"), file => File.ReadAllText(file).Contains(message));
        }

        [Fact]
        public void CreateTagWritesTheClosingAndSelfClosingForms()
        {
            Assert.Equal("<Unit>psi</Unit>\r\n", XmlUtil.CreateTag("Unit", "psi"));
            // Passing false switches to the self-closing form with the text in a value attribute.
            Assert.Equal("<Unit value=\"psi\" />\r\n", XmlUtil.CreateTag("Unit", "psi", false));
        }

        [Fact]
        public void GetValueReadsTheFirstMatchingChildOrEmpty()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Cells><Span> B4 </Span><Span>C4</Span><Inner><Model>A1</Model></Inner></Cells>");

            // The first of two Span children is read, with its spaces trimmed, while Model is
            // nested under Inner and so is not found.
            Assert.Equal("B4", XmlUtil.GetValue(doc.DocumentElement, "Span"));
            Assert.Equal(string.Empty, XmlUtil.GetValue(doc.DocumentElement, "Model"));
        }
    
        [Theory]
        [InlineData("0", "STA822", 5, "")]
        [InlineData("1", "STD810", 4, "B13")]
        [InlineData("2", "STG830", 8, "")]
        public void MetaDataGivesTheModelsAndCellsOfEachType(string selectionIndex, string firstModel, int modelCount, string staticPressureCell)
        {
            // Reset comes before GetInstance, so each row starts from a fresh instance.
            AccuracyCalculatorMetaDataMaster.Reset();
            string[] modelNames = AccuracyCalculatorMetaDataMaster.GetInstance().GetModelNames(selectionIndex);
            ACMetaDataCellItem cells = AccuracyCalculatorMetaDataMaster.GetInstance().GetCellInformation(selectionIndex);

            Assert.Equal(firstModel, modelNames[0]);
            Assert.Equal(modelCount, modelNames.Length);
            Assert.Equal("B2", cells.SelectedModel);
            Assert.Equal("H2", cells.PressureUnitsMin);
            Assert.Equal(staticPressureCell, cells.StaticPressure);
        }
    }
}
