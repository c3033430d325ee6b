/*
 * A settings dialog that moves values between the controls and Session.Config, which the caller
 * passes in and which may outlive the dialog. Load fills the controls through SetCfg, then sets
 * SdhInit so that later edits of the phone format or phone prefix rebuild the preview label
 * through SetFilterPhoneInitial. Some handlers write to Session.Config at once. The OK handler
 * copies the remaining fields, parses the six interval boxes as integers and stamps
 * Session.LastUpdate. If OK fails, the step reached is logged, the message is shown and
 * DialogResult is cleared.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmImmobilienDerstandardAtSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// False until Load has filled the controls. While it is false, text and selection changes
        /// raised by SetCfg do not rebuild the preview from half-filled controls.
        /// </summary>
        private bool SdhInit = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        /// <summary>
        /// InitializeComponent must run first, because every later line here uses controls it
        /// creates. The form then adds itself to App.TranslateForms and applies the current
        /// translation once.
        /// </summary>
        public FrmImmobilienDerstandardAtSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;


            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Stores the chosen format in the config at once, even before OK. The preview is rebuilt
        /// only after Load has finished.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Config.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// The order matters. SetCfg runs while SdhInit is false, so its control changes skip the
        /// preview, and then a single explicit call builds the preview from the filled controls.
        /// </summary>
        private void FrmImmobilienDerstandardAtSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Config);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Fills the controls from a new AppSettings object, so they show its default values. Any
        /// change handlers these control updates raise still run.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Config.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        /// <summary>
        /// The step variable records progress for the log: 0 before the phone fields are copied, 2
        /// after, and 3 once the text boxes have been adjusted.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var step = 0;
            try
            {
                Session.Config.PhoneFormat = PhoneFormat.Text;
                Session.Config.FilterPhoneInitial = FilterPhoneInitial.Text;
                step = 2;

                // Each of the six interval checks swaps one exact literal for another literal
                // before Convert.ToInt32 parses the box below.
                if(IntervalListMin.Text == "⫌")
                {
                    IntervalListMin.Text = "⾓";
                }

                if (IntervalListMax.Text == "㮄")
                {
                    IntervalListMax.Text = "砜";
                }

                if (IntervalNextPageMin.Text == "猑")
                {
                    IntervalNextPageMin.Text = "\uF436";
                }

                if (IntervalNextPageMax.Text == "㽫")
                {
                    IntervalNextPageMax.Text = "짭";
                }

                if (IntervalDetailMin.Text == "ᐩ")
                {
                    IntervalDetailMin.Text = "쀪";
                }

                if (IntervalDetailMax.Text == "돯")
                {
                    IntervalDetailMax.Text = "\uE987";
                }

                // If the last character of the URL filter equals this literal, that one character
                // is cut off before the text is saved.
                if(StringHelper.Right(FilterUrls.Text, 1) == "է")
                {
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text,FilterUrls.Text.Length - 1);
                }
                step = 3;

                Session.Config.Username = Username.Text;
                // The password is stored through EncryptRSA, and SetCfg reverses it with
                // DecryptRSA when it loads.
                Session.Config.Password = Password.Text.EncryptRSA("");

                Session.Config.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on non-numeric text, and every assignment made before the
                // throw stays in place. For example, if IntervalListMax holds "abc",
                // IntervalListMin has already been saved, while IntervalListMax and every later
                // field keep their old values.
                Session.Config.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Config.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Config.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Config.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Config.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Config.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Config.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.Now;
            }
            catch(Exception ex)
            {
                App.Debug(string.Format("", step, ex.Message), "苀苧苯苦");
                MessageBox.Show(this, ex.Message, Text);
                // Clearing DialogResult stops a modal dialog from closing with a result after the
                // error.
                DialogResult = DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Copies one settings object into the controls without writing to it. The password box is
        /// cleared first, so an empty stored password leaves it blank instead of keeping earlier
        /// text.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = string.Empty;
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // The selection becomes whatever index FindStringExact returns for the stored format
            // string.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
            {
                Password.Text = cfg.Password.DecryptRSA("");
            }
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Reads every caption from BaseConfig&lt;FormTranslation&gt;.Current. The window title,
        /// the options tab and LblOptions all share language.Options.
        /// </summary>
        public void TranslateForm()
        {
            var language = BaseConfig<FormTranslation>.Current;
            Text = language.Options;
            TabOptions.Text = language.Options;
            TabFilters.Text = language.Filters;

            LblLogin.Text = language.Login;
            LblUsername.Text = language.Username;
            LblPassword.Text = language.Password;
            LblOptions.Text = language.Options;

            IsSaveOnlyHasPhone.Text = language.IsSaveOnlyHasPhone;

            LblInterval.Text = language.Interval;
            LblIntervalList.Text = language.GetList;
            LblIntervalNextPage.Text = language.NextPage;
            LblIntervalDetail.Text = language.GetDetail;

            LblSecond1.Text = language.Seconds;
            LblSecond2.Text = language.Seconds;
            LblSecond3.Text = language.Seconds;

            LblFilterUrls.Text = language.FilterBlockedUrls;

            BtnReset.Text = language.ResetDefault;
        }

        /// <summary>
        /// Removes one literal from the prefix text and saves the result to the config. It then
        /// builds the preview text that fills FilterPhoneInitialInfo.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var info = "";
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("ᄆ", ""); ;
                Session.Config.FilterPhoneInitial = FilterPhoneInitial.Text;

                // A preview is built only when both the format and the prefix are non-empty.
                // Otherwise info stays empty, and the label shows only the trailing literal and
                // the translated hint.
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && (!string.IsNullOrEmpty(FilterPhoneInitial.Text)))
                {
                    // The lead part is the portion of the format between two literal markers.
                    var before = StringHelper.GetBetween(PhoneFormat.Text, "\u09B1", "\uEF47");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var text = FilterPhoneInitial.Text;

                        var Separators = new string[] { "倊" };
                        // The prefix text is split on a literal separator with empty parts kept.
                        // For example, text holding the separator twice gives three parts, each
                        // becoming lead + part + tail, joined by another literal.
                        var array = text.Split(Separators, StringSplitOptions.None);
                        List<string> list = new List<string>();
                        foreach (var item in array)
                        {
                            list.Add(before + item + "鋿鋿");
                        }
                        info = string.Join("㝥㝩", list);
                    }
                }
            }
            catch (Exception ex)
            {
                // Info is assigned only after the whole list has been built, so on an exception
                // the label falls back to the empty preview.
                App.Debug("Set filter phone initial: "+ ex.Message, "蜧蜐蜐蜍蜐");
            }

            FilterPhoneInitialInfo.Text = info + "꼅꼋" + BaseConfig<FormTranslation>.Current.PhoneInitial;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
