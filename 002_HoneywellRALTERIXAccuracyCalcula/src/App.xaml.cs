/*
 * Starts the WPF application. It names a per-run log file from the current time and checks that
 * Excel is registered as a COM ProgID before loading the XAML resources. On exit it asks the Excel
 * sheet context to delete its data source. A failure in either step calls CreateLogFile and writes
 * its context and message through the error log.
 */
using System;
using System.Configuration;
using System.Windows;

namespace Honeywell.RALTERIX.AccuracyCalculator
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
        Honeywell.RALTERIX.ACCommon.Common.ErrorLog objErrorLogging;

        public App()
        {
            try
            {    
                // The exit handler is attached before any check, so data source cleanup is wired
                // even when startup later shuts the application down.
                this.Exit += new ExitEventHandler(Application_Exit);

                //Setting the Log File Name
                // DateTime text follows the current culture. '/' and ':' cannot appear in Windows
                // file names, so a time such as "9:05:07" becomes "9-05-07".
                String sTimeFileName = System.DateTime.Now + ".txt";
                sTimeFileName = sTimeFileName.Replace('/', '-');
                sTimeFileName = sTimeFileName.Replace(':', '-');

                ViewModel.ACCurrentContext.LogFileName = sTimeFileName;

                objErrorLogging = new ACCommon.Common.ErrorLog();

                // GetTypeFromProgID returns null when the ProgID is not registered, which is how a
                // missing Excel install is detected here.
                Type officeType = Type.GetTypeFromProgID("Excel.Application");
                if (officeType == null)
                {
                    MessageBox.Show("Excel is not installed. Please make sure excel is installed for the application to function");
                    Current.Shutdown();
                }
                else
                {
                    InitializeComponent();
                }
            }
            catch (Exception ex)
            {
                // CreateLogFile runs before each batch of messages; the three lines record the
                // step, the method and the exception text.
                Honeywell.RALTERIX.AccuracyCalculator.Model.ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("Initial Application Load");
                objErrorLogging.LogMessagetoTextFile("App.xaml.cs-----App()");
                objErrorLogging.LogMessagetoTextFile(ex.Message);
                Current.Shutdown();
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {
            try
            {
                // An exception while deleting the data source is logged rather than rethrown, so
                // application exit still completes.
                if (!Honeywell.RALTERIX.AccuracyCalculator.Model.ACExcelSheetContext.DeleteDataSource())
                {
                }
            }
            catch (Exception ex)
            {
                Honeywell.RALTERIX.AccuracyCalculator.Model.ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("deleting datasource");
                objErrorLogging.LogMessagetoTextFile("App.xaml.cs - Application_Exit");
                objErrorLogging.LogMessagetoTextFile(ex.Message);
            }


        }
    }
}
