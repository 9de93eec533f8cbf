/*
 * Holds one set of chart, model, range, operating-condition and error-figure values, all as
 * strings, read from the child elements of one XML node. The node constructor finds each field by
 * a child element named like its property, using XmlUtil.GetValue. That gives trimmed text, or an
 * empty string when the child is absent. No field is null after either constructor. Nothing is
 * parsed or checked: numbers and units stay text, and each property reads or overwrites its field
 * directly. AccuracyCalculatorMetaDataMaster builds instances from CellInformation nodes.
 */
using System.Xml;
using Honeywell.RALTERIX.ACCommon.XML;

namespace Honeywell.RALTERIX.ACCommon.IO
{
    public class ACMetaDataCellItem
    {
        /// <summary>
        /// Chart limits, title and x-axis label, kept as text; nothing here checks that a max is
        /// above its min.
        /// </summary>
        private string pressureUnitsMax, pressureUnitsMin, chartDataMaxXaxis, chartDataMinXaxis,
            chartDataMaxYaxis,
           chartDataMinYaxis, chartTitle, chartXaxisLabel;

        /// <summary>
        /// Model choices and measuring conditions; each value has a separate units field next to
        /// it.
        /// </summary>
        private string selectedModel, upperRangeValue, lowerRangeValue,
            lowerRangeValueUnits, upperRangeValueUnits,
            measurementSpan, staticPressure, ambientTemperature, processTemperature,
            measurementSpanUnits, staticPressureUnits, ambientTemperatureUnits,
            processTemperatureUnits, allowableMaxWorkingPressure,
            autoSelectedModel, 
            allowableMaxWorkingPressureUnits
            ;

        /// <summary>
        /// Error figures, each stored as three strings (value, plus/minus text, units) rather than
        /// one formatted figure.
        /// </summary>
        private string referenceAccuracy,
            referenceAccuracyPlusMinus, referenceAccuracyUnits,
            accuracy, accuracyPlusMinus,
            accuracyUnits, tempEffect, tempEffectPlusMinus,
            tempEffectUnits, staticPressEffect, staticPressEffectPlusMinus,
            staticPressEffectUnits, totalProbableError, totalProbableErrorPlusMinus,
            totalProbableErrorUnits;

        /// <summary>
        /// Spec-range texts as read from XML; no value is checked against its range here.
        /// </summary>
        private string upperRangeValueSpecRange, processTemperatureSpecRange,
            ambientTemperatureSpecRange, staticPressureSpecRange,
            temperatureEffectSpecRange, accuracySpecRange;

        /// <summary>
        /// Every field starts as an empty string, so a default instance's getters return "" rather
        /// than null.
        /// </summary>
        public ACMetaDataCellItem()
        {
            pressureUnitsMax = string.Empty;
            pressureUnitsMin = string.Empty;
            chartDataMaxXaxis = string.Empty;
            chartDataMinXaxis =string.Empty;
            chartDataMaxYaxis= string.Empty;
            chartDataMinYaxis= string.Empty;
            chartTitle= string.Empty;
            chartXaxisLabel= string.Empty;
            selectedModel= string.Empty;
            upperRangeValue= string.Empty;
            lowerRangeValue= string.Empty;
            lowerRangeValueUnits= string.Empty;
            upperRangeValueUnits= string.Empty;
            measurementSpan= string.Empty;
            staticPressure= string.Empty;
            ambientTemperature= string.Empty;
            processTemperature= string.Empty;
            measurementSpanUnits= string.Empty;
            staticPressureUnits= string.Empty;
            ambientTemperatureUnits= string.Empty;
            processTemperatureUnits= string.Empty;
            allowableMaxWorkingPressure= string.Empty;
            autoSelectedModel= string.Empty;
            allowableMaxWorkingPressureUnits= string.Empty;
            referenceAccuracy= string.Empty;
            referenceAccuracyPlusMinus= string.Empty;
            referenceAccuracyUnits= string.Empty;
            accuracy= string.Empty;
            accuracyPlusMinus= string.Empty;
            accuracyUnits= string.Empty;
            tempEffect= string.Empty;
            tempEffectPlusMinus= string.Empty;
            tempEffectUnits= string.Empty;
            staticPressEffect= string.Empty;
            staticPressEffectPlusMinus= string.Empty;
            staticPressEffectUnits= string.Empty;
            totalProbableError= string.Empty;
            totalProbableErrorPlusMinus= string.Empty;
            totalProbableErrorUnits= string.Empty;
            upperRangeValueSpecRange= string.Empty;
            processTemperatureSpecRange= string.Empty;
            ambientTemperatureSpecRange= string.Empty;
            staticPressureSpecRange= string.Empty;
            temperatureEffectSpecRange= string.Empty;
            accuracySpecRange = string.Empty;
        }

