namespace Obsalin
{
    partial class FrmImmobilienDerstandardAtSetting
    {
        private void InitializeComponent()
        {
            this.Tab1 = new Sunny.UI.UITabControl();
            this.TabOptions = new System.Windows.Forms.TabPage();
            this.TabFilters = new System.Windows.Forms.TabPage();
            this.LblLogin = new Sunny.UI.UILabel();
            this.LblUsername = new Sunny.UI.UILabel();
            this.Username = new Sunny.UI.UITextBox();
            this.LblPassword = new Sunny.UI.UILabel();
            this.Password = new Sunny.UI.UITextBox();
            this.LblOptions = new Sunny.UI.UILabel();
            this.IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox();
            this.LblPhoneFormat = new Sunny.UI.UILabel();
            this.PhoneFormat = new Sunny.UI.UIComboBox();
            this.LblFilterPhoneInitial = new Sunny.UI.UILabel();
            this.FilterPhoneInitial = new Sunny.UI.UITextBox();
            this.FilterPhoneInitialInfo = new Sunny.UI.UILabel();
            this.LblInterval = new Sunny.UI.UILabel();
            this.LblIntervalList = new Sunny.UI.UILabel();
            this.IntervalListMin = new Sunny.UI.UITextBox();
            this.uiLabel11 = new Sunny.UI.UILabel();
            this.IntervalListMax = new Sunny.UI.UITextBox();
            this.LblSecond1 = new Sunny.UI.UILabel();
            this.LblIntervalNextPage = new Sunny.UI.UILabel();
            this.IntervalNextPageMin = new Sunny.UI.UITextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.IntervalNextPageMax = new Sunny.UI.UITextBox();
            this.LblSecond2 = new Sunny.UI.UILabel();
            this.LblIntervalDetail = new Sunny.UI.UILabel();
            this.IntervalDetailMin = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.IntervalDetailMax = new Sunny.UI.UITextBox();
            this.LblSecond3 = new Sunny.UI.UILabel();
            this.BtnReset = new Sunny.UI.UISymbolButton();
            this.LblFilterUrls = new Sunny.UI.UILabel();
            this.FilterUrls = new Sunny.UI.UITextBox();
            //
            // Tab1
            //
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabOptions.Controls.AddRange(new System.Windows.Forms.Control[] { this.LblLogin, this.LblUsername, this.Username, this.LblPassword, this.Password, this.LblOptions, this.IsSaveOnlyHasPhone, this.LblPhoneFormat, this.PhoneFormat, this.LblFilterPhoneInitial, this.FilterPhoneInitial, this.FilterPhoneInitialInfo, this.LblInterval, this.LblIntervalList, this.IntervalListMin, this.uiLabel11, this.IntervalListMax, this.LblSecond1, this.LblIntervalNextPage, this.IntervalNextPageMin, this.uiLabel7, this.IntervalNextPageMax, this.LblSecond2, this.LblIntervalDetail, this.IntervalDetailMin, this.uiLabel1, this.IntervalDetailMax, this.LblSecond3, this.BtnReset });
            this.TabFilters.Controls.AddRange(new System.Windows.Forms.Control[] { this.LblFilterUrls, this.FilterUrls });
            //
            // LblLogin
            //
            this.LblLogin.Location = new System.Drawing.Point(20, 12);
            this.LblLogin.Size = new System.Drawing.Size(300, 23);
            //
            // LblUsername
            //
            this.LblUsername.Location = new System.Drawing.Point(20, 42);
            this.LblUsername.Size = new System.Drawing.Size(110, 23);
            //
            // Username
            //
            this.Username.Location = new System.Drawing.Point(135, 40);
            this.Username.Size = new System.Drawing.Size(220, 23);
            //
            // LblPassword
            //
            this.LblPassword.Location = new System.Drawing.Point(20, 72);
            this.LblPassword.Size = new System.Drawing.Size(110, 23);
            //
            // Password
            //
            this.Password.Location = new System.Drawing.Point(135, 70);
            this.Password.Size = new System.Drawing.Size(220, 23);
            this.Password.UseSystemPasswordChar = true;
            //
            // LblOptions
            //
            this.LblOptions.Location = new System.Drawing.Point(20, 108);
            this.LblOptions.Size = new System.Drawing.Size(300, 23);
            //
            // IsSaveOnlyHasPhone
            //
            this.IsSaveOnlyHasPhone.Location = new System.Drawing.Point(20, 134);
            this.IsSaveOnlyHasPhone.Size = new System.Drawing.Size(400, 23);
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            //
            // LblPhoneFormat
            //
            this.LblPhoneFormat.Location = new System.Drawing.Point(20, 166);
            this.LblPhoneFormat.Size = new System.Drawing.Size(110, 23);
            this.LblPhoneFormat.Text = "Phone format";
            //
            // PhoneFormat
            //
            this.PhoneFormat.Location = new System.Drawing.Point(135, 164);
            this.PhoneFormat.Size = new System.Drawing.Size(220, 23);
            this.PhoneFormat.Items.AddRange(new object[] { "", "+xx xxx xxxxxxx", "(xxx) xxx-xxxx", "xxxx xxx xxx" });
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            //
            // LblFilterPhoneInitial
            //
            this.LblFilterPhoneInitial.Location = new System.Drawing.Point(20, 196);
            this.LblFilterPhoneInitial.Size = new System.Drawing.Size(110, 23);
            this.LblFilterPhoneInitial.Text = "Phone initials";
            //
            // FilterPhoneInitial
            //
            this.FilterPhoneInitial.Location = new System.Drawing.Point(135, 194);
            this.FilterPhoneInitial.Size = new System.Drawing.Size(220, 23);
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            //
            // FilterPhoneInitialInfo
            //
            this.FilterPhoneInitialInfo.Location = new System.Drawing.Point(20, 222);
            this.FilterPhoneInitialInfo.Size = new System.Drawing.Size(520, 40);
            //
            // LblInterval
            //
            this.LblInterval.Location = new System.Drawing.Point(20, 268);
            this.LblInterval.Size = new System.Drawing.Size(300, 23);
            //
            // LblIntervalList
            //
            this.LblIntervalList.Location = new System.Drawing.Point(20, 298);
            this.LblIntervalList.Size = new System.Drawing.Size(110, 23);
            //
            // IntervalListMin
            //
            this.IntervalListMin.Location = new System.Drawing.Point(135, 296);
            this.IntervalListMin.Size = new System.Drawing.Size(60, 23);
            //
            // uiLabel11
            //
            this.uiLabel11.Location = new System.Drawing.Point(200, 298);
            this.uiLabel11.Size = new System.Drawing.Size(15, 23);
            this.uiLabel11.Text = "-";
            //
            // IntervalListMax
            //
            this.IntervalListMax.Location = new System.Drawing.Point(220, 296);
            this.IntervalListMax.Size = new System.Drawing.Size(60, 23);
            //
            // LblSecond1
            //
            this.LblSecond1.Location = new System.Drawing.Point(290, 298);
            this.LblSecond1.Size = new System.Drawing.Size(100, 23);
            //
            // LblIntervalNextPage
            //
            this.LblIntervalNextPage.Location = new System.Drawing.Point(20, 328);
            this.LblIntervalNextPage.Size = new System.Drawing.Size(110, 23);
            //
            // IntervalNextPageMin
            //
            this.IntervalNextPageMin.Location = new System.Drawing.Point(135, 326);
            this.IntervalNextPageMin.Size = new System.Drawing.Size(60, 23);
            //
            // uiLabel7
            //
            this.uiLabel7.Location = new System.Drawing.Point(200, 328);
            this.uiLabel7.Size = new System.Drawing.Size(15, 23);
            this.uiLabel7.Text = "-";
            //
            // IntervalNextPageMax
            //
            this.IntervalNextPageMax.Location = new System.Drawing.Point(220, 326);
            this.IntervalNextPageMax.Size = new System.Drawing.Size(60, 23);
            //
            // LblSecond2
            //
            this.LblSecond2.Location = new System.Drawing.Point(290, 328);
            this.LblSecond2.Size = new System.Drawing.Size(100, 23);
            //
            // LblIntervalDetail
            //
            this.LblIntervalDetail.Location = new System.Drawing.Point(20, 358);
            this.LblIntervalDetail.Size = new System.Drawing.Size(110, 23);
            //
            // IntervalDetailMin
            //
            this.IntervalDetailMin.Location = new System.Drawing.Point(135, 356);
            this.IntervalDetailMin.Size = new System.Drawing.Size(60, 23);
            //
            // uiLabel1
            //
            this.uiLabel1.Location = new System.Drawing.Point(200, 358);
            this.uiLabel1.Size = new System.Drawing.Size(15, 23);
            this.uiLabel1.Text = "-";
            //
            // IntervalDetailMax
            //
            this.IntervalDetailMax.Location = new System.Drawing.Point(220, 356);
            this.IntervalDetailMax.Size = new System.Drawing.Size(60, 23);
            //
            // LblSecond3
            //
            this.LblSecond3.Location = new System.Drawing.Point(290, 358);
            this.LblSecond3.Size = new System.Drawing.Size(100, 23);
            //
            // BtnReset
            //
            this.BtnReset.Location = new System.Drawing.Point(20, 392);
            this.BtnReset.Size = new System.Drawing.Size(150, 28);
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            //
            // LblFilterUrls
            //
            this.LblFilterUrls.Location = new System.Drawing.Point(10, 10);
            this.LblFilterUrls.Size = new System.Drawing.Size(500, 23);
            //
            // FilterUrls
            //
            this.FilterUrls.Location = new System.Drawing.Point(10, 36);
            this.FilterUrls.Size = new System.Drawing.Size(530, 380);
            this.FilterUrls.Multiline = true;
            this.FilterUrls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // FrmImmobilienDerstandardAtSetting
            //
            this.ClientSize = new System.Drawing.Size(580, 500);
            this.Controls.Add(this.Tab1);
            this.Tab1.BringToFront();
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Load += new System.EventHandler(this.FrmImmobilienDerstandardAtSetting_Load);
        }
    }
}
