/*
 * Reads the named queue's PrintCapabilities XML from the local print server. It keeps, for each
 * Feature element anywhere in that XML, the set of its direct Option children, both named by
 * LocalName. InitializeCapabilities must run first and replaces everything on each call; the two
 * queries only look names up.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Printing;
using System.Xml.Linq;

namespace HostPreview.AppServices.PrintCapabilities
{
    /// <summary>
    /// Keeps the feature and option names of the print queue's PrintCapabilities document, without
    /// their prefixes. Before InitializeCapabilities no feature exists.
    /// </summary>
    public class PrintCapabilitiesService : IPrintCapabilities
    {
        private static readonly XNamespace PrintSchemaFramework = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";

        private readonly Dictionary<string, HashSet<string>> m_options = new Dictionary<string, HashSet<string>>();

        public void InitializeCapabilities(string queueName)
        {
            // Clearing keeps features of a previously read queue from surviving.
            m_options.Clear();
            foreach (var feature in XDocument.Load(ReadCapabilities(queueName)).Descendants(PrintSchemaFramework + "Feature"))
            {
                // A feature name met twice keeps only its last option set.
                m_options[LocalName(feature)] = new HashSet<string>(feature.Elements(PrintSchemaFramework + "Option").Select(LocalName));
            }
        }

        public bool FeatureExists(string featureName)
        {
            return m_options.ContainsKey(featureName);
        }

        public bool OptionExists(string featureName, string optionName)
        {
            HashSet<string> options;
            // An unknown feature gives false rather than throwing.
            return m_options.TryGetValue(featureName, out options) && options.Contains(optionName);
        }

        /// <summary>
        /// Windows only: System.Printing is named in no field, so the class loads without it.
        /// </summary>
        private static Stream ReadCapabilities(string queueName)
        {
            using (var server = new LocalPrintServer())
            using (var queue = server.GetPrintQueue(queueName))
            {
                return queue.GetPrintCapabilitiesAsXml();
            }
        }

        private static string LocalName(XElement element)
        {
            var name = (string)element.Attribute("name") ?? string.Empty;
            // For "psk:PageMediaSize" IndexOf gives 3, so the result is "PageMediaSize". A name
            // without a colon gives -1 and stays whole, and a missing attribute gives an empty
            // name.
            return name.Substring(name.IndexOf(':') + 1);
        }
    }
}