        /// <summary>
        /// Each lookup scans only the node's direct children for an exact, case-sensitive name, and
        /// the first match wins. A missing element leaves that field "". Example: a child Accuracy
        /// with text " 0.075 " gives Accuracy "0.075".
        /// </summary>
        public ACMetaDataCellItem(XmlNode node)
        {
            // Element names here match the property names, so renaming an element in the XML needs
            // the matching string changed here.
            pressureUnitsMax = XmlUtil.GetValue(node, "PressureUnitsMax");
            pressureUnitsMin = XmlUtil.GetValue(node, "PressureUnitsMin");
            chartDataMaxXaxis = XmlUtil.GetValue(node, "ChartDataMaxXaxis");
            chartDataMinXaxis = XmlUtil.GetValue(node, "ChartDataMinXaxis");
            chartDataMaxYaxis = XmlUtil.GetValue(node, "ChartDataMaxYaxis");
            chartDataMinYaxis = XmlUtil.GetValue(node, "ChartDataMinYaxis");
            chartTitle = XmlUtil.GetValue(node, "ChartTitle");
            chartXaxisLabel = XmlUtil.GetValue(node, "ChartXaxisLabel");
            // SelectedModel and AutoSelectedModel come from separate elements, and nothing here
            // links them.
            selectedModel = XmlUtil.GetValue(node, "SelectedModel");
            upperRangeValue = XmlUtil.GetValue(node, "UpperRangeValue");
            lowerRangeValue = XmlUtil.GetValue(node, "LowerRangeValue");
            lowerRangeValueUnits = XmlUtil.GetValue(node, "LowerRangeValueUnits");
            upperRangeValueUnits = XmlUtil.GetValue(node, "UpperRangeValueUnits");
            measurementSpan = XmlUtil.GetValue(node, "MeasurementSpan");
            staticPressure = XmlUtil.GetValue(node, "StaticPressure");
            ambientTemperature = XmlUtil.GetValue(node, "AmbientTemperature");
            processTemperature = XmlUtil.GetValue(node, "ProcessTemperature");
            measurementSpanUnits = XmlUtil.GetValue(node, "MeasurementSpanUnits");
            staticPressureUnits = XmlUtil.GetValue(node, "StaticPressureUnits");
            ambientTemperatureUnits = XmlUtil.GetValue(node, "AmbientTemperatureUnits");
            processTemperatureUnits = XmlUtil.GetValue(node, "ProcessTemperatureUnits");
            allowableMaxWorkingPressure = XmlUtil.GetValue(node, "AllowableMaxWorkingPressure");
            autoSelectedModel = XmlUtil.GetValue(node, "AutoSelectedModel");
            allowableMaxWorkingPressureUnits = XmlUtil.GetValue(node, "AllowableMaxWorkingPressureUnits");
            referenceAccuracy = XmlUtil.GetValue(node, "ReferenceAccuracy");
            referenceAccuracyPlusMinus = XmlUtil.GetValue(node, "ReferenceAccuracyPlusMinus");
            referenceAccuracyUnits = XmlUtil.GetValue(node, "ReferenceAccuracyUnits");
            accuracy = XmlUtil.GetValue(node, "Accuracy");
            accuracyPlusMinus = XmlUtil.GetValue(node, "AccuracyPlusMinus");
            accuracyUnits = XmlUtil.GetValue(node, "AccuracyUnits");
            tempEffect = XmlUtil.GetValue(node, "TempEffect");
            tempEffectPlusMinus = XmlUtil.GetValue(node, "TempEffectPlusMinus");
            tempEffectUnits = XmlUtil.GetValue(node, "TempEffectUnits");
            staticPressEffect = XmlUtil.GetValue(node, "StaticPressEffect");
            staticPressEffectPlusMinus = XmlUtil.GetValue(node, "StaticPressEffectPlusMinus");
            staticPressEffectUnits = XmlUtil.GetValue(node, "StaticPressEffectUnits");
            totalProbableError = XmlUtil.GetValue(node, "TotalProbableError");
            totalProbableErrorPlusMinus = XmlUtil.GetValue(node, "TotalProbableErrorPlusMinus");
            totalProbableErrorUnits = XmlUtil.GetValue(node, "TotalProbableErrorUnits");
            // Spec ranges are read last, but their order has no effect, since each lookup is
            // independent.
            upperRangeValueSpecRange = XmlUtil.GetValue(node, "UpperRangeValueSpecRange");
            processTemperatureSpecRange = XmlUtil.GetValue(node, "ProcessTemperatureSpecRange");
            ambientTemperatureSpecRange = XmlUtil.GetValue(node, "AmbientTemperatureSpecRange");
            staticPressureSpecRange = XmlUtil.GetValue(node, "StaticPressureSpecRange");
            temperatureEffectSpecRange = XmlUtil.GetValue(node, "TemperatureEffectSpecRange");
            accuracySpecRange = XmlUtil.GetValue(node, "AccuracySpecRange");
        }

