/*
 * Tests the legacy model code conversion. Each test splits a legacy code, converts it for a model
 * index, and then checks either the joined new code or single table parts, along with the
 * description table rows left by that conversion. Those rows are read only after the call to
 * Convert, so every row check applies to the conversion made earlier in the same test. Two further
 * tests cover logging to a per-run file and the report definition's fields and parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Honeywell.RALTERIX.ACCommon.Common;
using Honeywell.RALTERIX.STMSGConverter.ViewModel;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Honeywell.RALTERIX.Tests
{
    /// <summary>
    /// The converter keeps its results in static fields, so its tests stay in this one class and
    /// run one at a time. The mapping files are read from Resources\ under the working directory.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// The result maps a table number to its converted text, and table numbers start at 0. Both
        /// the split and the conversion run here, so any exception either one throws comes straight
        /// through to the test.
        /// </summary>
        private static Dictionary<int, string> Convert(string legacyCode, int modelSelected)
        {
            ModelCodeSplitter objSplitter = new ModelCodeSplitter(legacyCode, ConverterConstants.modelCodeDelimiter);
            return LegacyModelCodeConverter.ReplaceActualValues(objSplitter.legacyCodeSections, modelSelected);
        }

        /// <summary>
        /// The new model code as MainWindow joins it: the non-empty parts in key order.
        /// </summary>
        private static string NewCode(Dictionary<int, string> parts)
        {
            // The keys are read from 0 to Count-1, so a gap in them throws KeyNotFoundException.
            // Empty parts are skipped, so they never produce a doubled dash.
            return string.Join("-", Enumerable.Range(0, parts.Count).Select(key => parts[key]).Where(part => part.Length > 0));
        }

        private static DescriptionInfo Row(string legacyValue)
        {
            // Single throws if no row, or more than one row, has this legacy value, so every
            // lookup also proves the value appears exactly once.
            return LegacyModelCodeConverter.GetDescriptionTable().Single(row => row.LegacyValue == legacyValue);
        }

        /// <summary>
        /// Each case gives the model index, the legacy code, the expected new code, and a group
        /// rule's combined legacy value with the table it is reported in.
        /// </summary>
        [Theory]
        [InlineData(0, "STA810-A1H-00000-SH,A1,WX,AN", "STA822-110000-00000-A-E00-010-0-000", "SH,A1", "IV")]
        [InlineData(1, "STD120-E1H-00000-SH,A1,LP,WP,FF", "STD820-4100000-00000-F-G00-050-0-000", "SH,A1,LP", "IV")]
        [InlineData(2, "STG120-B1H-00000-G2,ZS,NE,TB,TG", "STG830-210000-00000-0-00A-00C-0-020-TG", "B,G2", "I")]
        public void ConvertsALegacyCodeOfEachModelType(int modelSelected, string legacyCode, string newCode, string groupValue, string groupTable)
        {
            Assert.Equal(newCode, NewCode(Convert(legacyCode, modelSelected)));

            List<DescriptionInfo> rows = LegacyModelCodeConverter.GetDescriptionTable();
            // Row 0 is the key number row, and its sub value is the new code's first six
            // characters, for example "STA822".
            Assert.Equal("KeyNumber", rows[0].CurrentTableNumber);
            Assert.Equal(newCode.Substring(0, 6), rows[0].CurrentSubValue);
            Assert.Equal("Mapped", Row(groupValue).Status);
            Assert.Equal(groupTable, Row(groupValue).CurrentTableNumber);
            // The options the group rules consumed leave no rows of their own.
            Assert.DoesNotContain(rows, row => row.LegacyValue == "SH" || row.LegacyValue == "A1" || row.LegacyValue == "ZS");
        }

        [Fact]
        public void UnknownKeyNumberConvertsNothing()
        {
            // An unknown key number yields an empty dictionary, yet the converter still records an
            // Invalid row for it.
            Assert.Empty(Convert("STD999-E1H-00000-SH", 1));
            Assert.Equal("Invalid", Row("STD999").Status);
        }

        [Fact]
        public void UnmappedAndInvalidOptionsAreReported()
        {
            // ZZ has no row; AN finds table 3's only slot taken by HC; what follows '+' is dropped.
            Dictionary<int, string> parts = Convert("STD120-E1H-00000-ZZ,HC,AN+XY", 1);

            // Only HC's value reaches table 3.
            Assert.Equal("H", parts[3]);
            Assert.Equal("Unmapped", Row("ZZ").Status);
            Assert.Equal("Mapped", Row("HC").Status);
            Assert.Equal("Invalid", Row("AN").Status);
            Assert.DoesNotContain(LegacyModelCodeConverter.GetDescriptionTable(), row => row.LegacyValue.Contains("XY"));
        }

        [Fact]
        public void NoMapOptionsKeepNoSlotAndEmptySlotsAreDefaulted()
        {
            // D has no mapping and G1 is NO MAP, so table 1's first slot has no default row and
            // becomes '&'; H's slot and the constant slots take their defaults.
            Dictionary<int, string> parts = Convert("STD120-D1H-00000-G1", 1);

            Assert.Equal("&100000", parts[1]);
            Assert.Equal("No Map", Row("G1").Status);
            List<DescriptionInfo> rows = LegacyModelCodeConverter.GetDescriptionTable();
            Assert.Contains(rows, row => row.Status == "No Default Value Provided" && row.CurrentTableNumber == "I" && row.PositionInTable == "1");
            Assert.Equal(5, rows.Count(row => row.Status == "Defaulted" && row.CurrentTableNumber == "I"));
        }

        [Fact]
        public void TableEightListsEachCodeOnce()
        {
            // TG is given twice to show the repeat is dropped from table 8.
            Dictionary<int, string> parts = Convert("STD120-E1H-00000-TG,H6,TG", 1);

            Assert.Equal("TG,H6", parts[8]);
            // The repeated TG is recorded as an Invalid row and does not appear twice in the text.
            Assert.Contains(LegacyModelCodeConverter.GetDescriptionTable(), row => row.LegacyValue == "TG" && row.Status == "Invalid");
        }

        [Theory]
        [InlineData("STD120-E1H-00000-A1,LP", 4, "D00", "A1,LP")]
        [InlineData("STD120-E1H-00000-ME,LZ", 4, "00C", "ME,ZS OR LZ")]
        [InlineData("STD120-E1H-00000-SM,ZS", 4, "00E", "SM,ZS OR LZ")]
        [InlineData("STD120-E1H-00000-WP,HC", 5, "030", "WP,AN OR HC OR H6")]
        [InlineData("STD120-A1H-00000-G1", 1, "1100000", "A,G1")]
        public void GroupRulesOverwriteTheirSlot(string legacyCode, int table, string part, string groupValue)
        {
            // Every case uses model index 1. Where the group value contains "OR", the row holds
            // the rule's alternatives exactly as written.
            Assert.Equal(part, Convert(legacyCode, 1)[table]);
            Assert.Equal("Mapped", Row(groupValue).Status);
        }

        [Fact]
        public void AFailingStepReachesTheCaller()
        {
            // G1 reads table 1's first character, and there is none.
            Assert.Throws<IndexOutOfRangeException>(() => Convert("STD120--00000-G1", 1));
        }

        [Fact]
        public void WriteProtectDisabledWinsOverEnabled()
        {
            Dictionary<int, string> parts = Convert("STD120-E1H-00000-WP,WX,FF", 1);

            // With both WP and WX next to FF, table 5 takes the result recorded under WX,FF, and
            // the WP,FF row is marked INVALID.
            Assert.Equal("060", parts[5]);
            Assert.Equal("INVALID", Row("WP,FF").Status);
            Assert.Equal("Mapped", Row("WX,FF").Status);
        }

        [Fact]
        public void FailuresAreLoggedToTheRunsLogFile()
        {
            // A fresh GUID name makes sure the file holds only this run's message, so ReadAllLines
            // can expect exactly one line.
            ACCurrentContext.LogFileName = Guid.NewGuid() + ".txt";
            MSGConverterCommon.CreateLogFile();
            ErrorLog objErrorLogging = new ErrorLog();
            objErrorLogging.LogMessagetoTextFile("btnConvert_Click");
            // The log file object is released before the file is read back below.
            objErrorLogging.releaseLogFileObject();

            // The Log folder sits beside the assembly that ErrorLog comes from, found through
            // CodeBase, rather than under the working directory.
            string logFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ErrorLog).Assembly.CodeBase).LocalPath), "Log", ACCurrentContext.LogFileName);
            Assert.Equal(new[] { "btnConvert_Click" }, File.ReadAllLines(logFile));
        }

        [Fact]
        public void ReportDeclaresWhatTheWindowSets()
        {
            LocalReport report = new LocalReport();
            report.ReportPath = @"Resources\ST3000MSGConverterDescriptionTable.rdlc";
            report.SetParameters(new ReportParameter("txtNewCode", "new"));
            report.SetParameters(new ReportParameter("txtLegacyCode", "legacy"));

            XmlDocument definition = new XmlDocument();
            definition.Load(report.ReportPath);
            XmlNamespaceManager ns = new XmlNamespaceManager(definition.NameTable);
            ns.AddNamespace("r", definition.DocumentElement.NamespaceURI);
            // Field names come from data set SDataSet, in the report's own XML namespace.
            IEnumerable<string> fields = definition.SelectNodes("//r:DataSet[@Name='SDataSet']/r:Fields/r:Field/@Name", ns).Cast<XmlNode>().Select(node => node.Value);
            // The names are compared after sorting, so order does not matter, but any added or
            // removed DescriptionInfo property needs a matching field.
            Assert.Equal(typeof(DescriptionInfo).GetProperties().Select(property => property.Name).OrderBy(name => name), fields.OrderBy(name => name));
            // Exactly two report parameters may be blank.
            Assert.Equal(2, definition.SelectNodes("//r:ReportParameter[r:AllowBlank='true']", ns).Count);
        }
    }
}
