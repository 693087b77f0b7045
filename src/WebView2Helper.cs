using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The first element the XPath matches, or null when it matches nothing or fails.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string xpath, bool quiet)
        {
            return (await FindElementsSafe(driver, xpath, quiet)).FirstOrDefault();
        }

        /// <summary>The elements the XPath matches; empty when it matches nothing or fails, a failure
        /// going to the debug output unless quiet.</summary>
        public static async Task<HtmlElement[]> FindElementsSafe(WebView2DevToolsContext driver, string xpath, bool quiet)
        {
            try
            {
                return await driver.XPathAsync(xpath);
            }
            catch (Exception ex)
            {
                if (!quiet)
                {
                    App.Debug(ex.Message, nameof(FindElementsSafe));
                }
                return new HtmlElement[0];
            }
        }
    }
}
