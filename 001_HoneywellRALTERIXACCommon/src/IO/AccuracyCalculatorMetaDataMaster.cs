/*
 * Loads AccuracyCalculatorMetaData.xml from the assembly's directory once and answers queries on
 * it. It returns model names or cell information for one of the AP, DP or GP groups, picked by a
 * selection index string. Callers go through GetInstance, which creates the shared instance on
 * first use. Reset or Dispose clears it, so the next GetInstance reads the file again. Both query
 * methods catch every exception and return null instead.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.IO;

namespace Honeywell.RALTERIX.ACCommon.IO
{
    public class AccuracyCalculatorMetaDataMaster : IDisposable
    {
        private XmlDocument doc;
        /// <summary>
        /// Shared by all callers until Reset or Dispose sets it back to null.
        /// </summary>
        private static AccuracyCalculatorMetaDataMaster instance = null;

        private AccuracyCalculatorMetaDataMaster()
        {
            doc = new XmlDocument();
            var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
            string path = Path.GetDirectoryName(uri.LocalPath);
            // Load throws if the file is missing or malformed; GetInstance does not catch this, so
            // the caller gets the exception and instance stays null.
            doc.Load(Path.Combine(path, "AccuracyCalculatorMetaData.xml"));
        }
        public static AccuracyCalculatorMetaDataMaster GetInstance()
        {
            if (instance == null)
                instance = new AccuracyCalculatorMetaDataMaster();
            return instance;
         }

        public string[] GetModelNames(string selectionIndex)
        {
            List<string> models;
            string xPath;
            try
            {
                models = new List<string>();

                xPath = string.Empty;

                // Only "0" and "1" pick AP and DP; any other string, including "", falls to GP. A
                // null index throws, is caught, and gives null.
                if (selectionIndex.Equals("0"))
                {
                    xPath = "//ModelMetaData/AP/ModelList";
                }
                else if (selectionIndex.Equals("1"))
                {
                    xPath = "//ModelMetaData/DP/ModelList";
                }
                else
                {
                        xPath = "//ModelMetaData/GP/ModelList";
                }

                XmlNodeList modelListForSelectedMeasurementConditions
                     = doc.SelectNodes(xPath);

                // Each ModelList element's whole text is one name, and repeats are kept once in
                // first-seen order. Example: texts A, B, A give [A, B].
                foreach (XmlNode modelNode in modelListForSelectedMeasurementConditions)
                {
                    string modelname = modelNode.InnerText;
                    if (!models.Contains(modelname))
                        models.Add(modelname);
                }

                // No matching nodes give an empty array; null means an exception was caught.
                return models.ToArray();

            }
            catch (Exception)
            {
                return null;
            }
        }

        public ACMetaDataCellItem GetCellInformation(string selectionIndex)
        {
            try
            {
                string xPath = string.Empty;

                if (selectionIndex.Equals("0"))
                {
                    xPath = "//ModelMetaData/AP/CellInformation";
                }
                else if (selectionIndex.Equals("1"))
                {
                    xPath = "//ModelMetaData/DP/CellInformation";
                }
                else
                {
                    xPath = "//ModelMetaData/GP/CellInformation";
                }

                XmlNodeList CellInformationForSelected
                    = doc.SelectNodes(xPath);

                ACMetaDataCellItem acMetaDataCellItem=null;

                // When there are several CellInformation nodes, each is parsed and only the last
                // is returned; with none, the result is null.
                if (CellInformationForSelected.Count > 0)
                {
                    foreach (XmlNode cellInformationNode in CellInformationForSelected)
                    {
                        acMetaDataCellItem = new ACMetaDataCellItem(cellInformationNode);
                    }
                }
                
                return acMetaDataCellItem;

            }
            catch (Exception)
            {
                return null;
            }
        }
              
        public static void Reset()
        {
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }

        public void Dispose()
        {
            // After this, doc is null, so any query on this object throws inside its try and
            // returns null. Clearing instance makes GetInstance build a fresh one.
            doc.RemoveAll();
            doc = null;
            instance = null;
        }
    }
}
