using System;
using Honeywell.RALTERIX.ACCommon.Common;

namespace Honeywell.RALTERIX.STMSGConverter.ViewModel
{
    class MSGConverterCommon
    {
        /// <summary>
        /// Printing the contents to Log Text  file  </summary>
        public static void CreateLogFile()
        {
            // Check if the file exists, if not create the file

            ErrorLog errorObjToCreateTxtFile = new ErrorLog();
            string fileName = string.Empty;
            try
            {
                // Check if this is the first time, if so go ahead and create the logger file and continue
                fileName = ACCurrentContext.LogFileName;
                if (!errorObjToCreateTxtFile.CheckLogFileExists(fileName))
                {
                    errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                }
            }
            catch (Exception ex)
            {
                fileName = System.DateTime.Now + ".txt";
                // The culture-formatted timestamp can contain '/' and ':', which are not allowed
                // in file names.
                fileName = fileName.Replace('/', '-');
                fileName = fileName.Replace(':', '-');
                errorObjToCreateTxtFile.CreateFiletoLog(fileName);
                errorObjToCreateTxtFile.LogMessagetoTextFile("Exception has Occured in creating Log files");
                errorObjToCreateTxtFile.LogMessagetoTextFile("Module: ViewModel-CreateLogFile");
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.Message);
                errorObjToCreateTxtFile.LogMessagetoTextFile(ex.StackTrace);
                errorObjToCreateTxtFile.LogMessagetoTextFile(" ");
                errorObjToCreateTxtFile.releaseLogFileObject();
                errorObjToCreateTxtFile.releaseExceptionLogFileObject();
            }
        }
    }
}
