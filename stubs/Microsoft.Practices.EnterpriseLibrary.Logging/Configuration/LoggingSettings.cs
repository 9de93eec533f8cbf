// Stand-in for Enterprise Library Logging: see Logger.cs.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// Reads the loggingConfiguration section: its emailTo attribute, and under traceSources one
    /// add element a source, with the listener it starts with (FlatFileTraceListener with a
    /// fileName beside the program, or EmailTraceListener) and that listener's template.
    /// </summary>
    public class LoggingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "loggingConfiguration";

        private readonly Dictionary<string, LogSource> traceSources = new Dictionary<string, LogSource>();
        private string emailTo;

        public Dictionary<string, LogSource> TraceSources
        {
            get { return traceSources; }
        }

        public string EmailTo
        {
            get { return emailTo; }
        }

        public object Create(object parent, object configContext, XmlNode section)
        {
            LoggingSettings settings = new LoggingSettings();
            // Here the mail recipient comes from an emailTo attribute on the section itself;
            // Enterprise Library's own settings have no such attribute and give each email
            // listener its own recipient.
            settings.emailTo = ((XmlElement)section).GetAttribute("emailTo");
            foreach (XmlElement sourceNode in section.SelectNodes("traceSources/add"))
            {
                LogSource source = new LogSource();
                source.Listeners.Add(CreateListener(sourceNode));
                settings.traceSources.Add(sourceNode.GetAttribute("name"), source);
            }
            return settings;
        }

        private static TraceListener CreateListener(XmlElement sourceNode)
        {
            TextFormatter formatter = new TextFormatter(sourceNode.GetAttribute("template"));
            switch (sourceNode.GetAttribute("listener"))
            {
                case "FlatFileTraceListener":
                    return new FlatFileTraceListener(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sourceNode.GetAttribute("fileName")), formatter);
                case "EmailTraceListener":
                    return new EmailTraceListener(formatter);
                default:
                    throw new ConfigurationErrorsException("Unknown listener: " + sourceNode.GetAttribute("listener"), sourceNode);
            }
        }
    }
}
