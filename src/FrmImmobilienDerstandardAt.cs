/*
 * Loads each entry of Session.Targets in the embedded browser, pulls lead fields from the page
 * with XPath queries, skips leads already in Result.Datas, and stores new ones in the grid and in
 * a JSON session file under the user's application-data folder. The Start button runs
 * ParseWebContent and then GetDetail in sequence, and both share Session as their state.
 * Session.IsProcessing is the shared run flag: StopScrape clears it, and GetDetail checks it at
 * several points and returns once it is false. DriverExtensions turns missing or malformed XPath
 * lookups into null or empty results, so the extraction steps only need length and null checks.
 * ShowData refreshes the grid and sizes its columns from a TabResult.
 */
using AngleSharp;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Mapster;
using Microsoft.CSharp.RuntimeBinder;

namespace Obsalin
{
    public partial class FrmImmobilienDerstandardAt : FrmWithCallBack
    {
        /// <summary>
        /// Visits every target once, building a Lead per page. It removes handled targets from
        /// Session.Targets, saves after each stored lead, and after the loop stops the run, saves
        /// again and waits briefly for pending leads before reporting completion.
        /// </summary>
        public async Task GetDetail()
        {
            // Records the last stage reached, so the catch block's log shows roughly where a
            // failure happened.
            var step = 0;
            Session.LastProcess = Module1.SERT("ɫɉɘɨɉɘɍɅɀ", 2068447788);
            var currentUrl = "";
            try
            {
                step = 1;
                var index = 0;
                var total = Session.Targets.Count;
                // The progress bar's Maximum is fixed to the target count at the start, so later
                // removals from Session.Targets do not change it.
                Invoke(new Action(() =>
                {
                    Progres.Maximum = total;
                    Progres.Value = 0;
                }));
                step = 2;

                // The loop runs over a ToList snapshot because the body removes entries from
                // Session.Targets with RemoveAll, which would break enumeration of the live list.
                foreach (var target in Session.Targets.ToList())
                {
                    if (Session.IsProcessing != true)
                        return;

                    step = 3;
                    // Mapster builds a new Lead from the target, so the field changes below are
                    // made on that Lead and not on the target entry.
                    var lead = target.Adapt<Lead>();
                    index++;
                    currentUrl = lead.Url;
                    AddLog("ğŸ¥‚ å¤„ç†ï¼š{0} {1} {2}".FormatWith(BaseConfig<FormTranslation>.Current.GetDetail, index, total, lead.Name), Module1.SERT("鞯鞈鞀鞉", 1931843558), true);
                    // Waits for the page with a 30000 ms limit before any element is queried.
                    await Browser.NavigateAndWaitAsync(lead.Url, 30000);

                    if (Session.IsProcessing != true)
                        return;

                    step = 5;
                    // ExtId is cleared so the identity chosen further down always comes from this
                    // page's data.
                    lead.ExtId = null;
                    lead.Category = Session.Category;
                    // The fixed two-second pause gives the loaded page time to settle before the
                    // XPath lookups run.
                    await Task.Delay(2000);

                    step = 6;
                    if (IsDevelopment)
                        App.IsiListKode(ToolId, 201, "", Module1.SERT("ΣΣϤξϗϯϣϢϸϭϥϢϿΤϸϩϴϸΤΥΠΫύϢϮϥϩϸϩϾζϥϢΫΥϑΣ\u03A2\u03A2", 1857160076));

                    var containerXpath = App.ProsesCode(ToolId, Module1.SERT("╃╡╰╀╡╰╥╭╨╛╇╫╩╴╥╪╽╆╫╼", 284566788));
                    if (containerXpath.IsNullOrEmpty())
                        containerXpath = "";

                    // With wait set to true, the lookup first waits for a match. It returns null
                    // when nothing matches or the XPath is malformed, and that case drops the
                    // target without storing a lead.
                    var container = await Driver.FindElementSafe(containerXpath, true);
                    if (container == null)
                    {
                        AddLog("", Module1.SERT("࣠ࣗࣗ࣊ࣗ", 1227622565), true);
                        // Targets are matched on Url.Suffix(3) and not on the full URL, so every
                        // entry whose suffix equals this lead's is removed.
                        Session.Targets.RemoveAll(x => x.Url.Suffix(3) == lead.Url.Suffix(3));
                    }
                    else
                    {
                        await container.EvaluateFunctionAsync("");
                        step = 7;

                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, "getTitle", "tInGpStnCt\vP0u\nP0COr\u0003P0P0Kto\u0004t\u0006NIm");

                            var xpath = App.ProsesCode(ToolId, "<øøðþý÷\u001Bîûý÷þ");
                            if (xpath.IsNullOrEmpty())
                                xpath = "";

                            // The query runs relative to the container element, and only the first
                            // match's innerText is used.
                            var heads = await container.XPathAsync(xpath);
                            if (heads.Length > 0)
                            {
                                lead.Name = await heads.First().EvaluateFunctionAsync<string>("function() { return this.innerText }", heads.First());
                            }
                        }

                        // UserName
                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, Module1.SERT("⌘⌺⌫⌛⌺⌫⌾⌶⌳⌀⌑⌾⌲⌺", 1862017887), "\nχ΄πψΠϲΑΦΌΦ\u0557");

                            var xpath = App.ProsesCode(ToolId, "\u001Cư\nϸ϶Μϸ϶ϡίϾ϶Ύϕ");
                            if (xpath.IsNullOrEmpty())
                                xpath = "ů\nϸ϶Μϸ϶ϡίϾ϶Ύϕ";

                            var texts = await container.XPathAsync(xpath);
                            if (texts.Length > 0)
                            {
                                // The script takes the text after the last "|", deletes every
                                // lowercase "to" and trims the result. For example, "Wien |
                                // Contact to Anna" becomes " Contact to Anna", then " Contact
                                // Anna", then "Contact  Anna".
                                lead.Username = await texts.Last().EvaluateFunctionAsync<string>("function() { return this.innerText.trim().split(\"|\").pop().replaceAll(\"to\", \"\").trim() }", texts.Last());
                            }
                        }

