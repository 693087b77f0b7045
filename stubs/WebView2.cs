// Stand-in for Microsoft.Web.WebView2 (it needs Edge on Windows): a plain browser under the real
// type names that loads a page over HTTP, keeps it parsed (HtmlAgilityPack) and shows its address
// and text. It runs no script and draws no page.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public string Source { get; private set; }

        /// <summary>The loaded page, parsed.</summary>
        public HtmlDocument Document { get; private set; } = new HtmlDocument();

        public event EventHandler NavigationCompleted;

        /// <summary>Loads the page before it returns; a relative uri is taken against the current page.</summary>
        public void Navigate(string uri)
        {
            var address = Source == null ? new Uri(uri) : new Uri(new Uri(Source), uri);
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                var page = new HtmlDocument();
                page.LoadHtml(client.DownloadString(address));
                Document = page;
            }
            Source = address.ToString();
            NavigationCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public CoreWebView2 CoreWebView2 { get; private set; }

        public WebView2()
        {
            Controls.Add(view);
        }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2.NavigationCompleted += (s, e) => view.Text = CoreWebView2.Source + "\r\n\r\n"
                    + Regex.Replace(HtmlEntity.DeEntitize(CoreWebView2.Document.DocumentNode.InnerText).Trim(), @"\s*\n\s*", "\r\n");
            }
            return Task.CompletedTask;
        }
    }
}
