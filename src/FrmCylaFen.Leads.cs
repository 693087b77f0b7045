/*
 * Collects leads in two passes over the session. GetList reads the ad links of the loaded results
 * page into Session.Targets, skipping URLs already in Session.ListIds and stopping at TargetLimit.
 * GetDetail then walks those targets, waits a random delay before each, fetches the advertiser's
 * JSON from the site's users API, and turns it into a Lead through MakeLead, inserting it into
 * Session.Results or replacing the row with the same Id. Clearing IsProcessing stops the detail
 * loop before the next fetch, and GetDetail calls StopScrape once it ends, even after an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmCylaFen
    {
        /// <summary>Queues the ads of the current results page as LeadTargets, none twice, until
        /// Session.TargetLimit; returns the page's ad items.</summary>
        public async Task<List<HtmlElement>> GetList()
        {
            // Only anchors under ul#ads items that carry data-user-id are taken; a selector that
            // fails yields an empty list, so nothing is queued.
            var items = (await WebView2Helper.FindElementsSafe(Driver, "//ul[@id='ads']/li/a[@data-user-id]", false)).ToList();
            foreach (var item in items)
            {
                // The limit counts targets queued on every page so far, not just this one; items
                // past it are skipped but still returned.
                if (Session.Targets.Count >= Session.TargetLimit)
                {
                    break;
                }
                var url = await item.GetAttributeAsync("href");
                // ListIds is keyed by href, so an ad met again on a later page is not queued
                // twice.
                if (!Session.ListIds.Contains(url))
                {
                    Session.ListIds.Add(url);
                    Session.Targets.Add(new LeadTarget { Url = url, Title = await item.GetInnerTextAsync(), UserId = await item.GetAttributeAsync("data-user-id") });
                }
            }
            return items;
        }

        /// <summary>Reads the advertiser of each queued ad and keeps it as a Lead as the settings say;
        /// logs each and the totals, then ends the run.</summary>
        public async void GetDetail()
        {
            try
            {
                // Iterates a copy, so Targets can change while the loop awaits.
                foreach (var target in Session.Targets.ToList())
                {
                    // Seconds from IntervalDetailMin to IntervalDetailMax, both included: with 2
                    // and 5 the delay is 2000 to 5000 ms.
                    var wait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(wait);
                    await Task.Delay(wait * 1000);
                    // Checked after the delay, so a Stop pressed while waiting skips the fetch.
                    if (!Session.IsProcessing)
                    {
                        break;
                    }
                    string json;
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        json = await client.DownloadStringTaskAsync(App.SiteUrl + "api/users/" + Uri.EscapeDataString(target.UserId));
                    }
                    var lead = MakeLead(JsonConvert.DeserializeObject<CylaFenUser>(json).data, target);
                    if (lead == null)
                    {
                        Session.JmlIgnored += 1;
                        AddLog("Ignored: " + target.Title, "Info", true);
                        continue;
                    }
                    // Two ads by the same advertiser give the same Id, so the second one replaces
                    // the row and counts as an update.
                    var index = Session.Results.FindIndex(r => r.Id == lead.Id);
                    if (index < 0)
                    {
                        Session.Results.Add(lead);
                        Session.JmlInsert += 1;
                    }
                    else
                    {
                        Session.Results[index] = lead;
                        Session.JmlUpdate += 1;
                    }
                    AddLog($"{(index < 0 ? "New" : "Updated")}: {lead.Name} {lead.Phone}", "Info", true);
                    ShowResults();
                }
            }
            catch (Exception ex)
            {
                // One failed fetch or parse ends the whole loop, not just that target; the totals
                // are still logged.
                AddLog("GetDetail: " + ex.Message, "Error", true);
            }
            AddLog($"Done: {Session.JmlInsert} new, {Session.JmlUpdate} updated, {Session.JmlIgnored} ignored", "Info", true);
            StopScrape();
        }

        /// <summary>The advertiser as a Lead, its phone after the chosen format's prefix (the part
        /// between &lt; and &gt;); null when the settings leave it out: no phone while
        /// IsSaveOnlyHasPhone, or a phone that begins with none of FilterPhoneInitial's initials.</summary>
        public Lead MakeLead(CylaFenUserData user, LeadTarget target)
        {
            var cfg = Session.Cfg;
            // A null phone is treated like an empty one.
            var phone = user.phone ?? "";
            // Splits on ", " exactly: "6, 7" gives "6" and "7", but "6,7" stays one initial.
            var initials = (cfg.FilterPhoneInitial ?? "").Split(", ", StringSplitOptions.RemoveEmptyEntries);
            // An empty phone is dropped only under IsSaveOnlyHasPhone; a non-empty one is dropped
            // when initials are set and none of them starts it, so "512345678" fails against "6,
            // 7".
            if (phone == "" ? cfg.IsSaveOnlyHasPhone : initials.Length > 0 && !initials.Any(i => phone.StartsWith(i, StringComparison.Ordinal)))
            {
                return null;
            }
            var address = user.showroom_address;
            // With "International <+33>", phone "612345678" becomes "+33612345678"; "Digits only
            // <>" or a null format adds nothing. Empty address parts are left out of the join.
            return new Lead
            {
                Id = user.id,
                Name = user.name,
                Phone = phone == "" ? "" : (cfg.PhoneFormat ?? "").GetBetween("<", ">") + phone,
                Address = address == null ? "" : string.Join(", ", new[] { address.addressLine1, address.addressLine2, address.locality, address.Pincode }.Where(s => !string.IsNullOrEmpty(s))),
                City = address?.City ?? "",
                Url = target.Url,
            };
        }
    }
}
