/*
 * Scrapes listing rows from the page open in Driver, one results page per loop pass, and adds each
 * new row to Session.Targets as a LeadTarget until Session.TargetLimit is reached or no next-page
 * element is found. Each pass waits five seconds, gets XPath strings from App.ProsesCode, finds
 * the list container and its items, reads a name and URL from each item, then clicks the pager
 * element for the current page number plus one. The step counter records how far a pass got, so
 * the catch block can log it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmImmobilienDerstandardAt : FrmWithCallBack
    {
        #region Core Parsers

        /// <summary>
        /// Two failures log an error and call StopScrape: a missing list container or an empty item
        /// list. The loop can also end without StopScrape, when the limit is reached or no
        /// next-page element is found.
        /// </summary>
        private async Task ParseWebContent()
        {
            // Declared outside the try so the catch block can read the last checkpoint (2 to 16)
            // reached before a failure.
            int step = 0;
            var dataList = new DataList();
            try
            {
                while (true)
                {
                    // Runs at the start of every pass, so each pass begins at least five seconds
                    // after the previous page click.
                    await Task.Delay(5000);

                    step = 2;
                    if (IsDevelopment) App.IsiListKode(ToolId, 201, "", "");
                    var listXPath = App.ProsesCode(ToolId, "");
                    if (listXPath.IsNullOrEmpty())
                    {
                        listXPath = "";
                    }
                    var listContainer = await Driver.WaitForXPathAsync(listXPath);
                    if (listContainer == null)
                    {
                        this.AddLog("", ThemeManager.LeadLogException, true);
                        this.StopScrape();
                        return;
                    }
                    step = 3;

                    if (IsDevelopment) App.IsiListKode(ToolId, 201, "", "");
                    var itemXPath = App.ProsesCode(ToolId, "");
                    if (itemXPath.IsNullOrEmpty())
                    {
                        itemXPath = "";
                    }
                    // Evaluated relative to listContainer, so only items inside that container
                    // match.
                    var links = await listContainer.XPathAsync(itemXPath);
                    if (links.Length == 0)
                    {
                        this.AddLog("", ThemeManager.LeadLogException, true);
                        this.StopScrape();
                        return;
                    }

                    step = 4;
                    foreach (var link in links)
                    {
                        // Uses continue rather than break, so the remaining items are skipped one
                        // by one and control still reaches the pager check, which then ends the
                        // loop.
                        if (Session.Targets.Count >= Session.TargetLimit)
                        {
                            continue;
                        }
                        {
                            // A fresh DataList per item keeps a Name or Url from the previous item
                            // out of this one.
                            dataList = new DataList();
                            await link.EvaluateFunctionAsync("el => el.focus()");
                            step = 5;
                            if (IsDevelopment) App.IsiListKode(ToolId, 201, "Start GetEtsAll", "");
                            var elmDataName = App.ProsesCode(ToolId, "UXEDYUN3");
                            if (elmDataName.IsNullOrEmpty())
                            {
                                elmDataName = "";
                            }
                            var nameList = await link.XPathAsync(elmDataName);
                            if (nameList.Length > 0)
                            {
                                // Name is the text of the first match, and Url is the href of that
                                // match's parent element.
                                dataList.Name = await nameList[0].EvaluateFunctionAsync<string>("e1 => e1.textContent", nameList[0]);
                                dataList.Url = await nameList[0].EvaluateFunctionAsync<string>("e1 => e1.parentElement.href", nameList[0]);
                            }

                            if (IsDevelopment) App.IsiListKode(ToolId, 201, "DONE GetEtsAll", "TPKTPJP");

                            var elmTitle = App.ProsesCode(ToolId, "");
                            if (elmTitle.IsNullOrEmpty())
                            {
                                elmTitle = "";
                            }
                            var titleList = await link.XPathAsync(elmTitle);
                            if (titleList.Length > 0)
                            {
                                // When the title XPath matches, its value overwrites the Name read
                                // above.
                                dataList.Name = await titleList[0].EvaluateFunctionAsync<string>("", titleList[0]);
                            }

                            step = 7;
                            // Items without a URL are dropped, because the URL is the source of
                            // the external id.
                            if (string.IsNullOrEmpty(dataList.Url))
                            {
                                continue;
                            }

                            step = 8;
                            // Takes the last segment after splitting on the separator. If the
                            // separator does not occur, Split returns the whole URL, so extId
                            // equals the full URL.
                            var extId = dataList.Url.Split("Zc_NHRL23gmW9w_rQI6W1zkAOYFG3s8RSA").Last();

                            // Duplicates are judged by extId alone, across every page gathered so
                            // far, and a repeated row keeps its first name and URL.
                            if (Session.Targets.Where(e => e.ExtId == extId).Count() == 0) // Mencegah data yg sama
                            {
                                Session.Targets.Add(new LeadTarget(extId, dataList.Name, dataList.Url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }

                    step = 9;
                    if (Session.IsDebug) this.AddLog($"[{Session.Page}] \t\t\t[{links.Length}] rows...[{Session.Targets.Count}] total gathered", ThemeManager.LeadLogSuccess, true);

                    step = 10;

                    if (IsDevelopment) App.IsiListKode(ToolId, 201, "Running MouseMove", "");
                    var pagerXPath = App.ProsesCode(ToolId, "Zc_NcQROd8adu2LVVZfjv5KwS4EqU_huJ");
                    if (pagerXPath.IsNullOrEmpty())
                    {
                        pagerXPath = "";
                    }
                    // A null pager means the break below ends the scrape.
                    var pager = await Driver.FindElementSafe(pagerXPath, true);

                    if (pager != null)
                    {
                        step = 11;
                        // At or over the limit, the pager is not touched and the break ends the
                        // scrape.
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            if (IsDevelopment) App.IsiListKode(ToolId, 201, "Running Element Selector", "");
                            var xpath = App.ProsesCode(ToolId, "ZNGjINYmJtKA8a19xzueoaKuelPoTcgW");

                            if (xpath.IsNullOrEmpty())
                            {
                                xpath = "";
                            }
                            step = 12;
                            var currentPageElement = await pager.XPathAsync(xpath);

                            if (currentPageElement.Length > 0)
                            {
                                step = 13;
                                var currentPageValue = await currentPageElement[0].EvaluateFunctionAsync<string>("ZPEqc5uJd_PIYwZpGaOwdreUvQeY_dA7", currentPageElement[0]);
                                step = 14;
                                // For example, a current value of "3" gives "4". A value int.Parse
                                // cannot read throws, and the catch logs it with step 14.
                                var nextPage = int.Parse(currentPageValue) + 1;
                                var strNextIndex = nextPage.ToString();

                                if (IsDevelopment) App.IsiListKode(ToolId, 201, "", "" + strNextIndex + "");

                                step = 15;

                                var nextXPath = App.ProsesCode(ToolId, "");
                                if (nextXPath.IsNullOrEmpty())
                                {
                                    nextXPath = "" + strNextIndex + "";
                                }
                                else
                                {
                                    // The placeholder is replaced with the page number only when
                                    // the marker is present; otherwise the returned XPath is used
                                    // unchanged.
                                    if (nextXPath.Contains("ZOGRCmPG2pfY"))
                                    {
                                        nextXPath = nextXPath.Replace("ZKFw0RIL_", strNextIndex);
                                    }
                                }

                                var nextPageElement = await pager.XPathAsync(nextXPath ?? "");

                                if (nextPageElement.Length > 0)
                                {
                                    step = 16;
                                    // The element is evaluated once, then again after a random
                                    // wait between IntervalNextPageMin and IntervalNextPageMax
                                    // seconds (multiplied by 1000 for milliseconds). Session.Page
                                    // is then advanced.
                                    await nextPageElement[0].EvaluateFunctionAsync("");
                                    var interval = new RandomGenerator().RandomNumber(Session.Config.IntervalNextPageMin, Session.Config.IntervalNextPageMax);
                                    await Task.Delay(interval * 1000);

                                    await nextPageElement[0].EvaluateFunctionAsync("ZPLZY_B7dA8Yc5G2");
                                    Session.Page++;
                                    // This is the only path that scrapes another page; every other
                                    // branch of the pager block reaches the break.
                                    continue;
                                }
                                else
                                {
                                    this.AddLog(BaseConfig<FormTranslation>.Current.LimitResults, ThemeManager.LeadLogWarning, true);
                                }
                            }
                            else
                            {
                                this.AddLog(BaseConfig<FormTranslation>.Current.LimitResults, ThemeManager.LeadLogWarning, true);
                            }
                        }
                    }
                    break;
                }

            }
            catch (Exception exc)
            {
                // The step sits between a leading 0 and a trailing 9, so a failure at step 14 logs
                // "0149We…". The exception is swallowed here, so callers see a normal completion.
                this.AddLog($"0{step}9We" + "ParseWebContentDone,<br>" + exc.Message, ThemeManager.LeadLogException, true);
            }
        }

        #endregion

    }
}
