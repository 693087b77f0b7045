using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// Base of a collecting window: its session, the browser with its Driver, the log list, and the
    /// steps of a run (start, wait, log, next page, stop). A site's own loop overrides ProsesWatcher.
    /// </summary>
    public class FrmWithCallBack : UIForm
    {
        public AppSession Session;
        public int ToolId = 1;
#if DEBUG
        public bool IsDevelopment = true;
#else
        public bool IsDevelopment = false;
#endif
        public WebView2DevToolsContext Driver;
        protected Microsoft.Web.WebView2.WinForms.WebView2 Browser = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
        protected ListBox LogList = new ListBox { Dock = DockStyle.Bottom, Height = 140, HorizontalScrollbar = true };
        protected Label LblWaiting = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        /// <summary>Starts a run: the keyword and limit into the session, a fresh run state, the
        /// site's search page for the keyword, then ProsesWatcher.</summary>
        public async Task Start(string keyword, int targetLimit)
        {
            if (Session.IsProcessing)
            {
                return;
            }
            Session.SearchKeyword = keyword;
            Session.TargetLimit = targetLimit;
            Session.Page = 1;
            Session.ScrollKe = 1;
            Session.IsStopScroll = false;
            Session.Targets.Clear();
            Session.ListIds.Clear();
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            Session.IsProcessing = true;
            AddLog($"Start: \"{keyword}\", {targetLimit} ads", "Info", true);
            try
            {
                await Browser.EnsureCoreWebView2Async();
                Browser.CoreWebView2.Navigate(App.SiteUrl + "search?q=" + Uri.EscapeDataString(keyword));
                Driver = await Browser.CoreWebView2.CreateDevToolsContextAsync();
            }
            catch (Exception ex)
            {
                AddLog("Start: " + ex.Message, "Error", true);
                StopScrape();
                return;
            }
            ProsesWatcher();
        }

        public void ShowWaiting(int seconds)
        {
            LblWaiting.Text = $"Waiting {seconds} s";
        }

        /// <summary>Keeps a Log in Session.Logs and, when show, adds it to the log list.</summary>
        public void AddLog(string message, string type, bool show)
        {
            var log = new Log { Time = DateTime.Now, Type = type, Message = message };
            Session.Logs.Add(log);
            if (show)
            {
                LogList.TopIndex = LogList.Items.Add(log);
            }
        }

        /// <summary>Ends the run: every step checks IsProcessing before it goes on.</summary>
        public void StopScrape()
        {
            Session.IsProcessing = false;
            Session.IsStopScroll = true;
            LblWaiting.Text = "";
        }

        public void ScrollAndNextPage()
        {
            Session.ScrollKe += 1;
            ProsesWatcher();
        }

        public virtual void ProsesWatcher()
        {
        }
    }
}
