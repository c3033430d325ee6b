/*
 * The main window. Each click on its button opens a new scraper form owned by the menu, passing
 * the menu itself and the Windows user name. The label shows a lead count that scraper forms can
 * set.
 */
using System;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmMenu : Form
    {
        private readonly Label LblDataCount = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public FrmMenu()
        {
            var btnOpen = new Button { Dock = DockStyle.Top, Height = 40, Text = FrmImmobilienDerstandardAt.ToolName };
            // Show(this) makes the menu the owner, so the scraper form stays above it and closes
            // with it.
            btnOpen.Click += (s, e) => new FrmImmobilienDerstandardAt { FrmMenu = this, Account = Environment.UserName }.Show(this);
            Controls.Add(LblDataCount);
            // Added last so that it docks first. The Fill label then takes only the space left
            // below the button, instead of covering it.
            Controls.Add(btnOpen);
            Text = "Obsalin";
            ClientSize = new System.Drawing.Size(320, 120);
        }

        public void UpdateDataCount(string account, string count)
        {
            // UpdateDataCount("user1", "12") shows "user1: 12 leads".
            LblDataCount.Text = account + ": " + count + " leads";
        }
    }
}
