/*
 * Drives the settings dialog through the tool form's settings button and checks what reaches the
 * session config and the session file. It also checks the phone format and password encryption
 * helpers. Each dialog is handled inside its modal loop by a handler registered before the button
 * is clicked, so the handler is already waiting when the dialog opens.
 */
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class SettingsTests : FormTest
    {
        private void OnSettings(System.Action<Form> action)
        {
            WhenOpened(form => form is FrmImmobilienDerstandardAtSetting, action);
            Click(Tool, "BtnSettings");
        }

        [Fact]
        public void OkStoresTheFieldsResetGivesTheDefaultsABadIntervalIsShownAndKeepsTheSettings()
        {
            OnSettings(form =>
            {
                Get<TextBox>(form, "Username").Text = "agent";
                Get<TextBox>(form, "Password").Text = "secret";
                // Index 1 is the format the first assertion expects, "+xx xxx xxxxxxx".
                Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
                Get<TextBox>(form, "FilterPhoneInitial").Text = "43";
                Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                Get<TextBox>(form, "IntervalDetailMin").Text = "2";
                Get<TextBox>(form, "IntervalDetailMax").Text = "3";
                Get<TextBox>(form, "FilterUrls").Text = "blocked.example";
                Click(form, "btnOK");
            });

            var config = Tool.Session.Config;
            Assert.Equal(new object[] { "agent", "+xx xxx xxxxxxx", "43", true, 2, 3, "blocked.example" },
                new object[] { config.Username, config.PhoneFormat, config.FilterPhoneInitial, config.IsSaveOnlyHasPhone, config.IntervalDetailMin, config.IntervalDetailMax, config.FilterUrls });
            // The stored password differs from the typed text, yet the dialog shows the typed text
            // again when it is reopened.
            Assert.NotEqual("secret", config.Password);
            Assert.Equal(3, JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile)).Config.IntervalDetailMax);

            string password = null, username = null, intervalMax = null;
            var shown = false;
            var result = DialogResult.OK;
            OnSettings(form =>
            {
                password = Get<TextBox>(form, "Password").Text;
                // Reset only fills the dialog fields with defaults, an empty username and a
                // maximum interval of 5; the final assertions show that the config is left
                // untouched.
                Click(form, "BtnReset");
                username = Get<TextBox>(form, "Username").Text;
                intervalMax = Get<TextBox>(form, "IntervalDetailMax").Text;
                // With an empty minimum interval, OK shows a message box and leaves DialogResult
                // at None, so Cancel is needed to close the dialog.
                Get<TextBox>(form, "IntervalDetailMin").Text = "";
                WhenMessageShown(box => { shown = true; box.Close(); });
                Click(form, "btnOK");
                result = form.DialogResult;
                Click(form, "btnCancel");
            });

            Assert.Equal("secret", password);
            Assert.Equal(new[] { "", "5" }, new[] { username, intervalMax });
            Assert.Equal(new object[] { true, DialogResult.None }, new object[] { shown, result });
            config = Tool.Session.Config;
            Assert.Equal(new object[] { "agent", "+xx xxx xxxxxxx", true, 2 }, new object[] { config.Username, config.PhoneFormat, config.IsSaveOnlyHasPhone, config.IntervalDetailMin });
        }

        [Fact]
        public void FormatPhoneAndThePasswordKeyFollowTheirRules()
        {
            // The twelve digits fill the twelve x placeholders in order. With a leading-digit
            // filter of 49, the number starting with 43 gives an empty string, and an empty format
            // returns the digits unchanged.
            Assert.Equal("+43 664 1234567", StringHelper.FormatPhone("436641234567", "+xx xxx xxxxxxx", ""));
            Assert.Equal("", StringHelper.FormatPhone("436641234567", "+xx xxx xxxxxxx", "49"));
            Assert.Equal("436641234567", StringHelper.FormatPhone("436641234567", "", "43"));
            Assert.Equal("secret", "secret".EncryptRSA("").DecryptRSA(""));
        }
    }
}
