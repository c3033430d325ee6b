/*
 * A base form that gives scraper forms a back reference to the menu, an account name and a message
 * dialog.
 */
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmWithCallBack : Form
    {
        public object FrmMenu { get; set; }

        public string Account { get; set; }

        public void ShowSuccessDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text);
        }
    }
}
