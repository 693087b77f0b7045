/*
 * Runs one round of a paginated list scrape in a WebView2 page. After an optional random wait it
 * looks for a no-result marker and a next-page control, reads the current list items, and then
 * stops, hands off to detail gathering, or clicks through to the next page. The round state lives
 * on Session (IsStopScroll, ScrollKe, Page, Targets, TargetLimit, IsProcessing), which later
 * rounds read and write again. When IsStopScroll is still false at the end, ScrollAndNextPage is
 * called, so rounds repeat until a limit, a missing next-page control or a stop request ends them.
 * An exception is logged with the last step reached and stops the scrape.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmCylaFen : FrmWithCallBack
    {


        #region MyRegion

        /// <summary>
        /// Because the method is async void, callers cannot await it or catch its faults, so the
        /// outer catch is the only place errors are handled.
        /// </summary>
        public override async void ProsesWatcher()
        {
            // Each stage sets step before it runs, so the catch log reports how far the round got.
            // The values are not contiguous; for example, step jumps from 3 to 6.
            int step = 0;
            try
            {
                step = 1;
                Session.LastProcess = Module1.SERT("", 1608868399);

                // In development mode, two code entries under id 201 are registered for ToolId
                // before the selectors are resolved through App.ProsesCode.
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 357754278), Module1.SERT("\u200C\u200C⁂⁸⁀⁌⁍⁗⁂⁊⁍⁐\u200B\u2063⁀⁏⁂⁐⁐\u200F\u2003\u2004⁓⁄⁍\u200E⁍⁆⁛⁗\u2004\u200A⁾", 791093283));
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1103428331), Module1.SERT("\u31E8\u31E8ㆣㆮㆱ㆜ㆇㆤㆫㆦㆴㆴㇺ㇠ㆪㆢㆴㆴㆦㆠㆢ㇠\u31E7ㆦㆩㆣ\u31E7ㆤㆨㆩㆳㆦㆮㆩㆴ㇯ㆳㆢㆿㆳ㇯\u31EE\u31EB\u31E7㇠㆑ㆦウㆦ\u31E7ㆷㆵㆢㆳㆵㆦㆠㆦ㇠\u31EE㆚", 42611143));
                }
                // The next-page selector is used twice in this round: once before scrolling and
                // once again after the list is read.
                var nextPageSelector = App.ProsesCode(ToolId, Module1.SERT("", 1913814512));
                var noResultSelector = App.ProsesCode(ToolId, Module1.SERT("₧₆€ₚ₁\u209E₍ₚ₷₦₇ₜ₮₇\u209D₆₌", 198516968));
                step = 2;
                if (!Session.IsStopScroll)
                {
                    step = 3;
                    // The wait is a whole number of seconds drawn from the configured list
                    // interval. A draw of 3 gives a 3000 ms delay.
                    var waitList = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                    ShowWaiting(waitList);
                    await Task.Delay(waitList * 1000);
                    step = 6;
                    // If the no-result element is present, the round stops the scrape and shows a
                    // warning before any list is read.
                    var htmlElement = await WebView2Helper.FindElementSafe(Driver, noResultSelector, true);
                    if (htmlElement != null)
                    {
                        step = 7;
                        StopScrape();
                        AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.NoResultStop, Module1.SERT("朊札朥本", 567371587), true);
                        ShowWarningDialog(Sunny.UI.BaseConfig<TranslationStrings>.Current.NoResultStop, false);
                        return;
                    }
                    step = 8;
                    var nextPageLinks = await WebView2Helper.FindElementsSafe(Driver, nextPageSelector, true);
                    // An empty result means there is no further page. The round marks scrolling as
                    // stopped, reads the list one last time and starts GetDetail, which is not
                    // awaited.
                    if (nextPageLinks.Length == 0)
                    {
                        step = 9;
                        Session.IsStopScroll = true;
                        AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.ReachedLimitList, Module1.SERT("\uE56F\uE548\uE540\uE549", 2075125030), true);
                        await GetList();
                        GetDetail();
                        return;
                    }
                    step = 10;
                    // ScrollKe above 1000 ends the scrolling and takes the same finishing path as
                    // the last-page case.
                    if (Session.ScrollKe > 1000)
                    {
                        step = 11;
                        Session.IsStopScroll = true;
                        AddLog(string.Format(Module1.SERT("__CNFGNID__EFB79E85__CNFGNID__", 1643745485), Sunny.UI.BaseConfig<TranslationStrings>.Current.ReachedLimitScroll, Session.ScrollKe), Module1.SERT("햱햖햞햗", 994956792), true);
                        await GetList();
                        GetDetail();
                        return;
                    }
                    // When processing has been turned off, the method returns without setting
                    // IsStopScroll or calling anything further.
                    if (!Session.IsProcessing)
                    {
                        return;
                    }
                    step = 12;
                    if (nextPageLinks != null)
                    {
                        // Scroll failures are ignored. A 3 s pause follows before the list is
                        // read.
                        try
                        {
                            await nextPageLinks.Last().ScrollIntoViewIfNeededAsync();
                            await Task.Delay(3000);
                        }
                        catch
                        {
                        }
                    }
                }
                // This part also runs when IsStopScroll was already true on entry; only the wait
                // and the page checks are skipped.
                step = 13;
                var listItems = await GetList();
                // targetCount and targetContainer both come from this first GetList call. The
                // result of the second call at step 15 is not used.
                int targetCount = listItems.Count;
                if (Session.IsDebug)
                {
                    AddLog(string.Format(Module1.SERT("ɅɴɲɰȵɮȥɨȵȸȵɮȤɨȵɰɹɰɸɰɻɡɦȵȸȵɄɠɰɠɰȵɮȧɨȵɱɴɡɴ", 480248341), Session.Page, targetCount, Session.Targets.Count), Module1.SERT("羋羬群羭", 2074509250), true);
                }
                step = 14;
                if (targetCount > 0)
                {
                    step = 15;
                    await GetList();
                    if (!Session.IsProcessing)
                    {
                        return;
                    }
                    step = 16;
                    var targetContainer = listItems.LastOrDefault();
                    if (targetContainer != null)
                    {
                        // The last list item is scrolled into view, followed by a 5 s pause. Any
                        // failure here is swallowed.
                        try
                        {
                            await targetContainer.ScrollIntoViewIfNeededAsync();
                            await Task.Delay(5000);
                        }
                        catch
                        {
                        }
                    }
                    step = 17;
                    // Once the collected targets reach TargetLimit, scrolling stops and detail
                    // gathering starts.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        Session.IsStopScroll = true;
                        AddLog(string.Format(Module1.SERT("__CNFGNID__E78EBF86__CNFGNID__", 403468173), Sunny.UI.BaseConfig<TranslationStrings>.Current.ReachedLimitTarget, Session.TargetLimit, Sunny.UI.BaseConfig<TranslationStrings>.Current.Data), Module1.SERT("ࣉ࣮ࣦ࣯", 569247872), true);
                        GetDetail();
                        return;
                    }
                    step = 18;
                    // The next-page links are queried again after scrolling. If none are found,
                    // the round stops and starts GetDetail without writing a log entry.
                    var link = await WebView2Helper.FindElementsSafe(Driver, nextPageSelector, true);
                    if (link.Length == 0)
                    {
                        Session.IsStopScroll = true;
                        GetDetail();
                        return;
                    }
                    step = 20;
                    // The page only advances when at least 15 items were read. With 12 items, no
                    // click happens and the round falls through to ScrollAndNextPage with Page and
                    // ScrollKe unchanged.
                    if (targetCount >= 15)
                    {
                        // Page is incremented and ScrollKe is reset to 1 before the click, so the
                        // log below already shows the new page number.
                        Session.Page += 1;
                        Session.ScrollKe = 1;
                        step = 21;
                        if (link != null)
                        {
                            step = 22;
                            var waitNextPage = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(waitNextPage);
                            await Task.Delay(waitNextPage * 1000);
                            if (!Session.IsProcessing)
                            {
                                return;
                            }
                            step = 23;
                            AddLog(string.Format(Module1.SERT("__CNFGNID__C1F3A083__CNFGNID__", 707903297), Sunny.UI.BaseConfig<TranslationStrings>.Current.GoToPage, Session.Page), Module1.SERT("埕埲基埳", 117659548), true);
                            await link.Last().ScrollIntoViewIfNeededAsync();
                            await link.Last().ClickAsync();
                            step = 24;
                            var waitAfterClick = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(waitAfterClick);
                            // The wait after the click uses the same random range but multiplies
                            // by 3000, so a draw of 4 waits 12 s.
                            await Task.Delay(waitAfterClick * 3000);
                        }
                        else
                        {
                            AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.LinkNextPageNotFound, Module1.SERT("\uEEF0\uEED7\uEEDF\uEED6", 516026041), true);
                        }
                    }
                }
                else
                {
                    // A list with no items ends both scrolling and the scrape.
                    Session.IsStopScroll = true;
                    AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.NoResultStop, Module1.SERT("꺉꺮꺦꺯", 582856384), true);
                    StopScrape();
                }
                step = 25;
                // The next round is started here, and only while no branch above has set
                // IsStopScroll.
                if (!Session.IsStopScroll)
                {
                    ScrollAndNextPage();
                }
            }
            catch (Exception ex)
            {
                // The log entry pairs the last step value with the exception message before the
                // scrape is stopped.
                AddLog(string.Format(Module1.SERT("__CNFGNID__B28DC882__CNFGNID__", 323412415), step, ex.Message), Module1.SERT("뵎뵹뵹뵤뵹", 1797766411), true);
                StopScrape();
            }
        }

        #endregion
    }
}
