// Stand-in for Microsoft.ReportViewer.WinForms: see ReportViewer.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// A report definition read from the .rdlc at ReportPath and its data sources. A parameter or
    /// data source name that the definition does not declare is refused.
    /// </summary>
    public class LocalReport
    {
        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        public string ReportPath { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        public void SetParameters(ReportParameter parameter)
        {
            if (!DeclaredNames("ReportParameter").Contains(parameter.Name))
            {
                throw new ArgumentException("The report " + ReportPath + " declares no parameter " + parameter.Name);
            }
        }

        internal void CheckDataSources()
        {
            List<string> dataSetNames = DeclaredNames("DataSet");
            foreach (ReportDataSource dataSource in dataSources)
            {
                if (!dataSetNames.Contains(dataSource.Name))
                {
                    throw new InvalidOperationException("The report " + ReportPath + " declares no data set " + dataSource.Name);
                }
            }
        }

        /// <summary>
        /// The Name attributes of the definition's elements of the given local name.
        /// </summary>
        private List<string> DeclaredNames(string elementName)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(ReportPath);
            List<string> names = new List<string>();
            foreach (XmlElement element in definition.GetElementsByTagName(elementName, definition.DocumentElement.NamespaceURI))
            {
                names.Add(element.GetAttribute("Name"));
            }
            return names;
        }
    }
}
