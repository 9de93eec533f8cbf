/*
 * Static helpers that build XML markup as strings and read the trimmed text of a named child
 * element; ACMetaDataCellItem fills its fields through GetValue.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace Honeywell.RALTERIX.ACCommon.XML
{
    public class XmlUtil
    {
        /// <summary>
        /// Uses the paired open/close form.
        /// </summary>
        public static string CreateTag(string tagName, string value)
        {
            return CreateTag(tagName, value, true);
        }

        public static string CreateTag(string tagName, string value, bool closeTag)
        {
            StringBuilder sb = new StringBuilder();
            
            if (closeTag)
            {
                // Example: ("Span", "10") gives <Span>10</Span> followed by CRLF; the value is
                // appended as given.
                sb.Append("<").Append(tagName).Append(">").Append(value);
                sb.Append("</").Append(tagName).Append(">\r\n");
            }
            else
            {
                // Self-closing form with the value in an attribute: ("Span", "10") gives <Span
                // value="10" /> and CRLF.
                sb.Append("<").Append(tagName).Append(" value=\"").Append(value).Append("\" />\r\n");
            }

            return sb.ToString();
        }

        public static string GetValue(XmlNode node, string propertyName)
        {
            // Checks direct children only, by exact case-sensitive name; the first match wins and
            // "" is returned when none match.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name.Equals(propertyName))
                {
                    return child.InnerText.Trim();
                }
            }

            return string.Empty;
        }
    }
}
