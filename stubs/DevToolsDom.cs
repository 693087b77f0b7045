// Stand-in for WebView2.DevTools.Dom (not served): XPath on the page that the stand-in
// CoreWebView2 holds; a click on a link loads its href, and scrolling has nothing to do.
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromResult(new WebView2DevToolsContext(coreWebView2));
        }
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        internal WebView2DevToolsContext(CoreWebView2 core)
        {
            this.core = core;
        }

        /// <summary>The elements the expression matches; throws on an invalid expression.</summary>
        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            // Queries the HTML parsed at the last Navigate, so elements added by script never
            // match, unlike a real DevTools context, which queries the live page.
            var nodes = core.Document.DocumentNode.SelectNodes(expression);
            return Task.FromResult(nodes == null ? new HtmlElement[0] : nodes.Select(n => new HtmlElement(core, n)).ToArray());
        }
    }

    public class HtmlElement
    {
        private readonly CoreWebView2 core;
        private readonly HtmlNode node;

        internal HtmlElement(CoreWebView2 core, HtmlNode node)
        {
            this.core = core;
            this.node = node;
        }

        public Task<string> GetAttributeAsync(string attributeName)
        {
            return Task.FromResult(node.GetAttributeValue(attributeName, null));
        }

        public Task<string> GetInnerTextAsync()
        {
            return Task.FromResult(HtmlEntity.DeEntitize(node.InnerText).Trim());
        }

        public Task ScrollIntoViewIfNeededAsync()
        {
            return Task.CompletedTask;
        }

        public Task ClickAsync()
        {
            var href = node.GetAttributeValue("href", null);
            if (href != null)
            {
                core.Navigate(HtmlEntity.DeEntitize(href));
            }
            return Task.CompletedTask;
        }
    }
}
