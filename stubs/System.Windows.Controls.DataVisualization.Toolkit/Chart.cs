// Stand-in for the WPF Toolkit's charting (no registry here serves it; a chart is a renderer):
// the chart and its series hold what the window gives them and draw nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart));

        private readonly Collection<DataPointSeries> series = new Collection<DataPointSeries>();

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Collection<DataPointSeries> Series
        {
            get { return series; }
        }
    }

    public class DataPointSeries : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }
    }

    public class LineSeries : DataPointSeries
    {
    }
}
