// Stand-in for Enterprise Library Logging: see Logger.cs.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>
    /// Fills the template's {message} token with the message text.
    /// </summary>
    public class TextFormatter
    {
        private readonly string template;

        public TextFormatter(string template)
        {
            this.template = template;
        }

        public string Format(string message)
        {
            return template.Replace("{message}", message);
        }
    }
}
