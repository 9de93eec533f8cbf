/*
 * Loads the old-to-new mapping XML for model index 0, 1 or 2 into a DataSet, read from a relative
 * Resources path.
 */
using System;
using System.Data;

namespace Honeywell.RALTERIX.STMSGConverter.Model
{
    class SourceDatReader
    {
        public static DataSet ParseXMLToDataSet(int modelSelected)
        {
            DataSet objDataSet = new DataSet();
            try
            {
                // Any other index returns an empty DataSet; read errors are rethrown to the
                // caller.
                switch (modelSelected)
                {
                    case 0:
                        objDataSet.ReadXml(@"Resources\STAMappingOldToNewSeries.xml");
                        break;
                    case 1:
                        objDataSet.ReadXml(@"Resources\STDMappingOldToNewSeries.xml");
                        break;
                    case 2:
                        objDataSet.ReadXml(@"Resources\STGMappingOldToNewSeries.xml");
                        break;
                }
            }
            catch(Exception)
            {
                //Hand the file not found exception on to the caller.
                throw;
            }
            return objDataSet;
        }
    }   


}