                        // When no title was found, the username takes its place as Name and is
                        // cleared, so the same text is not kept in both fields.
                        if (lead.Name.IsNullOrEmpty())
                        {
                            lead.Name = lead.Username;
                            lead.Username = null;
                        }

                        step = 9;
                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, "qlPhoto", "\r\nχ\nφψ");

                            var xpath = App.ProsesCode(ToolId, "ϸ\u0004Ϛ͵ϛ\tϘΆϚΝΟΗΙΕΙ");
                            if (xpath.IsNullOrEmpty())
                                xpath = Module1.SERT("ꙥꙤꙤ꘢꘦\uA62C", 1547150923);

                            var images = await container.XPathAsync(xpath);
                            if (images.Length > 0)
                            {
                                // slice(5, -2) removes the five leading characters url(" and the
                                // two trailing characters ") from the CSS value, so url("a.jpg")
                                // yields a.jpg.
                                lead.Photo = await images.First().EvaluateFunctionAsync<string>("function() { return this.style.backgroundImage.slice(5, -2) }", images.First());
                            }
                        }

                        step = 11;
                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, "MtOfFmHtCon", "\u0007ੴ\x0B\u0C4Bమੳ\u0b46ॖశόόߔङसगऩऽऐऴरतऩजऌ");

                            var xpath = App.ProsesCode(ToolId, "ଡ\u0012ଭଭଲଧଧ");
                            if (xpath.IsNullOrEmpty())
                                xpath = "දδරุፙ";

                            // This lookup runs against the whole page through Driver and is not
                            // limited to the container.
                            var table = await Driver.FindElementSafe(xpath, true);
                            if (table != null)
                            {
                                var addressLine = await table.EvaluateFunctionAsync<string>("function() { return this.textContent }");
                                if (!string.IsNullOrWhiteSpace(addressLine))
                                {
                                    // Only the first segment of the text, split on the separator,
                                    // is parsed for postal code and city.
                                    var firstLine = addressLine.Split(Module1.SERT("苔", 1036419832), StringSplitOptions.None).FirstOrDefault()?.Trim();
                                    if (!string.IsNullOrEmpty(firstLine))
                                    {
                                        var parts = firstLine.Split(Module1.SERT("蟝", 818055165), StringSplitOptions.RemoveEmptyEntries);
                                        // At least two parts are needed. The first becomes Postal
                                        // and the last becomes City, so for ["1010", "Wien"]
                                        // Postal is 1010 and City is Wien, and any middle parts
                                        // are ignored.
                                        if (parts.Length > 1)
                                        {
                                            lead.Postal = parts.First();
                                            lead.City = parts.Last();
                                        }
                                    }
                                    // Address always receives the whole trimmed text, even when
                                    // the postal and city split found fewer than two parts.
                                    lead.Address = addressLine.Trim();
                                    lead.Country = "";
                                }
                            }
                        }

                        step = 12;
                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, "contactForUs", Module1.SERT("ቡቡሬሻሺሺሡሠሕርሡሠሺሯሧሠሽቦሺራሶሺቦቧቢቩሀሻሣሣራሼቮሯሠሴራሧሩራሠቩቧሓ", 34869838));

                            var xpath = App.ProsesCode(ToolId, "\u000eۢĩۤۡۥ۫ۡ");
                            if (xpath.IsNullOrEmpty())
                                xpath = "۠ۢĩۤۡۥ۫ۡ";

                            var tables = await Driver.FindElementsSafe(xpath, true);
                            if (tables.Length > 0)
                            {
                                // A script runs on the first matched element before the phone
                                // query. The phone query itself searches the whole page, not this
                                // element.
                                await tables.First().EvaluateFunctionAsync(Module1.SERT("႗გ\u10CF\u10CCგ႗ნႁ႑ႀႝ႞႞ႻႜႆႝႤႛ႗ႅლმ", 733810930));
                                await tables.First().EvaluateFunctionAsync("function() { return this.innerText }");

                                if (IsDevelopment)
                                    App.IsiListKode(ToolId, 201, "xpForPhone", "_dddcdc_eSº\u009f\u0084\u009f\u006fTñ\u009fq=qWò");

                                var phoneXpath = App.ProsesCode(ToolId, "ϫΦϥΨϠΧϳΨ΅ΪόΕόΖϞϙϜΞϟΡϢϭΧ");
                                if (phoneXpath.IsNullOrEmpty())
                                    phoneXpath = "ͻΌ\u0379ίͽϥͻίΪϰΤ\u038B͵ΰͱΰ\u0379";

                                var texts = await Driver.FindElementsSafe(phoneXpath, true);
                                if (texts.Length > 0)
                                {
                                    lead.Phone = await texts.First().EvaluateFunctionAsync<string>("", texts.First());
                                    if (!string.IsNullOrEmpty(lead.Phone))
                                    {
                                        // After ExtractNumber, up to two leading prefixes may be
                                        // removed. Each removal uses ReplaceFirst, so only one
                                        // occurrence goes, and the second prefix is tested only
                                        // after the first one was removed.
                                        lead.Phone = lead.Phone.ExtractNumber();
                                        if (lead.Phone.StartsWith(Module1.SERT("隇隀", 451778227)))
                                        {
                                            lead.Phone = lead.Phone.ReplaceFirst(Module1.SERT("꺓꺔", 948088487), "");
                                            if (lead.Phone.StartsWith(Module1.SERT("稊稍", 429357630)))
                                                lead.Phone = lead.Phone.ReplaceFirst(Module1.SERT("怨怯", 2119065628), "");
                                        }
                                    }

                                    // Formatting uses the configured phone format and initial
                                    // filter, and an empty result skips it.
                                    if (!string.IsNullOrEmpty(lead.Phone))
                                        lead.Phone = StringHelper.FormatPhone(lead.Phone, Session.Config.PhoneFormat, Session.Config.FilterPhoneInitial);
                                }
                            }
                        }

                        step = 15;
                        {
                            if (IsDevelopment)
                                App.IsiListKode(ToolId, 201, "contactWebsite2", "\u0019৻\fۗۘۏᢷۄۍۉ۔ۃῩۃ");

                            step = 16;
                            var xpath = App.ProsesCode(ToolId, "");
                            if (xpath.IsNullOrEmpty())
                                xpath = "";

                            // Only the first link match is read into Website.
                            var links = await container.XPathAsync(xpath);
                            if (links.Length > 0)
                            {
                                lead.Website = await links[0].EvaluateFunctionAsync<string>("", links[0]);
                            }
                        }

                        // The identity falls back in order: Phone, then Email, then Name,
                        // otherwise an empty string. For example, a lead with no phone but an
                        // email gets the email as ExtId.
                        if (string.IsNullOrEmpty(lead.ExtId))
                        {
                            if (!string.IsNullOrEmpty(lead.Phone))
                            {
                                lead.ExtId = lead.Phone;
                            }
                            else if (!string.IsNullOrEmpty(lead.Email))
                            {
                                lead.ExtId = lead.Email;
                            }
                            else if (!string.IsNullOrEmpty(lead.Name))
                            {
                                lead.ExtId = lead.Name;
                            }
                            else
                            {
                                lead.ExtId = "";
                            }
                        }

                        Lead exist = null;
                        // Empty values never count as equal, so two leads that both lack a field
                        // are not treated as duplicates on that field.
                        Func<string, string, bool> same = (a, b) => !string.IsNullOrEmpty(a) && a == b;
                        // A stored lead is a duplicate if its name, email or phone matches, or if
                        // its address matches along with equal Country and City. The search runs
                        // only for a non-empty ExtId; otherwise exist stays null.
                        if (!string.IsNullOrEmpty(lead.ExtId))
                            exist = Result.Datas.FirstOrDefault(x => same(x.Name, lead.Name) || same(x.Email, lead.Email) || same(x.Phone, lead.Phone) || (x.Country == lead.Country && x.City == lead.City && same(x.Address, lead.Address)));

                        if (exist != null)
                        {
                            AddLog(string.Format("ğŸ˜Š ç¬¬ {0} æ¡ï¼š{1} çš„èµ„æ–™å·²ç»æŠ“å–è¿‡äº†ï¼Œè·³è¿‡{2}!", step, lead.Url, BaseConfig<FormTranslation>.Current.DuplicateData), Module1.SERT("坤坃坋坂", 893605677), true);
                            // Duplicates are removed from the target list as well, so they are not
                            // visited again in a later run.
                            Session.Targets.RemoveAll(x => x.Url.Suffix(3) == lead.Url.Suffix(3));
                        }
                        else
                        {
                            step = 16;
                            // Only a lead with a non-empty ExtId is stored and its target removed.
                            // A lead without one is dropped but its target stays in
                            // Session.Targets.
                            if (!string.IsNullOrEmpty(lead.ExtId))
                            {
                                step = 19;
                                Session.Targets.RemoveAll(x => x.Url.Suffix(3) == lead.Url.Suffix(3));
                                // AddData also sets Progres to 2, which the wait loop after the
                                // main loop relies on.
                                Result.AddData(lead);
                                // These values are column widths for ShowData. Any column whose
                                // TabResult property is left at zero or does not exist is hidden.
                                var tabRes = new TabResult();
                                tabRes.Name = 250;
                                tabRes.Phone = 150;
                                tabRes.City = 170;
                                tabRes.Address = 100;
                                tabRes.Postal = 130;
                                tabRes.Website = 100;
                                Invoke(new Action(() =>
                                {
                                    dataGridView.ShowData(tabRes);
                                }));
                                Session.LastUpdate = DateTime.Now;
                                // Saving after each stored lead means leads gathered so far stay
                                // in the session file if the run is interrupted later.
                                SaveSession(false);
                                ((dynamic)FrmMenu).UpdateDataCount(Account, Result.Datas.Count.ToString());
                            }

                            step = 17;
                            // Only this branch advances the progress bar, so targets dropped for a
                            // missing container or as duplicates leave it unchanged.
                            Invoke(new Action(() =>
                            {
                                Progres.Value = Progres.Value + 1;
                            }));

                            step = 18;
                            if (Session.IsDebug)
                                AddLog(JsonConvert.SerializeObject(lead), Module1.SERT("ᢢᢅᢍᢄ", 1276516587), true);

                            if (Session.IsProcessing != true)
                                return;
                        }
                    }

                    step = 19;
                    // The pause is a random number of seconds within the configured detail
                    // interval bounds, shown in the status label and then multiplied by 1000 for
                    // Task.Delay.
                    var waitSecond = new RandomGenerator().RandomNumber(Session.Config.IntervalDetailMin, Session.Config.IntervalDetailMax);
                    ShowWaiting(waitSecond);
                    await Task.Delay(waitSecond * 1000);
                }

                step = 20;
                // This point is reached only when the loop finishes without a stop. It clears the
                // run flag, turns off the periodic save timer and saves the final state.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = Module1.SERT("ퟺퟖퟔ\uD7C9ퟕퟜퟍퟜ", 1309923257);
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);

                step = 21;
                var timeout = 10000;
                // Polls every 100 ms, up to 10000 / 100 = 100 times (about ten seconds), until no
                // lead in Result.Datas has Progres below 2.
                for (var i = 0; i < timeout / 100; i++)
                {
                    if (Result.Datas.Where(x => x.Progres < 2).Count() == 0)
                        break;

                    await Task.Delay(100);
                }

                step = 22;
                // Sends the browser back to the last processed URL, which is still the initial
                // empty string if there were no targets.
                Browser.WebView.CoreWebView2.Navigate(currentUrl);
                // The completion message from the translation has its placeholder replaced with
                // ToolName before it is logged and shown.
                var completed = BaseConfig<FormTranslation>.Current.Completed.Replace("â›°", ToolName);
                AddLog(completed, Module1.SERT("㉟㉸㉰㉹", 1178153494), true);

                ShowSuccessDialog(completed, true);
            }
            catch (Exception ex)
            {
                // An exception ends the whole run with one log entry holding the last step number
                // and the message.
                AddLog(string.Format("{0} æŠ“å–å¼‚å¸¸ï¼š {1}", step, ex.Message), "âš ï¸âš ï¸âš ï¸", true);
            }
        }

        public const int ToolId = 1;
        public const string ToolCode = "ImmobilienDerstandardAt";
        public const string ToolName = "Immobilien derStandard.at";

        /// <summary>
        /// True only while a debugger is attached; it gates the IsiListKode calls in GetDetail.
        /// </summary>
        public bool IsDevelopment => Debugger.IsAttached;

        public AppSession Session;
        public ResultData Result;
        private readonly WebView2DevToolsContext Driver;
        private List<Log> logs;

        /// <summary>
        /// Resolves to the Obsalin folder in the roaming application-data directory, with the file
        /// named after ToolCode plus .json.
        /// </summary>
        private static string SessionFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin", ToolCode + ".json");

        public FrmImmobilienDerstandardAt()
        {
            InitializeComponent();
            // Driver wraps the browser control's CoreWebView2, so it must be created after
            // InitializeComponent has built Browser.
            Driver = new WebView2DevToolsContext(Browser.WebView.CoreWebView2);
        }

        private void FrmImmobilienDerstandardAt_Load(object sender, EventArgs e)
        {
            // Restores the previous session from disk, or starts a new one. Result.Datas and logs
            // point to the session's own lists, so new leads and log entries are already part of
            // Session when it is saved.
            Session = File.Exists(SessionFile) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile)) : new AppSession(ToolCode, ToolName, new AppSettings());
            Result = new ResultData { Datas = Session.Results };
            logs = Session.Logs;
            // OnPropertyChanged writes the control's value into Session.TargetLimit as soon as it
            // changes.
            TargetLimit.DataBindings.Add("Value", Session, "TargetLimit", false, DataSourceUpdateMode.OnPropertyChanged);
            dataGridView.DataSource = new BindingSource { DataSource = Result.Datas };
        }

        /// <summary>
        /// The button stays disabled until StopScrape re-enables it. ParseWebContent must finish
        /// before GetDetail starts working on Session.Targets.
        /// </summary>
        private async void BtnStart_Click(object sender, EventArgs e)
        {
            BtnStart.Enabled = false;
            Session.IsProcessing = true;
            timerSaveSetting.Enabled = true;
            await ParseWebContent();
            await GetDetail();
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            StopScrape();
        }

        private void BtnSettings_Click(object sender, EventArgs e)
        {
            var config = Session.Config.Adapt<AppSettings>();
            // A copy of the settings is taken first and restored when the dialog is not confirmed,
            // so edits made to Session during the dialog are discarded. The session is saved in
            // both cases.
            if (new FrmImmobilienDerstandardAtSetting(Session).ShowDialog(this) != DialogResult.OK)
                Session.Config = config;
            SaveSession(false);
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        /// <summary>
        /// Clears the run flag, which a running GetDetail sees at its next check before it returns.
        /// The Start button is re-enabled right away.
        /// </summary>
        public void StopScrape()
        {
            Session.IsProcessing = false;
            BtnStart.Enabled = true;
        }

        /// <summary>
        /// Every entry goes into logs and is saved with the session. Only entries with showInLog
        /// set also appear in TxtLog, with an HH:mm:ss timestamp and the type in brackets.
        /// </summary>
        public void AddLog(string message, string type, bool showInLog)
        {
            var log = new Log { Time = DateTime.Now, Type = type, Message = message };
            logs.Add(log);
            if (showInLog)
                TxtLog.AppendText(string.Format("{0:HH:mm:ss} [{1}] {2}{3}", log.Time, type, message, Environment.NewLine));
        }

        public void ShowWaiting(int seconds)
        {
            LblStatus.Text = string.Format("Next step in {0} {1}", seconds, BaseConfig<FormTranslation>.Current.Seconds);
        }

        /// <summary>
        /// Copies the current leads and logs into Session, makes sure the folder exists, and then
        /// overwrites the whole JSON file.
        /// </summary>
        public void SaveSession(bool showLog)
        {
            Session.SetData(Result.Datas, logs);
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session));
            if (showLog)
                AddLog("Session saved: " + SessionFile, ThemeManager.LeadLogSuccess, true);
        }
    }

    public class ResultData
    {
        public List<Lead> Datas { get; set; }

        public void AddData(Lead lead)
        {
            Datas.Add(lead);
            // Progres 2 marks a lead as finished, and GetDetail's final wait counts only leads
            // below that value.
            lead.Progres = 2;
        }
    }

    public static class DriverExtensions
    {
        /// <summary>
        /// Returns the first match or null, so callers test for null instead of catching lookup
        /// errors.
        /// </summary>
        public static async Task<WebView2.DevTools.Dom.HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string xpath, bool wait)
        {
            return (await driver.FindElementsSafe(xpath, wait)).FirstOrDefault();
        }

        public static async Task<WebView2.DevTools.Dom.HtmlElement[]> FindElementsSafe(this WebView2DevToolsContext driver, string xpath, bool wait)
        {
            try
            {
                // With wait set, a null from WaitForXPathAsync gives an empty array. A malformed
                // XPath also gives an empty array, while other exceptions still propagate to the
                // caller.
                if (wait && await driver.WaitForXPathAsync(xpath) == null)
                    return new WebView2.DevTools.Dom.HtmlElement[0];
                return await driver.XPathAsync(xpath);
            }
            catch (System.Xml.XPath.XPathException)
            {
                return new WebView2.DevTools.Dom.HtmlElement[0];
            }
        }

        /// <summary>
        /// ResetBindings(false) makes the grid re-read the bound list without rebuilding its
        /// schema.
        /// </summary>
        public static void ShowData(this DataGridView grid, TabResult tab)
        {
            ((BindingSource)grid.DataSource).ResetBindings(false);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Each column's width is read by reflection from the TabResult property named by
                // the column's DataPropertyName. A missing property or a zero value hides the
                // column, so with the values set in GetDetail a Phone column is shown at width
                // 150.
                var width = (int?)typeof(TabResult).GetProperty(column.DataPropertyName)?.GetValue(tab) ?? 0;
                column.Visible = width > 0;
                if (width > 0)
                    column.Width = width;
            }
        }
    }
}
