/*
 * Loads the embedded table once at construction into a single dictionary keyed "section/key", and
 * answers every lookup from it; a missing entry gives null.
 */
using System.Collections.Generic;
using System.IO;

namespace HostPreview.AppServices.Localization
{
    /// <summary>
    /// Reads the English string table that ships in the program (Strings.txt): "key=text" lines
    /// under a [Strings] section, a [Features] section, and a section a feature for its options.
    /// </summary>
    public class LocalizationService : ILocalizationService
    {
        private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();

        public LocalizationService()
        {
            var section = string.Empty;
            using (var reader = new StreamReader(typeof(LocalizationService).Assembly.GetManifestResourceStream("Strings.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("["))
                    {
                        // Trim strips the brackets at either end, so "[PageScaling]" sets the
                        // section PageScaling.
                        section = line.Trim('[', ']');
                    }
                    else if (line.Contains("=") && !line.StartsWith(";"))
                    {
                        var separator = line.IndexOf('=');
                        // Splits at the first '=', so a text may itself contain '='. A repeated
                        // key keeps its last text. Example: "Draft=Quick" under [PrintQuality] is
                        // stored as "PrintQuality/Draft".
                        m_texts[section + "/" + line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
            }
        }

        public string LocalizeString(string key) => Text("Strings", key);

        public string LocalizeFeatureName(string featureName) => Text("Features", featureName);

        /// <summary>
        /// A feature's options live in a section named after the feature itself.
        /// </summary>
        public string LocalizeOptionName(string featureName, string optionName) => Text(featureName, optionName);

        private string Text(string section, string key)
        {
            string text;
            return m_texts.TryGetValue(section + "/" + key, out text) ? text : null;
        }
    }
}
