using System;
using System.Windows;

namespace Honeywell.RALTERIX.STMSGConverter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            //Setting the Log File Name
            // DateTime text follows the current culture; '/' and ':' cannot appear in Windows
            // file names.
            String sTimeFileName = System.DateTime.Now + ".txt";
            sTimeFileName = sTimeFileName.Replace('/', '-');
            sTimeFileName = sTimeFileName.Replace(':', '-');

            ViewModel.ACCurrentContext.LogFileName = sTimeFileName;
        }
    }
}
