/*
 * Lets the user pick a calculator type and then reconfigures the form for it: ACExcelSheetContext
 * copies and reads that type's data source, the model combo box is refilled from
 * AccuracyCalculatorMetaDataMaster, and a new ACOperationsConditioning becomes the data grid's
 * context, whose ChartData notifications redraw the line chart. At construction it reads settings
 * from App.xml beside the executable to decide whether to show an update notice. The result area,
 * canvas1, can be printed or saved as a PNG, with the buttons and side panels hidden while it is
 * rendered. Errors go to a text log through ErrorLog once ACExcelSheetContext.CreateLogFile has
 * been called.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Controls.DataVisualization.Charting;

using Honeywell.RALTERIX.AccuracyCalculator.Model;
using Honeywell.RALTERIX.AccuracyCalculator.ViewModel;

using Microsoft.Win32;
using Honeywell.RALTERIX.ACCommon.IO;
using Honeywell.RALTERIX.ACCommon.Common;

namespace Honeywell.RALTERIX.AccuracyCalculator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Shared logger for every handler in the window; each logging path first calls
        /// ACExcelSheetContext.CreateLogFile and then writes one or more lines through it.
        /// </summary>
        ErrorLog objErrorLogging;
        /// <summary>
        /// Replaced on each successful type selection and null until the first one;
        /// acOperations_PropertyChanged reads it to feed the chart.
        /// </summary>
        ACOperationsConditioning acOperations;

        public MainWindow()
        {
            // Created before anything else because the App.xml helpers called just below write to
            // it when they fail.
            objErrorLogging = new ErrorLog();

            int apprtnVal = 0;
            string dateApplicationBuilt = GetApplicationBuildDate();
            DateTime tday = DateTime.Today;

            DateTime dtapp = new DateTime(2012, 10, 18);
            // CompareTo is positive only when today is strictly later than the fixed start date
            // plus the configured months. With the fallback of 3 months, the notice appears from
            // the day after that sum, not on the day itself.
            apprtnVal = tday.CompareTo(dtapp.AddMonths(GetApplicationMonthsExpiryValue()));

            if (apprtnVal > 0)
            {
                // GetUpdatesUrl returns an empty string when App.xml cannot be read, so the
                // message then ends with no address.
                MessageBox.Show("ST800 - Accuracy Calculator needs to be updated. Some data may be obsolete. For latest installer please navigate to:" + GetUpdatesUrl());
            }

            // Zero means no type has loaded yet. The selection handler uses it to pick a default
            // model only on the first successful load after the window opens.
            ACCurrentContext.CountOfRun = 0;
            // Runs after the update check, so any notice is shown before the window's controls are
            // built.
            this.InitializeComponent();
        }

        /// <summary>
        /// The prior type's data source is deleted and the inputs disabled first. They are
        /// re-enabled only when the copy for the new type succeeds, so a failed copy leaves the
        /// form disabled.
        /// </summary>
        private void cmbCalculatorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ACExcelSheetContext.DeleteDataSource();
               
                this.DisableControls();
                int selectedTypeIndex = cmbCalculatorType.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected, and in that case only the print
                // and save buttons are touched.
                if (selectedTypeIndex != -1 && selectedTypeIndex >= 0)
                {
                    // The index is passed on as a string, and "0", "1" and "2" pick the branches
                    // below. When the copy fails, the failure is logged and no further loading is
                    // done.
                    if (ACExcelSheetContext.CopyToTemporaryDirectory(selectedTypeIndex.ToString()))
                    {
                        EnableControls();

                        // Index 1 shows the static-pressure fields and hides allowable pressure.
                        // Every other index calls Reset, which does the reverse.
                        if (selectedTypeIndex.ToString().Equals("1"))
                        {
                            MakeControlsVisibleDifferentialTypes();
                        }
                        else
                        {
                            Reset();


                        }
                        // Order matters here. LoadModelValues must refill the combo box before the
                        // default selection below, so that the indexes refer to the new items.
                        ACExcelSheetContext.GetCellInformationItems(selectedTypeIndex.ToString());

                        LoadCalculationImage(selectedTypeIndex.ToString());
                       
                        LoadModelValues(selectedTypeIndex.ToString());

                        // A fresh view model is built for each selection, and its change handler
                        // is attached before it becomes the grid's data context.
                        acOperations = new ACOperationsConditioning(selectedTypeIndex.ToString());
                        acOperations.PropertyChanged += new PropertyChangedEventHandler(acOperations_PropertyChanged);
                        acDataGrid.DataContext = acOperations;
                        if (ACCurrentContext.CountOfRun == 0)
                        {
                            // The indexes count "Auto Select" at position 0. So type "0" selects
                            // Auto Select, "1" the first model name and "2" the fifth model name.
                            if (selectedTypeIndex.ToString().Equals("0"))
                                cmbModelList.SelectedIndex = 0;
                            else if (selectedTypeIndex.ToString().Equals("1"))
                                cmbModelList.SelectedIndex = 1;
                            else if (selectedTypeIndex.ToString().Equals("2"))
                                cmbModelList.SelectedIndex = 5;
                        }
                        // Set after the first successful load, so the default model choice above
                        // is applied only once for this window.
                        ACCurrentContext.CountOfRun = 1;
                    }
                    else
                    {
                        ACExcelSheetContext.CreateLogFile();
                        objErrorLogging.LogMessagetoTextFile("cmbCalculatorType_SelectionChanged");
                        objErrorLogging.LogMessagetoTextFile("problem occured with excel , in model class copy to temp directory");
                        objErrorLogging.releaseLogFileObject();
                    }
                }
            }
            catch (Exception ex)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("cmbCalculatorType_SelectionChanged");
                objErrorLogging.LogMessagetoTextFile(ex.Message);
                objErrorLogging.releaseLogFileObject();
            }
            // Print and save are enabled whatever the outcome above; the data grid's Loaded
            // handlers are what turn them off.
            this.btn_Print.IsEnabled = true;
            Btn_SAVE.IsEnabled = true;
        }

        /// <summary>
        /// Only ChartData changes are handled; other property notifications from the view model are
        /// ignored.
        /// </summary>
        private void acOperations_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ChartData")
            {
                // Clearing first makes the chart rebind even when ChartData is the same collection
                // object. An empty collection leaves the DataContext null, so the chart shows no
                // points.
                lineChart.DataContext = null;

                  
                if (acOperations.ChartData.Count > 0)
                {
                    lineChart.DataContext = acOperations.ChartData;
                    lineChart.UpdateLayout();
                }

                (lineChart.Series[0] as DataPointSeries).DataContext = acOperations;
            }
        }

        /// <summary>
        /// Turns the model-selection stack and the input group on together; DisableControls is its
        /// exact reverse.
        /// </summary>
        public void EnableControls()
        {
            this.stkModelSelection.IsEnabled = true;
            this.grpInputControls.IsEnabled = true;
        }

       
        public void DisableControls()
        {
            this.stkModelSelection.IsEnabled = false;
            this.grpInputControls.IsEnabled = false;          
        }

        /// <summary>
        /// Layout for type index 1. It shows the static-pressure and static-pressure-effect rows,
        /// hides the allowable-pressure row and shows the temperature-effect notes, mirroring
        /// Reset. The formula images are left to LoadCalculationImage.
        /// </summary>
        public void MakeControlsVisibleDifferentialTypes()
        {
            this.txtBlckStaticPressEffect.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressEffectPlusMinus.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressEffectUnits.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressPerSpan.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressPlusMinus.Visibility = System.Windows.Visibility.Visible;
            this.dataBindStaticPressEffect.Visibility = System.Windows.Visibility.Visible;
            this.rctGrdRow3Col0.Visibility = System.Windows.Visibility.Visible;
            this.rctGrdRow3Col1.Visibility = System.Windows.Visibility.Visible;
            this.rctGrdRow3Col2.Visibility = System.Windows.Visibility.Visible;
            this.rctGrdRow3Col3.Visibility = System.Windows.Visibility.Visible;


            this.txtBlckAllowablePressure.Visibility = System.Windows.Visibility.Hidden;
            this.dataBindAllowablePressure.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckAllowablePressureUnits.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckAllowablePressureSpecErrorMessages.Visibility = System.Windows.Visibility.Hidden;


            this.txtBlcktempEffectAnalogMsg.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckTempEffectSpecRange.Visibility = System.Windows.Visibility.Visible;


            this.txtStaticPressure.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressureSpecErrorMessages.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckStaticPressure.Visibility = System.Windows.Visibility.Visible;
            this.cmbStaticPressureUnits.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Layout for every type except 1, the inverse of MakeControlsVisibleDifferentialTypes. The
        /// formula images it sets are overridden right after by LoadCalculationImage in the
        /// selection handler.
        /// </summary>
        public void Reset()
        {
            this.txtBlckStaticPressEffect.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressEffectPlusMinus.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressEffectUnits.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressPerSpan.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressPlusMinus.Visibility = System.Windows.Visibility.Hidden;
            this.dataBindStaticPressEffect.Visibility = System.Windows.Visibility.Hidden;
            this.rctGrdRow3Col0.Visibility = System.Windows.Visibility.Hidden;
            this.rctGrdRow3Col1.Visibility = System.Windows.Visibility.Hidden;
            this.rctGrdRow3Col2.Visibility = System.Windows.Visibility.Hidden;
            this.rctGrdRow3Col3.Visibility = System.Windows.Visibility.Hidden;


            this.txtBlckAllowablePressure.Visibility = System.Windows.Visibility.Visible;
            this.dataBindAllowablePressure.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckAllowablePressureUnits.Visibility = System.Windows.Visibility.Visible;
            this.txtBlckAllowablePressureSpecErrorMessages.Visibility = System.Windows.Visibility.Visible;

            this.txtStaticPressure.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressureSpecErrorMessages.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckStaticPressure.Visibility = System.Windows.Visibility.Hidden;
            this.cmbStaticPressureUnits.Visibility = System.Windows.Visibility.Hidden;


            this.txtBlcktempEffectAnalogMsg.Visibility = System.Windows.Visibility.Hidden;
            this.txtBlckTempEffectSpecRange.Visibility = System.Windows.Visibility.Hidden;
            this.imgAPCalcFormulae.Visibility = System.Windows.Visibility.Visible;
            this.imgDPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows one formula image and sets the two guide text lines for the type. Any value other
        /// than "0" or "1" falls to the last branch.
        /// </summary>
        public void LoadCalculationImage(string selectedTypeIndex)
        {
            if (selectedTypeIndex.Equals("0"))
            {
                this.imgAPCalcFormulae.Visibility = System.Windows.Visibility.Visible;
                this.imgGPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.imgDPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.msgModelSelectionGuide.Text = "Select Auto Select and Read Model Code (STA822, 840 or 87L) Or Select Model Code";
                this.msgModelSelectionGuideAutoSelect.Text = "(STA822, 82L, 840, 84L or 87L) to force calculations to a specific Model";
           } 
            else if (selectedTypeIndex.Equals("1"))
            {
                this.imgAPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.imgGPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.imgDPCalcFormulae.Visibility = System.Windows.Visibility.Visible;
                this.msgModelSelectionGuide.Text = "Select Auto Select and Read Model Code (STD 810, 820, 830";
                this.msgModelSelectionGuideAutoSelect.Text = "or 870) Or Select Model Code to force calculations to a specific Model";

            }
            else
            {
                this.imgAPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.imgGPCalcFormulae.Visibility = System.Windows.Visibility.Visible;
                this.imgDPCalcFormulae.Visibility = System.Windows.Visibility.Hidden;
                this.msgModelSelectionGuide.Text = "Select Auto Select and Read Model Code (STG830, 840, 870, 88L";
                this.msgModelSelectionGuideAutoSelect.Text = "or 89L) Or Select Model Code (STG830,83L, 840, 84L, 870, 87L, 88L, or 89L) ";

            }
           
        }



        /// <summary>
        /// The combo box always starts with "Auto Select" at index 0, followed by the model names
        /// in the order returned. If an exception occurs partway through, the list can be left
        /// partly filled and the error is logged.
        /// </summary>
        private void LoadModelValues(string selectedTypeIndex)
        {
            try
            {
                string[] modelNames = AccuracyCalculatorMetaDataMaster.GetInstance().GetModelNames(selectedTypeIndex);
                this.cmbModelList.Items.Clear();
                this.cmbModelList.Items.Add("Auto Select");
                foreach (var modelName in modelNames)
                {
                    this.cmbModelList.Items.Add(modelName);
                }
                
            }
            catch(Exception ex)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("adding model values to drop down");
                objErrorLogging.LogMessagetoTextFile("MainWindow.xaml.cs - LoadModelValues");
                objErrorLogging.ExceptionLogMessagetoTextFile(ex.Message);
            }
        }

        /// <summary>
        /// Opens the link's absolute URI with the shell's default handler, then marks the event
        /// handled so navigation goes no further.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// GetApplicationBuildDate
        /// </summary>
        private string GetApplicationBuildDate()
        {
            try
            {
                XmlDocument appFile = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by App.xml are not
                // fetched while loading.
                appFile.XmlResolver = null;
                // CodeBase is a URI string, so LocalPath is used to turn it into a file path
                // before taking its directory.
                var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                string currentFolder = System.IO.Path.GetDirectoryName(uri.LocalPath);

                try
                {
                    appFile.Load(System.IO.Path.Combine(currentFolder, "App.xml"));

                }
                catch
                {
                    return string.Empty;
                }
                XmlNode nodeAppStartDate = appFile.SelectSingleNode("descendant::ApplicationStartDate");
                return nodeAppStartDate.InnerText.ToLower();
            }
            catch (Exception ioe)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("MainWindow.xaml.cs -GetApplicationBuildDate");
                objErrorLogging.LogMessagetoTextFile("GetApplicationBuildDate");
                objErrorLogging.LogMessagetoTextFile(ioe.Message);
                objErrorLogging.releaseLogFileObject();
                return string.Empty;
            }

        }

        /// <summary>
        /// Same lookup as GetApplicationBuildDate, but for the InformationUrl element; the result
        /// is lowercased and empty on any failure.
        /// </summary>
        private string GetInformationUrl()
        {
            try
            {
                XmlDocument appFile = new XmlDocument();
                appFile.XmlResolver = null;
                var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                string currentFolder = System.IO.Path.GetDirectoryName(uri.LocalPath);

                try
                {
                    appFile.Load(System.IO.Path.Combine(currentFolder, "App.xml"));

                }
                catch
                {
                    return string.Empty;
                }
                XmlNode nodeInformationUrl = appFile.SelectSingleNode("descendant::InformationUrl");
                return nodeInformationUrl.InnerText.ToLower();
            }
            catch (Exception ioe)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("MainWindow.xaml.cs -GetInformationUrl()");
                objErrorLogging.LogMessagetoTextFile("GetInformationUrl()");
                objErrorLogging.LogMessagetoTextFile(ioe.Message);
                objErrorLogging.releaseLogFileObject();
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup for the UpdatesUrl element, used in the constructor's update notice; it
        /// returns an empty string on any failure.
        /// </summary>
        private string GetUpdatesUrl()
        {
            try
            {
                XmlDocument appFile = new XmlDocument();
                appFile.XmlResolver = null;
                var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                string currentFolder = System.IO.Path.GetDirectoryName(uri.LocalPath);

                try
                {
                    appFile.Load(System.IO.Path.Combine(currentFolder, "App.xml"));

                }
                catch
                {
                    return string.Empty;
                }
                XmlNode nodeUpdatesUrl = appFile.SelectSingleNode("descendant::UpdatesUrl");
                return nodeUpdatesUrl.InnerText.ToLower();
            }
            catch (Exception ioe)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("MainWindow.xaml.cs -GetUpdatesUrl()");
                objErrorLogging.LogMessagetoTextFile("GetUpdatesUrl()");
                objErrorLogging.LogMessagetoTextFile(ioe.Message);
                objErrorLogging.releaseLogFileObject();
                return string.Empty;
            }
        }


        /// <summary>
        /// Reads ApplicationExpiryValue from App.xml as a month count, so the text "6" yields 6. An
        /// unreadable file, a missing element or text that is not a number within Int16 range all
        /// fall back to 3; the last two are also logged.
        /// </summary>
        private int GetApplicationMonthsExpiryValue()
        {
            try
            {
                XmlDocument appFile = new XmlDocument();
                appFile.XmlResolver = null;
                var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                string currentFolder = System.IO.Path.GetDirectoryName(uri.LocalPath);

                try
                {
                    appFile.Load(System.IO.Path.Combine(currentFolder, "App.xml"));

                }
                catch
                {
                    return 3;
                }
                XmlNode nodeAppStartDate = appFile.SelectSingleNode("descendant::ApplicationExpiryValue");
                return Convert.ToInt16(nodeAppStartDate.InnerText.ToLower());
            }
            catch (Exception ioe)
            {
                ACExcelSheetContext.CreateLogFile();
                objErrorLogging.LogMessagetoTextFile("MainWindow.xaml.cs - GetApplicationMonthsExpiryValue()");
                objErrorLogging.LogMessagetoTextFile(" GetApplicationMonthsExpiryValue()");
                objErrorLogging.LogMessagetoTextFile(ioe.Message);
                objErrorLogging.releaseLogFileObject();
                return 3;               
            }
        }

        private void lineChart_LayoutUpdated(object sender, EventArgs e)
        {
            if (sender == null)
            {
                //avoid warning
            }
        }


        private void btn_Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hidden before rendering so the buttons and side panels are absent from the
                // printed image; they are shown again whether or not the dialog is confirmed or
                // printing fails.
                this.btn_Print.Visibility = Visibility.Hidden;
                Btn_SAVE.Visibility = Visibility.Hidden;
                Grp_Directions.Visibility = Visibility.Hidden;
                Grp_Message.Visibility = Visibility.Hidden;
                System.Windows.Size canvasSize = new System.Windows.Size(this.Width, this.Height);
              
                // Set up print dialog.
                PrintDialog d = new PrintDialog();
                // GetValueOrDefault treats a dialog closed without a choice (null) the same as
                // Cancel.
                if (d.ShowDialog().GetValueOrDefault())
                {
                    // Render window content to bitmap.
                    RenderTargetBitmap bmp = new RenderTargetBitmap((int)this.Width, (int)this.Height, 79, 85, PixelFormats.Pbgra32);
                    // Only canvas1 is rendered, not the whole window; the bitmap's pixel size
                    // comes from the window's Width and Height truncated to integers.
                    bmp.Render(canvas1);

                    // Create image element to hold bitmap and set print size.
                    myImage.Source = bmp;

                    // UniformToFill keeps the aspect ratio while filling the printable area, so
                    // edges of the image may be cropped.
                    myImage.Stretch = Stretch.UniformToFill;
                    // The image is measured and arranged to the printer's printable area, so it is
                    // laid out at that size before PrintVisual renders it.
                    myImage.Measure(new System.Windows.Size(d.PrintableAreaWidth, d.PrintableAreaHeight));
                    myImage.Arrange(new Rect(new System.Windows.Point(0, 0), myImage.DesiredSize));

                    // Print.
                    d.PrintVisual(myImage, "Image Print");
                }
            }
            catch (Exception)
            {
                // Any exception from the dialog, rendering or printing ends up here; the finally
                // block below still restores the hidden controls.
                MessageBox.Show("Printer Not supported");
            }
            finally
            {
                this.btn_Print.Visibility = Visibility.Visible;
                Btn_SAVE.Visibility = Visibility.Visible;
                Grp_Directions.Visibility = Visibility.Visible;
                Grp_Message.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Print and save stay disabled when the grid loads until a calculator type has been
        /// chosen; acDataGrid_Loaded_1 does the same.
        /// </summary>
        private void acDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            this.btn_Print.IsEnabled = false;
            Btn_SAVE.IsEnabled = false;
        }

        private void acDataGrid_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.btn_Print.IsEnabled = false;
            Btn_SAVE.IsEnabled = false;
        }

        /// <summary>
        /// Hides the buttons and side panels while saving, as printing does, so they are left out
        /// of the saved image. The finally block shows them again.
        /// </summary>
        private void Btn_SAVE_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btn_Print.Visibility = Visibility.Hidden;
                Btn_SAVE.Visibility = Visibility.Hidden;
                Grp_Directions.Visibility = Visibility.Hidden;
                Grp_Message.Visibility = Visibility.Hidden;

               
                SaveFileDialog dlg = new SaveFileDialog();

                
                dlg.DefaultExt = ".png"; // Default file extension
                dlg.Filter = "Accuracy Report (.png)|*.png"; // Filter files by extension

               
                Nullable<bool> result = dlg.ShowDialog();
                // Only a confirmed dialog returns true; Cancel gives false and closing gives null,
                // and in both cases nothing is written.
                if (result.GetValueOrDefault() != false && result != null)
                {
                  
                    // Saves canvas1 at 77 DPI, sized to the window's width and height.
                    MainWindow.util.SaveCanvas(this, canvas1, 77, dlg.FileName);
                }

            }
            catch (Exception)
            {
                MessageBox.Show("Report cannot be saved");
            }
            finally
            {
                this.btn_Print.Visibility = Visibility.Visible;
                Btn_SAVE.Visibility = Visibility.Visible;
                Grp_Directions.Visibility = Visibility.Visible;
                Grp_Message.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Opens the Version window without blocking, so several can be open at once.
        /// </summary>
        private void Btn_Version_Click(object sender, RoutedEventArgs e)
        {
            Version Ver = new Version();
            Ver.Show();
        }


        /// <summary>
        /// Helpers that render a visual into a bitmap and write it as a PNG file.
        /// </summary>
        public static class util
        {
            /// <summary>
            /// Renders the whole window, not just a canvas, at the same DPI on both axes.
            /// </summary>
            public static void SaveWindow(Window window, int dpi, string filename)
            {
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)window.Width, (int)window.Height, dpi, dpi, System.Windows.Media.PixelFormats.Pbgra32);
                bmp.Render(window);
                SaveRTBAsPNG(bmp, filename);
            }

            public static void SaveCanvas(Window window, Canvas canvas, int dpi, string filename)
            {
                // The canvas is measured against the window size before rendering; no Arrange call
                // follows.
                Size size = new Size(window.Width, window.Height);
                canvas.Measure(size);

                // Pixel dimensions are the window's Width and Height truncated, while dpi scales
                // the content by dpi/96. At 77 DPI an element 96 units wide comes out 77 pixels
                // wide.
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)window.Width, (int)window.Height, dpi, dpi, System.Windows.Media.PixelFormats.Pbgra32);
                bmp.Render(canvas);
                SaveRTBAsPNG(bmp, filename);
            }

            private static void SaveRTBAsPNG(RenderTargetBitmap bmp, string filename)
            {
                // Writes a single-frame PNG. File.Create replaces any existing file of that name,
                // and the using block closes the stream even if encoding throws.
                PngBitmapEncoder enc = new PngBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bmp));

                using (Stream stm = System.IO.File.Create(filename))
                {
                    enc.Save(stm);
                }
            }
        }
    }
}
