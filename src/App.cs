using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// What the whole program shares: the site's URL, the code list and the forms to translate.
    /// </summary>
    public static class App
    {
        /// <summary>The site's base URL, from the SiteUrl key of App.config.</summary>
        public static string SiteUrl = ConfigurationManager.AppSettings["SiteUrl"];

        public static readonly List<Form> TranslateForms = new List<Form>();

        private static readonly Dictionary<(int, string), string> Codes = new Dictionary<(int, string), string>();

        /// <summary>Stores code under (toolId, name); a later code under the same pair replaces it.</summary>
        public static void IsiListKode(int toolId, int kind, string name, string code)
        {
            Codes[(toolId, name)] = code;
        }

        /// <summary>The code stored under (toolId, name), or "" when there is none.</summary>
        public static string ProsesCode(int toolId, string name)
        {
            return Codes.TryGetValue((toolId, name), out var code) ? code : "";
        }

        public static void Debug(string message, string source)
        {
            System.Diagnostics.Trace.WriteLine(message, source);
        }
    }
}
