/*
 * WPF window whose constructor builds its markup-defined content; its Loaded handler has no body.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Honeywell.RALTERIX.AccuracyCalculator
{
    /// <summary>
    /// Interaction logic for version.xaml
    /// </summary>
    public partial class Version : Window
    {
        public Version()
        {
            // Loads the markup layout; without this call the window would show no content.
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
