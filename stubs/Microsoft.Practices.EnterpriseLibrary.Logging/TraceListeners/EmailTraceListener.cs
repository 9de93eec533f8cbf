// Stand-in for Enterprise Library Logging: see Logger.cs.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// Sends each formatted message through SmtpClient to the loggingConfiguration section's
    /// emailTo. The sender, server, delivery method and pickup folder come from the config file's
    /// mail settings; the delivery method and pickup folder are applied here, since Mono's
    /// SmtpClient does not read them. A relative pickup folder is taken beside the program and
    /// made where missing.
    /// </summary>
    public class EmailTraceListener : TraceListener
    {
        private readonly TextFormatter formatter;

        public EmailTraceListener(TextFormatter formatter)
        {
            this.formatter = formatter;
        }

        public override void Write(string message)
        {
            LoggingSettings settings = (LoggingSettings)ConfigurationManager.GetSection(LoggingSettings.SectionName);
            using (SmtpClient client = new SmtpClient())
            using (MailMessage mail = new MailMessage())
            {
                SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                client.DeliveryMethod = smtp.DeliveryMethod;
                if (client.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    client.PickupDirectoryLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, smtp.SpecifiedPickupDirectory.PickupDirectoryLocation);
                    Directory.CreateDirectory(client.PickupDirectoryLocation);
                }
                mail.To.Add(settings.EmailTo);
                mail.Subject = "Error log";
                mail.Body = formatter.Format(message);
                client.Send(mail);
            }
        }

        public override void WriteLine(string message)
        {
            Write(message);
        }
    }
}
