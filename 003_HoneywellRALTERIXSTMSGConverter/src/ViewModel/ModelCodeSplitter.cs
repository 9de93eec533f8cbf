using System.Collections.Generic;

namespace Honeywell.RALTERIX.STMSGConverter.ViewModel
{
    /// <summary>
    /// Splits a legacy model code at the delimiter. Key i holds the i-th section, untrimmed.
    /// </summary>
    class ModelCodeSplitter
    {
        public Dictionary<int, string> legacyCodeSections;

        public ModelCodeSplitter(string modelCode, char delimiter)
        {
            legacyCodeSections = new Dictionary<int, string>();
            string[] sections = modelCode.Split(delimiter);
            for (int iSection = 0; iSection < sections.Length; iSection++)
            {
                legacyCodeSections.Add(iSection, sections[iSection]);
            }
        }
    }
}
