/*
 * Drives lead gathering end to end against local HTML pages written into the test folder: a
 * listing page whose entries link to detail pages, each holding a profile block and an address.
 * The constructor registers the selector codes and zeroes the detail interval. Each test then
 * navigates the form's browser, starts the run and pumps messages until the completion message box
 * appears, which it closes. The tests check repeats, the target limit, stopping, the saved
 * session, the grid and the code lookup.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;
using Xunit;

namespace Obsalin.Tests
{
    public class GatherLeadsTests : FormTest
    {
        public GatherLeadsTests()
        {
            // The codes that ParseWebContent and GetDetail ask for, mapped to selectors of the pages below.
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "", "//li");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "UXEDYUN3", ".//a/span");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "╃╡╰╀╡╰╥╭╨╛╇╫╩╴╥╪╽╆╫╼", "//div[@class='profile']");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "<øøðþý÷\u001Bîûý÷þ", ".//h1");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "\u001Cư\nϸ϶Μϸ϶ϡίϾ϶Ύϕ", ".//p");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "ϸ\u0004Ϛ͵ϛ\tϘΆϚΝΟΗΙΕΙ", ".//div[@style]");
            App.IsiListKode(FrmImmobilienDerstandardAt.ToolId, 201, "ଡ\u0012ଭଭଲଧଧ", "//address");
            // Both bounds at zero keep the detail runs below from being slowed by an interval.
            Tool.Session.Config.IntervalDetailMin = Tool.Session.Config.IntervalDetailMax = 0;
        }

        private string Page(string name, string body)
        {
            File.WriteAllText(Path.Combine(Folder, name), "<html><body>" + body + "</body></html>");
            return Path.Combine(Folder, name);
        }

        private string Detail(string name, string lead, string user, string photo, string address)
        {
            // The h1 holds the lead name, the paragraph carries the user after "to ", the photo
            // sits in a style attribute and the address lies outside the profile block, matching
            // the selectors registered above.
            return Page(name, $"<div class='profile'><h1>{lead}</h1><p>Agent | to {user}</p><div style=\"background-image: url('{photo}')\"></div></div><address>{address}</address>");
        }

        private void Navigate(string page)
        {
            Get<Browser>(Tool, "Browser").WebView.CoreWebView2.Navigate(page);
        }

        private void WhenCompleted(System.Action action)
        {
            WhenMessageShown(form => { action(); form.Close(); });
        }

        // Starts the run and dismisses the completed message that ends it.
        private void RunUntilCompleted(System.Action start)
        {
            var completed = false;
            // The watcher is set before start, since the completion message may open before start
            // returns.
            WhenCompleted(() => completed = true);
            start();
            Pump(() => completed);
        }

        [Fact]
        public void StartGathersTheLeadsOfTheListingPageSkipsTheRepeatAndSavesThem()
        {
            Detail("d1.html", "Anna Berger", "anna", "anna.jpg", "1010 Wien, Ring 1");
            Detail("d2.html", "Max Huber", "max", "max.jpg", "8010 Graz, Platz 2");
            Detail("d3.html", "Anna Berger", "anna", "anna.jpg", "1010 Wien, Ring 1");
            // Relative links resolve next to list.html, so the three entries lead to the detail
            // files in Folder.
            Navigate(Page("list.html", "<ul>" + string.Concat(new[] { 1, 2, 3 }.Select(i => $"<li><a href='d{i}.html'><span>Entry {i}</span></a></li>")) + "</ul>"));

            RunUntilCompleted(() => Click(Tool, "BtnStart"));

            // The third detail page repeats the first, so only two leads are kept, in listing
            // order.
            var expected = new[] { "Anna Berger|anna|anna.jpg|1010 Wien, Ring 1", "Max Huber|max|max.jpg|8010 Graz, Platz 2" };
            Assert.Equal(expected, Tool.Result.Datas.Select(l => $"{l.Name}|{l.Username}|{l.Photo}|{l.Address}"));
            Assert.Equal(new[] { "Anna Berger", "Max Huber" }, JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile)).Results.Select(l => l.Name));
            Assert.Equal("tester: 2 leads", Menu.Controls.OfType<Label>().Single().Text);
            var columns = Get<DataGridView>(Tool, "dataGridView").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible);
            Assert.Equal(new[] { "Name 250", "Postal 130", "City 170", "Address 100", "Phone 150", "Website 100" }, columns.Select(c => c.DataPropertyName + " " + c.Width));

            // A new form given no menu or account reads the saved session back into its grid.
            using (var reopened = new FrmImmobilienDerstandardAt())
            {
                reopened.Show();
                Assert.Equal(2, Get<DataGridView>(reopened, "dataGridView").Rows.Count);
            }
        }

        [Fact]
        public void ALeadAtTheAddressOfAnotherIsARepeatAndOneWithoutTitleOrPhotoIsKeptUnderItsUser()
        {
            // Targets are placed by hand with processing on, so GetDetail runs without a listing
            // page; the third argument is the detail page to open.
            Tool.Session.IsProcessing = true;
            Tool.Session.Targets.Add(new LeadTarget("1", "", Detail("d1.html", "Anna Berger", "anna", "anna.jpg", "1010 Wien, Ring 1"), "", ""));
            Tool.Session.Targets.Add(new LeadTarget("2", "", Detail("d2.html", "Eva Berger", "eva", "eva.jpg", "1010 Wien, Ring 1"), "", ""));
            Tool.Session.Targets.Add(new LeadTarget("3", "", Page("d3.html", "<div class='profile'><p>Agent | to max</p></div><address>8010 Graz</address>"), "", ""));

            RunUntilCompleted(() => Tool.GetDetail());

            // The second lead shares the first one's address and is dropped. The third has no
            // heading or photo, so its name is the user from the paragraph, and its username and
            // photo stay empty.
            Assert.Equal(new[] { "Anna Berger|anna|anna.jpg", "max||" }, Tool.Result.Datas.Select(l => $"{l.Name}|{l.Username}|{l.Photo}"));
        }

        [Fact]
        public void TheTargetLimitBoundsTheTargetsAndStopEndsTheRunBeforeAnyDetail()
        {
            Detail("d1.html", "Anna Berger", "anna", "anna.jpg", "1010 Wien, Ring 1");
            Navigate(Page("list.html", "<ul><li><a href='d1.html'><span>1</span></a></li><li><a href='d2.html'><span>2</span></a></li></ul>"));
            Get<NumericUpDown>(Tool, "TargetLimit").Value = 1;

            var completed = false;
            WhenCompleted(() => completed = true);
            Click(Tool, "BtnStart");
            Click(Tool, "BtnStop");
            Pump(() => Tool.Session.Targets.Count > 0);
            // Timed from the moment targets exist. Three more seconds give a run that ignored Stop
            // time to fetch a detail or show the completion message.
            var stopped = System.Diagnostics.Stopwatch.StartNew();
            Pump(() => stopped.ElapsedMilliseconds > 3000);

            Assert.Single(Tool.Session.Targets);
            Assert.Empty(Tool.Result.Datas);
            Assert.False(completed);
        }

        [Fact]
        public async Task FindElementSafeGivesNothingForASelectorThatFindsNothingOrIsNotValid()
        {
            Navigate(Page("page.html", "<p>text</p>"));
            var driver = Get<WebView2DevToolsContext>(Tool, "Driver");

            Assert.NotNull(await driver.FindElementSafe("//p", true));
            Assert.Null(await driver.FindElementSafe("//table", true));
            Assert.Null(await driver.FindElementSafe("", true));
            // An unfinished XPath gives an empty list rather than an exception.
            Assert.Empty(await driver.FindElementsSafe("//p[", true));
        }

        [Fact]
        public void CodeListGivesTheSelectorOfAKnownCodeOnly()
        {
            Assert.Equal("//address", App.ProsesCode(FrmImmobilienDerstandardAt.ToolId, "ଡ\u0012ଭଭଲଧଧ"));
            Assert.Equal("", App.ProsesCode(FrmImmobilienDerstandardAt.ToolId, "unknown"));
            // The code counts only under the tool id it was registered with in the constructor.
            Assert.Equal("", App.ProsesCode(FrmImmobilienDerstandardAt.ToolId + 1, "ଡ\u0012ଭଭଲଧଧ"));
        }
    }
}