        #region Properties

        /// <summary>
        /// Plain get/set pairs follow. Setters take any string, including null, and do not trim,
        /// unlike the XML constructor.
        /// </summary>
        public string SelectedModel
        {
            get { return selectedModel; }
            set { selectedModel = value; }
        }

        /// <summary>
        /// Range values are text; no number conversion and no lower-below-upper check happens in
        /// this class.
        /// </summary>
        public string UpperRangeValue
        {
            get { return upperRangeValue; }
            set { upperRangeValue = value; }
        }

        public string LowerRangeValue
        {
            get { return lowerRangeValue; }
            set { lowerRangeValue = value; }
        }

        /// <summary>
        /// Units for the lower and upper range values are kept apart, so the two ends may carry
        /// different unit text.
        /// </summary>
        public string LowerRangeValueUnits
        {
            get { return lowerRangeValueUnits; }
            set { lowerRangeValueUnits = value; }
        }

        public string UpperRangeValueUnits
        {
            get { return upperRangeValueUnits; }
            set { upperRangeValueUnits = value; }
        }
        /// <summary>
        /// PressureUnitsMax and PressureUnitsMin come from their own elements and are not derived
        /// from the range-value units.
        /// </summary>
        public string PressureUnitsMax
        {
            get { return pressureUnitsMax; }
            set { pressureUnitsMax = value; }
        }
        
        public string PressureUnitsMin
        {
            get { return pressureUnitsMin; }
            set { pressureUnitsMin = value; }
        }

        /// <summary>
        /// The four chart limits are separate strings. An absent element gives "", which
        /// double.Parse rejects, so a caller must handle empty values before parsing.
        /// </summary>
        public string ChartDataMaxXaxis
        {
            get { return chartDataMaxXaxis; }
            set { chartDataMaxXaxis = value; }
        }

        public string ChartDataMinXaxis
        {
            get { return chartDataMinXaxis; }
            set { chartDataMinXaxis = value; }
        }

        public string ChartDataMaxYaxis
        {
            get { return chartDataMaxYaxis; }
            set { chartDataMaxYaxis = value; }
        }

        public string ChartDataMinYaxis
        {
            get { return chartDataMinYaxis; }
            set { chartDataMinYaxis = value; }
        }

        /// <summary>
        /// Only a title and an x-axis label exist; this class has no y-axis label field.
        /// </summary>
        public string ChartTitle
        {
            get { return chartTitle; }
            set { chartTitle = value; }
        }

        public string ChartXaxisLabel
        {
            get { return chartXaxisLabel; }
            set { chartXaxisLabel = value; }
        }

        /// <summary>
        /// MeasurementSpan is stored as read, not computed from the upper and lower range values.
        /// </summary>
        public string MeasurementSpan
        {
            get { return measurementSpan; }
            set { measurementSpan = value; }
        }

        public string StaticPressure
        {
            get { return staticPressure; }
            set { staticPressure = value; }
        }

        public string AmbientTemperature
        {
            get { return ambientTemperature; }
            set { ambientTemperature = value; }
        }

        public string ProcessTemperature
        {
            get { return processTemperature; }
            set { processTemperature = value; }
        }

        /// <summary>
        /// Each condition's units string pairs with the value property of the same base name, for
        /// example StaticPressureUnits with StaticPressure.
        /// </summary>
        public string MeasurementSpanUnits
        {
            get { return measurementSpanUnits; }
            set { measurementSpanUnits = value; }
        }

        public string StaticPressureUnits
        {
            get { return staticPressureUnits; }
            set { staticPressureUnits = value; }
        }

        public string AmbientTemperatureUnits
        {
            get { return ambientTemperatureUnits; }
            set { ambientTemperatureUnits = value; }
        }

        public string ProcessTemperatureUnits
        {
            get { return processTemperatureUnits; }
            set { processTemperatureUnits = value; }
        }

