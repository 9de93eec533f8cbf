/*
 * Converts a legacy dash-separated model code into the new code for the model type picked in the
 * combo box. Convert checks the key number, Table 1 and Table 2 sections, then passes the sections
 * and the model index to LegacyModelCodeConverter. It joins the converted sections into the new
 * code and feeds the description rows to a local ReportViewer. The combo box index set up in
 * LoadModelTypeValues drives both the prefix checks and the conversion, so the item order matters.
 * Failed checks show red text in a FlowDocument and hide the report host; Reset and a model change
 * clear both.
 */
using Honeywell.RALTERIX.STMSGConverter.ViewModel;
using Honeywell.RALTERIX.ACCommon.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Diagnostics;

namespace Honeywell.RALTERIX.STMSGConverter
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Created in the constructor before the try block, so every catch block below, the
        /// constructor's own included, can log through it.
        /// </summary>
        private ErrorLog objErrorLogging;

        /// <summary>
        /// Window Constructor 
        /// </summary>
        public MainWindow()
        {
            //Gets the Screen resolution value.
            var width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            //Creating Error logger class object
            objErrorLogging = new ErrorLog();
            //Non Generated code
            InitializeComponent();

            // Below 1280 pixels of primary-screen width, the report host is pinned to the fixed
            // size in ConverterConstants (500 by 407); wider screens keep the layout's own size.
            if(width < 1280)
            {
                //Set the report viewer width/height to fix the landscape/portrait views issue.
                this.windowsFormsHost.Width = ConverterConstants.rptViewerWidth;
                this.windowsFormsHost.MaxWidth = ConverterConstants.rptViewerWidth;
                this.windowsFormsHost.Height = ConverterConstants.rptViewerHeight;
                this.windowsFormsHost.Height = ConverterConstants.rptViewerHeight;
            }
            //Loads the model type values.
            try
            {
                LoadModelTypeValues();
                // Local mode renders the .rdlc in this process. The path is relative, so it
                // resolves against the working directory. Data sources are attached later, in
                // btnConvert_Click.
                rptViewer.ProcessingMode = ProcessingMode.Local;
                rptViewer.LocalReport.ReportPath = @"Resources\ST3000MSGConverterDescriptionTable.rdlc";
                
            }
            catch (Exception exp)
            {
                // Every handler in this window logs the same way: it makes sure the log file
                // exists, writes the method name and the exception message, then releases the
                // logger's file object.
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("MainWindow()");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }
        /// <summary>
        /// This method to fills up the Model type  selecton combo box.
        /// </summary>
        private void LoadModelTypeValues()
        {
            try
            {
                // Clearing first means a repeated call does not duplicate items. The add order
                // fixes SelectedIndex as 0 Absolute, 1 Differential and 2 Gauge. btnConvert_Click
                // maps these indexes to the STA, STD and STG prefixes and passes them on as the
                // model index.
                cmbModelType.Items.Clear();
                cmbModelType.Items.Add("Absolute");
                cmbModelType.Items.Add("Differential");
                cmbModelType.Items.Add("Gauge");
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("LoadModelTypeValues()");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }
        /// <summary>
        /// On Convert Button click
        /// 1.User input will be splited into sections by '-'
        /// 2.Validate the orginal string sections(whether the user pasted the inputs properly)
        /// 3.If User input is proper send the INPUT for the convertion.
        /// 4.Refresh and Display the conversion in Table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string strInputCode = this.txtLegacyCode.Text;
                this.txtNewCode.Text = string.Empty;
                // Each failed check appends one line here, and the whole text is shown in red if
                // any check fails.
                StringBuilder strMessageBuilder = new StringBuilder("Description:");
                strMessageBuilder.AppendLine();
                //Local variable for table input validation
                int keyNumberValidator = 0;
                // Each flag starts at 0 and becomes 1 only when its section passes; all three must
                // be 1 before conversion runs.
                int tableOneValidator = 0;
                int tableTwoValidator = 0;
                FlowDocument flwDocument = new FlowDocument();
                //Splits the User Input and make the sections to pass to the converter
                ModelCodeSplitter objSplitter = new ModelCodeSplitter(strInputCode.Trim(), ConverterConstants.modelCodeDelimiter);
                // With fewer sections than stdSeriesLegacyTableCount (4), validation is skipped
                // and the generic "Not a Valid Input" branch at the end runs.
                if (objSplitter.legacyCodeSections.Count >= ConverterConstants.stdSeriesLegacyTableCount)
                {
                    //Table 1,2 Validation
                    for (int iSection = 0; iSection < objSplitter.legacyCodeSections.Count - 1; iSection++) //The 4th section contains junk values need to be ignored.
                    {
                        // The loop stops before the last section, so the last section is never
                        // checked and any section after index 2 falls to default. For example,
                        // with the sections STD120, A1H, 00000 and XYZ, only the first three are
                        // validated.
                        switch (iSection)
                        {
                            case 0:
                                // The key number must be six characters long after trimming; the
                                // model prefix is checked only when the length fits.
                                if (objSplitter.legacyCodeSections[iSection].Trim().Length != 6)
                                {
                                    strMessageBuilder.AppendLine("Not a Valid KeyNumber.Ex:STD120");
                                }
                                else
                                {
                                    // The prefix is the first three characters of the whole
                                    // trimmed input, upper-cased, so sta810 passes for Absolute.
                                    // No selection (index -1) or any other index falls to the
                                    // final else and fails.
                                    if (cmbModelType.SelectedIndex == 0)
                                    {
                                        //Check whether the Input is given proper or not.
                                        if ((txtLegacyCode.Text.Trim().Substring(0, 3).ToUpper()).Equals("STA"))
                                        {
                                            keyNumberValidator = 1;
                                        }
                                        else
                                        {
                                            strMessageBuilder.AppendLine("Not a Valid KeyNumber.Ex:STA810");
                                            keyNumberValidator = 0;
                                        }
                                    }
                                    else if (cmbModelType.SelectedIndex == 1)
                                    {
                                        //Check whether the Input is given proper or not.
                                        if (txtLegacyCode.Text.Trim().Substring(0, 3).ToUpper().Equals("STD"))
                                        {
                                            keyNumberValidator = 1;
                                        }
                                        else
                                        {
                                            strMessageBuilder.AppendLine("Not a Valid KeyNumber.Ex:STD120");
                                            keyNumberValidator = 0;
                                        }
                                    }
                                    else if (cmbModelType.SelectedIndex == 2)
                                    {
                                        //Check whether the Input is given proper or not.
                                        if ((txtLegacyCode.Text.Trim().Substring(0, 3).ToUpper()).Equals("STG"))
                                        {
                                            keyNumberValidator = 1;
                                        }
                                        else
                                        {
                                            strMessageBuilder.AppendLine("Not a Valid KeyNumber.Ex:STG120");
                                            keyNumberValidator = 0;
                                        }
                                    }
                                    else
                                    {
                                        strMessageBuilder.AppendLine("Not a Valid KeyNumber.Ex:STD120");
                                        keyNumberValidator = 0;
                                    }
                                }

                                break;
                            case 1:
                                // Only the length of Table 1 is checked, not its characters: A1H
                                // passes and A1 fails.
                                if (objSplitter.legacyCodeSections[iSection].Trim().Length != 3)
                                {
                                    strMessageBuilder.AppendLine("Not a Valid Input at Table 1.Ex:A1H");
                                    continue;
                                }
                                tableOneValidator = 1;
                                break;
                            case 2:
                                // Table 2 passes only when the trimmed section is five characters
                                // long and equals defaultTableTwoValue, five zeros.
                                if ((objSplitter.legacyCodeSections[iSection].Trim().Length != 5) || (objSplitter.legacyCodeSections[iSection].Trim() != ConverterConstants.defaultTableTwoValue))
                                {
                                    strMessageBuilder.AppendLine("Not a Valid Input at Table 2, it should be 00000");
                                    continue;
                                }
                                tableTwoValidator = 1;
                                break;
                            default:
                                continue;
                        }
                    }

                    //Data is not proper
                    if ((keyNumberValidator == 0) || (tableOneValidator == 0) || (tableTwoValidator == 0))
                    {
                        // If any check fails, the messages replace the report: the red
                        // FlowDocument is shown, the viewer and its host are hidden, and nothing
                        // is converted.
                        this.txtBlckConversions.Visibility = System.Windows.Visibility.Visible;
                        this.txtNewCode.Text = string.Empty;
                        var paragraph = new Paragraph(new Run(strMessageBuilder.ToString()));
                        paragraph.Foreground = Brushes.Red;
                        flwDocument.Blocks.Add(paragraph);
                        this.txtBlckConversions.Document = flwDocument;
                        rptViewer.Visible = false;
                        this.windowsFormsHost.Visibility = System.Windows.Visibility.Hidden;
                        return;
                    }
                    //Proper data convert the Models'
                    LegacyModelCodeConverter.ReplaceActualValues(objSplitter.legacyCodeSections, cmbModelType.SelectedIndex);
                    StringBuilder transformedCode = new StringBuilder(string.Empty);
                    Dictionary<int, string> listNewModelCode = LegacyModelCodeConverter.newModelCodeCollection;
                    txtBlckConversions.Visibility = System.Windows.Visibility.Hidden;
                    //Show the new STMSG coding
                    for (int iCount = 0; iCount < listNewModelCode.Count; iCount++)
                    {
                        // Entries are read by keys 0 through Count-1. Empty entries are dropped,
                        // so no double dash appears, and each kept entry gets a trailing dash.
                        if (listNewModelCode[iCount].Length > 0)
                            transformedCode.Append(listNewModelCode[iCount] + '-');
                    }
                    // Strips the final dash and upper-cases the result: entries abc, empty and de
                    // give abc-de-, then ABC-DE. If every entry was empty, the new code stays
                    // blank.
                    if(transformedCode.ToString().Length > 0)
                    this.txtNewCode.Text = transformedCode.ToString().Substring(0, transformedCode.ToString().Length - 1).ToUpper();
                    this.txtBlckConversions.Visibility = System.Windows.Visibility.Hidden;
                    //Configure the report viewer display and data set
                    this.windowsFormsHost.Visibility = System.Windows.Visibility.Visible;
                    rptViewer.Visible = true;
                    //Set the Parameters to be displayed on the Report
                    ReportParameter rptNewModelCode = new ReportParameter("txtNewCode", this.txtNewCode.Text);
                    ReportParameter rptLegacyModelCode = new ReportParameter("txtLegacyCode", this.txtLegacyCode.Text);
                    rptViewer.LocalReport.SetParameters(rptNewModelCode);
                    rptViewer.LocalReport.SetParameters(rptLegacyModelCode);

                    //Sorting the Data retrieved from the DataSet, Since we are working only on the Indivisual List<Class> and not from the DataSet.
                    DescriptionSort obDescriptionSort = new DescriptionSort();
                    List<DescriptionInfo> obTable = LegacyModelCodeConverter.GetDescriptionTable();
                    // The comparer orders rows by CurrentTableNumber, and this call leaves index 0
                    // out of the sort; the next line regroups the whole list anyway.
                    obTable.Sort(1, obTable.Count-1, obDescriptionSort);
                    // Groups rows by table number, places the groups in ascending key order, and
                    // orders the rows inside each group by PositionInTable.
                    obTable = obTable.GroupBy(g => g.CurrentTableNumber).OrderBy(g => g.Key).SelectMany(g => g.OrderBy(x => x.PositionInTable)).ToList();
                    List<DescriptionInfo> listInfoTemp = new List<DescriptionInfo>();
                    // Only the first row whose table number equals KeyNumber is moved to the
                    // front; all other rows keep the grouped order.
                    int index = obTable.FindIndex(list => list.CurrentTableNumber.Equals("KeyNumber"));

                    //Making KeyNumber Come As The First Row in Table Because it should be in first row
                    if (index > -1)
                    {
                        DescriptionInfo obInfo = obTable.ElementAt(index);
                        obTable.RemoveAt(index);
                        listInfoTemp.Add(obInfo);
                        //Bring KeyNumber First in Ordered List<>
                        listInfoTemp.AddRange(obTable);
                        
                    }
                    else
                    {
                        listInfoTemp.AddRange(obTable);
                    }

                    // The name SDataSet must match the dataset the report reads. Clearing the old
                    // sources first means a repeated Convert shows only the current rows.
                    ReportDataSource rptDataSource = new ReportDataSource("SDataSet", listInfoTemp);
                    this.rptViewer.LocalReport.DataSources.Clear();
                    this.rptViewer.LocalReport.DataSources.Add(rptDataSource);
                    this.rptViewer.RefreshReport();
                }
                else
                {
                    // Too few sections: only the generic message is shown, and the report is
                    // hidden.
                    strMessageBuilder.AppendLine("Not a Valid Input");
                    var paragraph = new Paragraph(new Run(strMessageBuilder.ToString()));
                    rptViewer.Visible = false;
                    windowsFormsHost.Visibility = System.Windows.Visibility.Hidden;
                    txtBlckConversions.Visibility = System.Windows.Visibility.Visible;
                    paragraph.Foreground = Brushes.Red;
                    flwDocument.Blocks.Add(paragraph);
                    this.txtBlckConversions.Document = flwDocument;
                }
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("btnConvert_Click");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }

        /// <summary>
        /// On Navigations Like Hyperlinks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starts the link's absolute URI as a process; marking the event handled stops the
                // window from navigating itself.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                e.Handled = true;
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("Hyperlink_RequestNavigate");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }

        /// <summary>
        /// To reset all the controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Puts the window back in its starting state: both codes empty, the message area
                // blank and hidden, and the report visible but cleared.
                txtLegacyCode.Text = string.Empty;
                txtNewCode.Text = string.Empty;
                this.windowsFormsHost.Visibility = System.Windows.Visibility.Visible;
                var flwDocument = new FlowDocument();
                flwDocument.Blocks.Add(new Paragraph(new Run(string.Empty)));
                this.txtBlckConversions.Document = flwDocument;
                this.txtBlckConversions.Visibility = System.Windows.Visibility.Hidden;
                this.rptViewer.Visible = true;
                this.rptViewer.Clear();
                // Clearing the selection raises SelectionChanged when an item was selected, which
                // repeats most of this reset. The next line disables input directly for the case
                // where nothing was selected.
                cmbModelType.SelectedIndex = -1;
                grpInputControls.IsEnabled = false;
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("btnReset_Click");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }

        /// <summary>
        /// Based on the model selection the widows form host and group box need to be set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbModelType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Any model change, including a change to no selection, discards the current
                // input, the messages and the report.
                txtLegacyCode.Text = string.Empty;
                txtNewCode.Text = string.Empty;
                var flwDocument = new FlowDocument();
                flwDocument.Blocks.Add(new Paragraph(new Run(string.Empty)));
                this.txtBlckConversions.Document = flwDocument;
                this.txtBlckConversions.Visibility = System.Windows.Visibility.Hidden;
                this.windowsFormsHost.Visibility = System.Windows.Visibility.Visible;
                this.rptViewer.Visible = true;
                this.rptViewer.Clear();
                grpInputControls.IsEnabled = false;
                // Input stays disabled until a model is actually chosen; index -1 leaves it off.
                if (cmbModelType.SelectedIndex > -1)
                {
                    grpInputControls.IsEnabled = true;
                }
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("cmbModelType_SelectionChanged");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }

        /// <summary>
        /// Prints only the two code strings, not the report, as two paragraphs of a new
        /// FlowDocument.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PrintDialog oPrintdialog = new PrintDialog();
                FlowDocument document = new FlowDocument();
                document.Blocks.Add(new Paragraph(new Run("Legacy Code: " + txtLegacyCode.Text)));
                document.Blocks.Add(new Paragraph(new Run("New Code: " + txtNewCode.Text)));
                // ShowDialog returns a nullable bool, and a null result counts as cancel, so
                // nothing is printed.
                if (oPrintdialog.ShowDialog().GetValueOrDefault())
                {
                    // The second argument is the description given to the print job.
                    oPrintdialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, "SGKA");
                }
            }
            catch (Exception exp)
            {
                MSGConverterCommon.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("btnPrint_Click");
                objErrorLogging.LogMessagetoTextFile(exp.Message);
                objErrorLogging.releaseLogFileObject();
            }
            
        }

    }


    /// <summary>
    /// This class is used to sort the data retrived from the data base in order to display the report in the proper. 
    /// </summary>
    class DescriptionSort: IComparer<DescriptionInfo>
    {
        /// <summary>
        /// This method is used to sort the data retrived from the dataset
        /// </summary>
        /// <param name="obTableNumber1"></param>
        /// <param name="obTableNumber2"></param>
        /// <returns></returns>
        public int Compare(DescriptionInfo obTableNumber1, DescriptionInfo obTableNumber2)
        {
            // Orders rows ascending by CurrentTableNumber using its own CompareTo;
            // btnConvert_Click uses it to sort every row except the first.
            return obTableNumber1.CurrentTableNumber.CompareTo(obTableNumber2.CurrentTableNumber);
        }

    }
}
