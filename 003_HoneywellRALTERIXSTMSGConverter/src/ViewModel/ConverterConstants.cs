using System;

namespace Honeywell.RALTERIX.STMSGConverter.ViewModel
{
    /// <summary>
    /// This class is used to maintain the constants values across the application
    /// </summary>
    class ConverterConstants
    {
        //This values should be updated when the Legacy Model codes Go Wrong
        public static int stdSeriesLegacyTableCount =4;
        /// <summary>
        /// Table 2, trimmed, must equal this.
        /// </summary>
        public static String defaultTableTwoValue = "00000";
        public static char modelCodeDelimiter = '-';
        /// <summary>
        /// Only applied when the primary screen is narrower than 1280 pixels.
        /// </summary>
        public static double rptViewerWidth = 500;
        public static double rptViewerHeight = 407;

        /// <summary>
        /// This method Returns the Default Constant which are constant across the input.
        /// For absolute the value is 3 '###'
        /// For Differential the value is 4 '####'
        /// For Gauge the value is 3 '###'
        /// </summary>
        /// <param name="modelSelected"></param>
        /// <returns></returns>
        public static string getTableOneConstantData(int modelSelected)
        {
            String tableConstantData = string.Empty;

            // The index follows the combo order: 0 Absolute, 1 Differential, 2 Gauge.
            switch (modelSelected)
            {
                case 0://Absolute
                    tableConstantData = "###";
                    break;
                case 1://Differential
                    tableConstantData = "####";
                    break;
                case 2://Gauge
                    tableConstantData = "###";
                    break;
            }
            // An index outside 0..2 returns an empty string.
            return tableConstantData;
        }

    }
}