        /// <summary>
        /// AllowableMaxWorkingPressure is read from its own element; no comparison with
        /// StaticPressure is made here.
        /// </summary>
        public string AllowableMaxWorkingPressure
        {
            get { return allowableMaxWorkingPressure; }
            set { allowableMaxWorkingPressure = value; }
        }

        /// <summary>
        /// Kept apart from SelectedModel; this class never copies one into the other.
        /// </summary>
        public string AutoSelectedModel
        {
            get { return autoSelectedModel; }
            set { autoSelectedModel = value; }
        }

        public string AllowableMaxWorkingPressureUnits
        {
            get { return allowableMaxWorkingPressureUnits; }
            set { allowableMaxWorkingPressureUnits = value; }
        }

        /// <summary>
        /// ReferenceAccuracy, its PlusMinus text and its Units form one triple; the same pattern
        /// repeats for Accuracy, TempEffect, StaticPressEffect and TotalProbableError.
        /// </summary>
        public string ReferenceAccuracy
        {
            get { return referenceAccuracy; }
            set { referenceAccuracy = value; }
        }

        public string ReferenceAccuracyPlusMinus
        {
            get { return referenceAccuracyPlusMinus; }
            set { referenceAccuracyPlusMinus = value; }
        }

        public string ReferenceAccuracyUnits
        {
            get { return referenceAccuracyUnits; }
            set { referenceAccuracyUnits = value; }
        }

        /// <summary>
        /// Accuracy is read from its own element, separate from ReferenceAccuracy; no relation
        /// between them is computed here.
        /// </summary>
        public string Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        public string AccuracyPlusMinus
        {
            get { return accuracyPlusMinus; }
            set { accuracyPlusMinus = value; }
        }

        public string AccuracyUnits
        {
            get { return accuracyUnits; }
            set { accuracyUnits = value; }
        }

        public string TempEffect
        {
            get { return tempEffect; }
            set { tempEffect = value; }
        }

        public string TempEffectPlusMinus
        {
            get { return tempEffectPlusMinus; }
            set { tempEffectPlusMinus = value; }
        }

        public string TempEffectUnits
        {
            get { return tempEffectUnits; }
            set { tempEffectUnits = value; }
        }

        /// <summary>
        /// StaticPressEffect is read as text from XML, not derived from StaticPressure.
        /// </summary>
        public string StaticPressEffect
        {
            get { return staticPressEffect; }
            set { staticPressEffect = value; }
        }

        public string StaticPressEffectPlusMinus
        {
            get { return staticPressEffectPlusMinus; }
            set { staticPressEffectPlusMinus = value; }
        }

        public string StaticPressEffectUnits
        {
            get { return staticPressEffectUnits; }
            set { staticPressEffectUnits = value; }
        }

        /// <summary>
        /// TotalProbableError is read from XML, not calculated from the accuracy and effect figures
        /// held in this class.
        /// </summary>
        public string TotalProbableError
        {
            get { return totalProbableError; }
            set { totalProbableError = value; }
        }

        public string TotalProbableErrorPlusMinus
        {
            get { return totalProbableErrorPlusMinus; }
            set { totalProbableErrorPlusMinus = value; }
        }

        public string TotalProbableErrorUnits
        {
            get { return totalProbableErrorUnits; }
            set { totalProbableErrorUnits = value; }
        }

        /// <summary>
        /// Spec-range strings follow the same pass-through pattern: whatever text the XML or a
        /// setter gave is returned unchanged.
        /// </summary>
        public string UpperRangeValueSpecRange
        {
            get { return upperRangeValueSpecRange; }
            set { upperRangeValueSpecRange = value; }
        }

        public string ProcessTemperatureSpecRange
        {
            get { return processTemperatureSpecRange; }
            set { processTemperatureSpecRange = value; }
        }

        public string AmbientTemperatureSpecRange
        {
            get { return ambientTemperatureSpecRange; }
            set { ambientTemperatureSpecRange = value; }
        }

        public string StaticPressureSpecRange
        {
            get { return staticPressureSpecRange; }
            set { staticPressureSpecRange = value; }
        }

        /// <summary>
        /// The name is TemperatureEffectSpecRange, while the value property is TempEffect, so
        /// searches by prefix find only one of them.
        /// </summary>
        public string TemperatureEffectSpecRange
        {
            get { return temperatureEffectSpecRange; }
            set { temperatureEffectSpecRange = value; }
        }

        public string AccuracySpecRange
        {
            get { return accuracySpecRange; }
            set { accuracySpecRange = value; }
        }
        #endregion Properties
    }
}
