/*
 * Runs the collector end to end against a local site served by a Python script, and tests MakeLead
 * and the XPath helpers directly. Site starts that server once for the test class on a free
 * loopback port and points App.SiteUrl at it, so every request of a run goes there. The expected
 * names, phones and counts come from the ads and advertisers that script serves.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>The stand-in site of stubs/site on a free port of this machine.</summary>
    public sealed class Site : IDisposable
    {
        private readonly Process server;

        public Site()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the script can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/site/server.py"));
            server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Blocks until the server prints its first line, before any test requests a page.
            server.StandardOutput.ReadLine();
            // SiteUrl is static, so every test in the class uses this server.
            App.SiteUrl = $"http://127.0.0.1:{port}/";
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    public class CollectTests : IClassFixture<Site>
    {
        private static AppSettings Cfg(string initials, string format, bool onlyWithPhone = false)
        {
            // All intervals are zero, so RandomNumber(0, 0) gives 0 and the run never waits.
            return new AppSettings { FilterPhoneInitial = initials, PhoneFormat = format, IsSaveOnlyHasPhone = onlyWithPhone, IntervalListMin = 0, IntervalListMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
        }

        [Fact]
        public void RunKeepsTheAdvertisersOfTheFirstAdsUpToTheLimit()
        {
            var session = new AppSession("t", "t", Cfg("6, 7", "International <+33>"));
            using (var form = new FrmCylaFen(session))
            {
                form.Show();
                Ui.Run(form, "bike", 6);

                // A limit of 6 queues exactly 6 ads.
                Assert.Equal(6, session.Targets.Count);
                Assert.Equal(new[] { "Marc Dupont", "Garage Central", "Sophie Martin", "Paul Leroy" }, session.Results.Select(r => r.Name));
                // The "+33" prefix is added to each phone; Sophie Martin has no phone and is still
                // kept because onlyWithPhone is false.
                Assert.Equal(new[] { "+33612345678", "+33712345678", "", "+33698765432" }, session.Results.Select(r => r.Phone));
                Assert.Equal("12 rue de la Gare, Part-Dieu, 69003", session.Results[1].Address);
                Assert.Equal("Lyon", session.Results[1].City);
                Assert.EndsWith("/ad/6", session.Results[0].Url);
                // 4 inserted, 1 updated and 1 ignored add up to the 6 targets, so every target was
                // handled.
                Assert.Equal(new[] { 4, 1, 1 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
                Assert.StartsWith("Done: 4 new, 1 updated, 1 ignored", session.Logs.Last().Message);
                // Every log entry was also shown in the list.
                Assert.Equal(session.Logs.Count, Ui.Get<ListBox>(form, "LogList").Items.Count);
            }
        }

        [Fact]
        public void PhoneFiltersAndFormat()
        {
            var phoneless = new CylaFenUserData { id = 1, name = "a" };
            var five = new CylaFenUserData { id = 2, name = "b", phone = "512345678" };
            var target = new LeadTarget { Url = "u" };
            using (var form = new FrmCylaFen(new AppSession("t", "t", Cfg("6, 7", "National <0>", true))))
            {
                Assert.Null(form.MakeLead(phoneless, target));
                Assert.Null(form.MakeLead(five, target));
                // "612" under "National <0>" gives "0612".
                Assert.Equal("0612", form.MakeLead(new CylaFenUserData { phone = "612" }, target).Phone);
                // Empty initials and an empty format turn off the filter and the prefix.
                form.Session.Cfg = Cfg("", "", false);
                Assert.Equal("", form.MakeLead(phoneless, target).Phone);
                Assert.Equal("512345678", form.MakeLead(five, target).Phone);
            }
        }

        [Fact]
        public async Task SelectorThatFailsOrMatchesNothingGivesNoElement()
        {
            using (var form = new FrmCylaFen(new AppSession("t", "t", Cfg("", ""))))
            {
                Ui.Run(form, "bike", 1);
                Assert.Single(form.Session.Results);
                Assert.Empty(await WebView2Helper.FindElementsSafe(form.Driver, "//div[@id='none']", true));
                // An invalid XPath throws inside XPathAsync and comes back as an empty array.
                Assert.Empty(await WebView2Helper.FindElementsSafe(form.Driver, "//ul[", true));
                // An empty expression yields no element, so FindElementSafe returns null.
                Assert.Null(await WebView2Helper.FindElementSafe(form.Driver, "", true));
            }
        }
    }
}
