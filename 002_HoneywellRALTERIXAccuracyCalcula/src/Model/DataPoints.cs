/*
 * Holds one chart point as an x and y pair of doubles. GetChartData fills it from sheet ranges,
 * skipping rows whose y value isn't a number.
 */
namespace Honeywell.RALTERIX.AccuracyCalculator.Model
{
    public class DataPoints
    {
        private double xAxis_Err;



        public double xAxis
        {
            get
            {
                return xAxis_Err;
            }
            set
            {
                xAxis_Err = value;
            }

        }
        double yAxis_Err;
        public double yAxis
        {
            get
            {
                return yAxis_Err;
            }
            set
            {
                yAxis_Err = value;
            }
        }
    }
}
