/*
 * Keeps a log file name and an integer count in public static fields shared by the whole process;
 * each property only reads or writes its field.
 */
using System.Runtime.CompilerServices;

namespace Honeywell.RALTERIX.AccuracyCalculator.ViewModel
{
    internal class ACCurrentContext
    {
        public static string logFileName;
        public static int runCount;
        public static string LogFileName
        {
            get { return logFileName; }
            set { logFileName = value; }
        }

        public static int CountOfRun
        {
            get { return runCount; }
            set { runCount = value; }
        }
    }
}
