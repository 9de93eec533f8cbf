/*
 * Keeps a WPF view's bound properties in step with the static ACExcelSheetContext. Each input
 * setter writes its new value into that data source first. UpdateProperties then reads the values
 * back in one dictionary, overwrites the backing fields and calls RefreshUI, which raises
 * PropertyChanged for a fixed list of names. The fields are thus a snapshot of the data source
 * taken after the latest write, and results such as accuracy, effects, total probable error, spec
 * ranges and chart data are refreshed through that read-back. The constructor stores a selection
 * index that only the static pressure setters pass on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Honeywell.RALTERIX.AccuracyCalculator.Model;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Honeywell.RALTERIX.AccuracyCalculator.ViewModel
{
    /// <summary>
    /// Implements INotifyPropertyChanged, but no setter raises the event itself; every notification
    /// comes in one batch from RefreshUI.
    /// </summary>
    public class ACOperationsConditioning : INotifyPropertyChanged
    {

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscriber the event is null and nothing is raised, so the RefreshUI call made
        /// during construction reaches no binding yet.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Propeties

        /// <summary>
        /// The selection index is stored unchanged and used only by the static pressure setters.
        /// Pressure units are read once here, then UpdateProperties loads the other fields, so a
        /// view that binds afterwards reads loaded values directly. Any exception from that
        /// read-back propagates out of the constructor.
        /// </summary>
        public ACOperationsConditioning(string selectionIndex)
        {
            // Initialize
            _selectedTypeIndex = selectionIndex;
            _pressureUnits = ACExcelSheetContext.GetPressureUnits();
            UpdateProperties();
        }

        //-------------------------------------------------------------
        private String _selectedTypeIndex;

        //-------------------------------------------------------------
        //- property pressure pressureUnits
        //-------------------------------------------------------------
        private ArrayList _pressureUnits;
        /// <summary>
        /// Filled only in the constructor and left out of RefreshUI's list, so this list stays as
        /// first read for the life of the instance.
        /// </summary>
        public System.Collections.ArrayList PressureUnits
        {
            get { return _pressureUnits; }
        }

        //-------------------------------------------------------------
        //- property selected model
        //-------------------------------------------------------------
        private String _selectedModel;
        public String SelectedModel
        {
            get { return _selectedModel; }
            // Order matters: the model is written to the data source before UpdateProperties
            // re-reads everything, including the auto-selected model and the results, and
            // overwrites _selectedModel with the value the data source reports. There is no
            // equality check, so assigning the same model again still writes and refreshes
            // everything.
            set
            {
                _selectedModel = value;
                /* Setting into Data Source */
                ACExcelSheetContext.SetSelectedModel(_selectedModel);

                /* Updating the binding properties */
                this.UpdateProperties();


            }
        }

        //-------------------------------------------------------------
        //- property for chart x axis labels
        //-------------------------------------------------------------
        private String _xAxesLabel;
        /// <summary>
        /// Read-only; set during each reload from GetChartXAxesLabel, not from the value
        /// dictionary.
        /// </summary>
        public String XAxesLabel
        {
            get { return _xAxesLabel; }
        }



        /* XY Characteristic Curve */
        public ObservableCollection<DataPoints> _chartData;

        public ObservableCollection<DataPoints> ChartData
        {
            get { return _chartData; }
        }

        //-------------------------------------------------------------
        //- property for char title
        //-------------------------------------------------------------
        private String _chartTitle;

        /// <summary>
        /// Read-only and set from GetChartTitle on each reload, not from the dictionary.
        /// </summary>
        public String ChartTitle
        {
            get { return _chartTitle; }
        }

        //-------------------------------------------------------------
        //- property upper range limit
        //-------------------------------------------------------------
        public Double _upperRangeValue;
        public Double UpperRangeValue
        {
            get { return _upperRangeValue; }
            // Writes the new upper limit, then reloads. MeasurementSpan has no setter, so after
            // this write the span shown is whatever the data source returns for measurementSpan,
            // not a value worked out here.
            set
            {
                /* Setting into Data Source */
                _upperRangeValue = value;
                ACExcelSheetContext.SetUpperRangeValue(_upperRangeValue);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //-------------------------------------------------------------
        //-property range units of of upper range
        //-------------------------------------------------------------
        private String _upperRangeValueUnits;
        public String UpperRangeValueUnits
        {
            get { return _upperRangeValueUnits; }
            // Only the upper range has a units setter; LowerRangeValueUnits and
            // MeasurementSpanUnits are read-only and take whatever the data source reports after
            // this write.
            set
            {
                /* Setting into Data Source */
                _upperRangeValueUnits = value;
                ACExcelSheetContext.SetUpperRangeValueUnits(_upperRangeValueUnits);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //-------------------------------------------------------------
        //-property lower range limit
        //-------------------------------------------------------------
        private Double _lowerRangeValue;
        public Double LowerRangeValue
        {
            get { return _lowerRangeValue; }
            // Same write-then-reload order as the upper limit. The field keeps the value read
            // back, so if the data source stores something other than the typed number, that
            // stored value is what the view shows.
            set
            {
                /* Setting into Data Source */
                _lowerRangeValue = value;
                ACExcelSheetContext.SetLowerRangeValue(_lowerRangeValue);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //-------------------------------------------------------------
        //- property  lower value units
        //-------------------------------------------------------------
        private String _lowerRangeValueUnits;
        /// <summary>
        /// No setter; refreshed only from the lowerRangeValueUnits entry.
        /// </summary>
        public String LowerRangeValueUnits
        {
            get { return _lowerRangeValueUnits; }
        }

        /*MEasurement Span*/
        //-------------------------------------------------------------
        //- property measurent span 
        //-------------------------------------------------------------
        private Double _measurementSpan;

        /// <summary>
        /// Never set here; read back from the measurementSpan entry on each reload.
        /// </summary>
        public Double MeasurementSpan
        {
            get { return _measurementSpan; }
        }

        //-------------------------------------------------------------
        //- property measurentspan units
        //-------------------------------------------------------------
        private String _measurementSpanUnits;


        public String MeasurementSpanUnits
        {
            get { return _measurementSpanUnits; }
        }

        /* Setting Static Presure */

        //-------------------------------------------------------------
        //- property static pressure value
        //-------------------------------------------------------------
        private Double _staticPressure;
        public Double StaticPressure
        {
            get { return _staticPressure; }
            // Unlike the other inputs, static pressure and its units go to the data source
            // together with _selectedTypeIndex, the index given to the constructor.
            set
            {
                /* Setting into Data Source */
                _staticPressure = value;
                ACExcelSheetContext.SetStaticPressure(_selectedTypeIndex, _staticPressure);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //-------------------------------------------------------------
        //- property staticpressure units
        //-------------------------------------------------------------
        private String _staticPressureUnits;
        public String StaticPressureUnits
        {
            get { return _staticPressureUnits; }
            // Writes the units with the same selection index as the value, then reloads. The
            // static pressure number kept afterwards is whatever the data source returns after
            // this write.
            set
            {
                _staticPressureUnits = value;
                ACExcelSheetContext.SetStaticPressureUnits(_selectedTypeIndex, _staticPressureUnits);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        /* Setting Temperature */

        //-------------------------------------------------------------
        //- property ambient temperature value
        //-------------------------------------------------------------
        private Double _ambientTemperature;

        public Double AmbientTemperature
        {
            get { return _ambientTemperature; }
            // Follows the common order: store the field, write to the data source, reload every
            // field and notify.
            set
            {
                /* Setting into Data Source */
                _ambientTemperature = value;
                ACExcelSheetContext.SetAmbientTemperature(_ambientTemperature);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //-------------------------------------------------------------
        //- property ambienttemperature uints
        //-------------------------------------------------------------
        private String _ambientTemperatureUnits;
        public String AmbientTemperatureUnits
        {
            get { return _ambientTemperatureUnits; }
            // Ambient temperature units are settable, process temperature units are not; both are
            // refreshed from the data source on reload.
            set
            {
                _ambientTemperatureUnits = value;
                ACExcelSheetContext.SetAmbientTemperatureUnits(_ambientTemperatureUnits);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        /* Process Temperature*/
        //---------------------------------------------------------------------
        //- property process temperature value
        //---------------------------------------------------------------------
        private Double _processTemperature;

        public Double ProcessTemperature
        {
            get { return _processTemperature; }
            // Written without a units argument and without the selection index; afterwards the
            // stored value is the one read back.
            set
            {
                /* Setting into Data Source */
                _processTemperature = value;
                ACExcelSheetContext.SetProcessTemperature(_processTemperature);

                /* Updating the binding properties */
                UpdateProperties();
            }
        }

        //---------------------------------------------------------------------
        //- property process temperature units
        //---------------------------------------------------------------------
        private String _processTemperatureUnits;

        /// <summary>
        /// No setter; only mirrors the processTemperatureUnits entry after each reload.
        /// </summary>
        public String ProcessTemperatureUnits
        {
            get { return _processTemperatureUnits; }
        }

        //-------------------------------------------------------------
        //- property automaticaaly selected model
        //-------------------------------------------------------------
        private String _autoSelectedModel;

        /// <summary>
        /// Holds either the data source's text or "NA"; the rules are in UpdateProperties.
        /// </summary>
        public String AutoSelectedModel
        {
            get { return _autoSelectedModel; }
        }

        /* ALLOWABLE MAX WORKING PRESSURE */
        //-------------------------------------------------------------
        //- property allowable max working pressure
        //-------------------------------------------------------------
        private Double _allowableMaxWorkingPressure;

        /// <summary>
        /// This and the result properties below it, through StaticPressureSpecRange, have setters
        /// that only store the field: nothing reaches the data source, no notification is raised
        /// and the next reload overwrites the value.
        /// </summary>
        public Double AllowableMaxWorkingPressure
        {
            get { return _allowableMaxWorkingPressure; }
            set { _allowableMaxWorkingPressure = value; }

        }

        //-------------------------------------------------------------
        //- property allowable max working pressure units
        //-------------------------------------------------------------
        private String _allowableMaxWorkingPressureUnits;
        /// <summary>
        /// Units text is taken as-is through an as cast, so an entry that is not a string shows as
        /// null.
        /// </summary>
        public String AllowableMaxWorkingPressureUnits
        {
            get { return _allowableMaxWorkingPressureUnits; }
            set { _allowableMaxWorkingPressureUnits = value; }
        }

        /* REFERENCE ACCURACY */
        //-------------------------------------------------------------
        //- property reference accuracy
        //-------------------------------------------------------------
        private double _referenceAccuracy;

        /// <summary>
        /// Reload rounds this to 4 decimals and its plus-minus to 3, so a source value 0.123456
        /// shows as 0.1235 here and 0.123 in ReferenceAccuracyPlusMinus.
        /// </summary>
        public double ReferenceAccuracy
        {
            get { return _referenceAccuracy; }
            set { _referenceAccuracy = value; }
        }

        //-------------------------------------------------------------
        //- property reference accuracy plus minus value
        //-------------------------------------------------------------
        private double _referenceAccuracyPlusMinus;

        /// <summary>
        /// Rounded to 3 decimals on reload, one fewer than the value it accompanies.
        /// </summary>
        public double ReferenceAccuracyPlusMinus
        {
            get { return _referenceAccuracyPlusMinus; }
            set { _referenceAccuracyPlusMinus = value; }
        }

        //-------------------------------------------------------------
        //- property reference accuracy units
        //-------------------------------------------------------------
        private String _referenceAccuracyUnits;

        public String ReferenceAccuracyUnits
        {
            get { return _referenceAccuracyUnits; }
            set { _referenceAccuracyUnits = value; }

        }


        /* ACCURACY */
        //-------------------------------------------------------------
        //- property accuracy
        //-------------------------------------------------------------
        private double _accuracy;

        /// <summary>
        /// Rounded like the reference accuracy: 4 decimals for the value, 3 for the plus-minus, and
        /// both 0 if either conversion fails.
        /// </summary>
        public double Accuracy
        {
            get { return _accuracy; }
            set { _accuracy = value; }
        }

        //-------------------------------------------------------------
        //- property accuracy plus minus
        //-------------------------------------------------------------
        private double _accuracyPlusMinus;

        public double AccuracyPlusMinus
        {
            get { return _accuracyPlusMinus; }
            set { _accuracyPlusMinus = value; }
        }

        //-------------------------------------------------------------
        //- property accuracy units
        //-------------------------------------------------------------
        private String _accuracyUnits;

        public String AccuracyUnits
        {
            get { return _accuracyUnits; }
            set { _accuracyUnits = value; }
        }

        /* TEMPERATURE EFFECT */
        //-------------------------------------------------------------
        //- property temperature effect 
        //-------------------------------------------------------------
        private double _tempEffect;

        /// <summary>
        /// Reset to 0 together with its plus-minus when the value read equals the numeric sentinel
        /// tested in UpdateProperties.
        /// </summary>
        public double TempEffect
        {
            get { return _tempEffect; }
            set { _tempEffect = value; }
        }

        //-------------------------------------------------------------
        //- property temperature effect plus minus
        //-------------------------------------------------------------
        private double _tempEffectPlusMinus;

        /// <summary>
        /// Converted in its own try, so a bad entry zeroes only this value, unless the sentinel
        /// test on TempEffect zeroes both.
        /// </summary>
        public double TempEffectPlusMinus
        {
            get { return _tempEffectPlusMinus; }
            set { _tempEffectPlusMinus = value; }
        }

        //-------------------------------------------------------------
        //- property temperature effect units
        //-------------------------------------------------------------
        private String _tempEffectUnits;

        public String TempEffectUnits
        {
            get { return _tempEffectUnits; }
            set { _tempEffectUnits = value; }

        }

        /* STATIC PRESSURE EFFECT*/
        //-------------------------------------------------------------
        //- property static pressure effct
        //-------------------------------------------------------------
        private double _staticPressEffect;

        public double StaticPressEffect
        {
            get { return _staticPressEffect; }
            set { _staticPressEffect = value; }
        }

        //-------------------------------------------------------------
        //- property static pressure effct plus-minus
        //-------------------------------------------------------------
        private double _staticPressEffectPlusMinus;

        /// <summary>
        /// Zeroed together with StaticPressEffect whenever either conversion fails or the sentinel
        /// is read.
        /// </summary>
        public double StaticPressEffectPlusMinus
        {
            get { return _staticPressEffectPlusMinus; }
            set { _staticPressEffectPlusMinus = value; }
        }

        //-------------------------------------------------------------
        //- property static pressure effct untits
        //-------------------------------------------------------------
        private String _staticPressEffectUnits; public String StaticPressEffectUnits
        {
            get { return _staticPressEffectUnits; }
            set { _staticPressEffectUnits = value; }
        }

        /* TOTAL PROBABLE ERROR */

        //-------------------------------------------------------------
        //- property total probable error 
        //-------------------------------------------------------------
        private double _totalProbableError;
        /// <summary>
        /// Same handling as the static pressure effect: 4 decimals, 3 for the plus-minus, and 0 for
        /// both on a failed conversion or the sentinel.
        /// </summary>
        public double TotalProbableError
        {
            get { return _totalProbableError; }
            set { _totalProbableError = value; }
        }

        //-------------------------------------------------------------
        //- property total probable error plus minus
        //-------------------------------------------------------------
        private double _totalProbableErrorPlusMinus;
        /// <summary>
        /// Rounded to 3 decimals and zeroed together with TotalProbableError.
        /// </summary>
        public double TotalProbableErrorPlusMinus
        {
            get { return _totalProbableErrorPlusMinus; }
            set { _totalProbableErrorPlusMinus = value; }

        }

        //-------------------------------------------------------------
        //- property total probable error units
        //-------------------------------------------------------------
        private String _totalProbableErrorUnits;
        public String TotalProbableErrorUnits
        {
            get { return _totalProbableErrorUnits; }
            set { _totalProbableErrorUnits = value; }
        }

        //Spec Ranges


        //-------------------------------------------------------------
        //- property temperature effect spec range
        //-------------------------------------------------------------
        private String _temperatureEffectSpecRange;

        /// <summary>
        /// Holds text with " % of Span" appended during reload, so a source entry of 0.05 becomes
        /// "0.05 % of Span".
        /// </summary>
        public String TemperatureEffectSpecRange
        {
            get { return _temperatureEffectSpecRange; }
            set { _temperatureEffectSpecRange = value; }
        }

        //-------------------------------------------------------------
        //- property upper range value spec range
        //-------------------------------------------------------------
        private String _upperRangeValueSpecRange;

        public String UpperRangeValueSpecRange
        {
            get { return _upperRangeValueSpecRange; }
            set { _upperRangeValueSpecRange = value; }
        }

        //-------------------------------------------------------------
        //- property ambient temperature spec range
        //-------------------------------------------------------------
        private String _ambientTemperatureSpecRange;

        public String AmbientTemperatureSpecRange
        {
            get { return _ambientTemperatureSpecRange; }
            set { _ambientTemperatureSpecRange = value; }
        }

        //-------------------------------------------------------------
        //-property process temperature spec range 
        //-------------------------------------------------------------

        private String _processTemperatureSpecRange;

        public String ProcessTemperatureSpecRange
        {
            get { return _processTemperatureSpecRange; }
            set { _processTemperatureSpecRange = value; }
        }


        //-------------------------------------------------------------
        //-property accuracy ,speec range
        //-------------------------------------------------------------

        private double _accuracySpecRange;

        /// <summary>
        /// The only numeric spec range; reload rounds it to 2 decimals and maps the sentinel or a
        /// failed conversion to 0.
        /// </summary>
        public double AccuracySpecRange
        {
            get { return _accuracySpecRange; }
            set { _accuracySpecRange = value; }
        }


        //-------------------------------------------------------------
        //-property static pressure spec range
        //-------------------------------------------------------------
        private String _staticPressureSpecRange;

        /// <summary>
        /// Stored as the dictionary's text without conversion; unlike TemperatureEffectSpecRange,
        /// no suffix is added.
        /// </summary>
        public String StaticPressureSpecRange
        {
            get { return _staticPressureSpecRange; }

            set { _staticPressureSpecRange = value; }
        }

        //-------------------------------------------------------------
        //-property TPE formaulaes
        //-------------------------------------------------------------

        private String _TPEformulae;

        public String TPEFormulaes
        {
            get { return _TPEformulae; }

            set { _TPEformulae = "sgka"; }
        }
        //-------------------------------------------------------------
        //-method refresh UI
        //-------------------------------------------------------------
        private void RefreshUI()
        {
            // UpdateProperties writes backing fields directly and bypasses the setters, so each
            // bound name must be announced here; a new bound property left out of this list keeps
            // showing its old value in the view. PressureUnits is the one public property not
            // announced.
            this.OnPropertyChanged("SelectedModel");

            this.OnPropertyChanged("ChartData");
            this.OnPropertyChanged("ChartTitle");
            this.OnPropertyChanged("XAxesLabel");

            this.OnPropertyChanged("AutoSelectedModel");

            this.OnPropertyChanged("UpperRangeValue");
            this.OnPropertyChanged("LowerRangeValue");

            this.OnPropertyChanged("MeasurementSpan");

            this.OnPropertyChanged("StaticPressure");

            this.OnPropertyChanged("AmbientTemperature");

            this.OnPropertyChanged("ProcessTemperature");

            this.OnPropertyChanged("UpperRangeValueUnits");
            this.OnPropertyChanged("LowerRangeValueUnits");
            this.OnPropertyChanged("MeasurementSpanUnits");
            this.OnPropertyChanged("StaticPressureUnits");
            this.OnPropertyChanged("AmbientTemperatureUnits");
            this.OnPropertyChanged("ProcessTemperatureUnits");

            this.OnPropertyChanged("AllowableMaxWorkingPressure");
            this.OnPropertyChanged("AllowableMaxWorkingPressureUnits");

            this.OnPropertyChanged("ReferenceAccuracy");
            this.OnPropertyChanged("ReferenceAccuracyPlusMinus");
            this.OnPropertyChanged("ReferenceAccuracyUnits");

            this.OnPropertyChanged("Accuracy");
            this.OnPropertyChanged("AccuracyPlusMinus");
            this.OnPropertyChanged("AccuracyUnits");

            this.OnPropertyChanged("TempEffect");
            this.OnPropertyChanged("TempEffectPlusMinus");
            this.OnPropertyChanged("TempEffectUnits");

            this.OnPropertyChanged("StaticPressEffect");
            this.OnPropertyChanged("StaticPressEffectPlusMinus");
            this.OnPropertyChanged("StaticPressEffectUnits");

            this.OnPropertyChanged("TotalProbableError");
            this.OnPropertyChanged("TotalProbableErrorPlusMinus");
            this.OnPropertyChanged("TotalProbableErrorUnits");

            this.OnPropertyChanged("AmbientTemperatureSpecRange");
            this.OnPropertyChanged("UpperRangeValueSpecRange");
            this.OnPropertyChanged("ProcessTemperatureSpecRange");

            this.OnPropertyChanged("AccuracySpecRange");
            this.OnPropertyChanged("TemperatureEffectSpecRange");
            this.OnPropertyChanged("StaticPressureSpecRange");

            this.OnPropertyChanged("TPEFormulaes");

        }

        //-------------------------------------------------------------
        //-----------------method to  update values ,called from contructor
        //-------------------------------------------------------------
        private void UpdateProperties()
        {

            /* Getting updated values from Data Source */
            Dictionary<string, object> result = ACExcelSheetContext.GetUpdatedValues();

            //-------------------------------------------------------------
            //-property selected model
            //-------------------------------------------------------------
            _selectedModel = result["selectedModel"] as String;

            //-------------------------------------------------------------
            //-property automaticaaly selected model 
            //-------------------------------------------------------------
            try
            {
                // Model text containing "-2146" is shown as "NA"; any other text passes through
                // unchanged.
                if ((result["autoSelectedModel"] as String).Contains("-2146"))
                {
                    _autoSelectedModel = "NA";
                }
                else
                {
                    _autoSelectedModel = result["autoSelectedModel"] as String;
                }
            }
            catch
            {
                // Reached when the key is missing or the entry is null, since Contains on null
                // throws; both cases also give "NA".
                _autoSelectedModel = "NA";
            }
            //-------------------------------------------------------------
            //-property upper range value
            //-------------------------------------------------------------
            _upperRangeValue = Convert.ToDouble(result["upperRangeValue"]);

            //-------------------------------------------------------------
            //-property lower range value
            //-------------------------------------------------------------
            _lowerRangeValue = Convert.ToDouble(result["lowerRangeValue"]);

            //-------------------------------------------------------------
            //-property measurement span value
            //-------------------------------------------------------------
            _measurementSpan = Convert.ToDouble(result["measurementSpan"]);


            //-------------------------------------------------------------
            //-property static presure  value
            //-------------------------------------------------------------
            try
            {
                _staticPressure = Convert.ToDouble(result["staticPressure"]);
            }
            catch
            {
                _staticPressure = 0;
            }


            //-------------------------------------------------------------
            //-of ambient temperature
            //----------------------------------------------------------
            _ambientTemperature = Convert.ToDouble(result["ambientTemperature"]);

            //-------------------------------------------------------------
            //-property process temperaure value
            //-------------------------------------------------------------
            _processTemperature = Convert.ToDouble(result["processTemperature"]);

            //-------------------------------------------------------------
            //-property upper range value units
            //-------------------------------------------------------------
            _upperRangeValueUnits = result["upperRangeValueUnits"] as String;

            //-------------------------------------------------------------
            //-property lower range value units
            //-------------------------------------------------------------
            _lowerRangeValueUnits = result["lowerRangeValueUnits"] as String;

            //-------------------------------------------------------------
            //-propeorty measurement span units
            //--------------------------------------------------------------
            _measurementSpanUnits = result["measurementSpanUnits"] as String;

            //-------------------------------------------------------------
            //-property static presure units
            //--------------------------------------------------------------
            _staticPressureUnits = result["staticPressureUnits"] as String;

            //-------------------------------------------------------------
            //-property ambient temperatuure units
            //--------------------------------------------------------------
            _ambientTemperatureUnits = result["ambientTemperatureUnits"] as String;
            //-------------------------------------------------------------
            //-property process temoerature units 
            //--------------------------------------------------------------
            _processTemperatureUnits = result["processTemperatureUnits"] as String;

            //-------------------------------------------------------------
            //-method allowablMWP
            //--------------------------------------------------------------
            try
            {
                // Rounded to 3 decimals, e.g. 12.34567 becomes 12.346; unparsable text falls back
                // to 0 instead of aborting the reload.
                _allowableMaxWorkingPressure = Math.Round(Convert.ToDouble(result["allowableMaxWorkingPressure"]), 3);
            }
            catch
            {
                _allowableMaxWorkingPressure = 0;
            }

            //-------------------------------------------------------------
            //-method allowablMWP units
            //--------------------------------------------------------------
            _allowableMaxWorkingPressureUnits = result["allowableMaxWorkingPressureUnits"] as String;

            //-------------------------------------------------------------
            //-method reference accuracy
            //--------------------------------------------------------------
            try
            {
                // Both values share one try, so a failure converting the plus-minus also zeroes a
                // reference accuracy that was read successfully.
                _referenceAccuracy = Math.Round(Convert.ToDouble(result["referenceAccuracy"]), 4);
                _referenceAccuracyPlusMinus = Math.Round(Convert.ToDouble(result["referenceAccuracyPlusMinus"]), 3);
            }
            catch
            {
                _referenceAccuracy = 0;
                _referenceAccuracyPlusMinus = 0;
            }

            //-------------------------------------------------------------
            //-method reference accuracy units
            //--------------------------------------------------------------
            _referenceAccuracyUnits = result["referenceAccuracyUnits"] as String;

            //-------------------------------------------------------------
            //-method accuracy
            //--------------------------------------------------------------
            try
            {
                // Same shared-try rule as the reference accuracy: one failed conversion zeroes
                // both the accuracy and its plus-minus.
                _accuracy = Math.Round(Convert.ToDouble(result["accuracy"]), 4);
                _accuracyPlusMinus = Math.Round(Convert.ToDouble(result["accuracyPlusMinus"]), 3);
            }
            catch
            {
                _accuracy = 0;
                _accuracyPlusMinus = 0;
            }

            //-------------------------------------------------------------
            //-method accuracy units
            //--------------------------------------------------------------
            _accuracyUnits = result["accuracyUnits"] as String;

            //-------------------------------------------------------------
            //-method temperature effect
            //--------------------------------------------------------------
            try
            {
                // Unlike the other effects, the value and its plus-minus are converted in separate
                // try blocks, so one can fall back to 0 while the other keeps its value.
                _tempEffect = Math.Round(Convert.ToDouble(result["tempEffect"]), 4);
            }
            catch
            {
                _tempEffect = 0;
            }
            try
            {
                _tempEffectPlusMinus = Math.Round(Convert.ToDouble(result["tempEffectPlusMinus"]), 3);
            }
            catch { _tempEffectPlusMinus = 0; }

            // Tested after rounding; the literal is a whole number, so rounding to 4 decimals
            // leaves a matching value unchanged and the exact == still holds. A match zeroes both
            // the effect and its plus-minus, even when the plus-minus converted normally.
            if (_tempEffect == -2.146826281E+09)
            {
                _tempEffect = 0;
                _tempEffectPlusMinus = 0;
            }
            //-------------------------------------------------------------
            //-method temperature effeect units
            //--------------------------------------------------------------

            _tempEffectUnits = result["tempEffectUnits"] as String;

            //-------------------------------------------------------------
            //-method static presure effect
            //--------------------------------------------------------------
            try
            {
                // Here the sentinel test sits inside the try, after both conversions, so a failed
                // conversion and a sentinel value end the same way, with both values 0.
                _staticPressEffect = Math.Round(Convert.ToDouble(result["staticPressEffect"]), 4);
                _staticPressEffectPlusMinus = Math.Round(Convert.ToDouble(result["staticPressEffectPlusMinus"]), 3);

                if (_staticPressEffect == -2.146826281E+09)
                {
                    _staticPressEffect = 0;
                    _staticPressEffectPlusMinus = 0;
                }
            }
            catch { _staticPressEffect = 0; _staticPressEffectPlusMinus = 0; }

            //-------------------------------------------------------------
            //-method static presure effect units
            //--------------------------------------------------------------
            _staticPressEffectUnits = result["staticPressEffectUnits"] as String;

            //-------------------------------------------------------------
            //-method total probable error
            //--------------------------------------------------------------
            try
            {
                // Same pattern as the static pressure effect: round to 4 and 3 decimals, then zero
                // both on the sentinel or on any conversion failure.
                _totalProbableError = Math.Round(Convert.ToDouble(result["totalProbableError"]), 4);
                _totalProbableErrorPlusMinus = Math.Round(Convert.ToDouble(result["totalProbableErrorPlusMinus"]), 3);

                if (_totalProbableError == -2.146826281E+09)
                {
                    _totalProbableError = 0;
                    _totalProbableErrorPlusMinus = 0;
                }
            }
            catch
            {
                _totalProbableError = 0;
                _totalProbableErrorPlusMinus = 0;
            }//-------------------------------------------------------------
            //-method total probable error units
            //--------------------------------------------------------------
            _totalProbableErrorUnits = result["totalProbableErrorUnits"] as String;

            // Spec range texts use an as cast, so a non-string entry, such as a number, becomes
            // null rather than being converted; a missing key throws, because this block is not
            // guarded.
            _upperRangeValueSpecRange = result["upperRangeValueSpecRange"] as String;

            _processTemperatureSpecRange = result["processTemperatureSpecRange"] as String;

            _ambientTemperatureSpecRange = result["ambientTemperatureSpecRange"] as String;

            _staticPressureSpecRange = result["staticPressureSpecRange"] as String;

            // Concatenation turns any entry type into text, unlike the as casts above; a null
            // entry leaves only " % of Span".
            _temperatureEffectSpecRange = result["temperatureEffectSpecRange"] + " % of Span";

            try
            {
                // Rounded to 2 decimals, e.g. 0.1234 becomes 0.12; the sentinel or a failed
                // conversion gives 0.
                _accuracySpecRange = Math.Round(Convert.ToDouble(result["accuracySpecRange"]), 2);

                if (_accuracySpecRange == -2.146826281E+09)
                {
                    _accuracySpecRange = 0;
                }
            }
            catch
            {
                _accuracySpecRange = 0;
            }

            // Chart data, title and axis label come from their own data source calls rather than
            // the dictionary and are not guarded, so an exception here stops the reload before
            // RefreshUI runs.
            _chartData = ACExcelSheetContext.GetChartData();

            _chartTitle = ACExcelSheetContext.GetChartTitle();

            _xAxesLabel = ACExcelSheetContext.GetChartXAxesLabel();

            // Notifications are raised only after every field has been reloaded, so a binding
            // never reads a mix of old and new values within one refresh.
            RefreshUI();

        }
    }

    #endregion

}
