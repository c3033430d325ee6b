// Stand-in for the Sunny.UI control library (its package is not served here): plain WinForms
// controls under the names the forms use, an edit dialog with OK and Cancel, and a shared config.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        protected Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 90 };

        public UIEditForm()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            panel.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(panel);
            CancelButton = btnCancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            // Registered first, as the library does, so a form's own Click handler runs after it and may set DialogResult back to None.
            btnOK.Click += (s, a) => DialogResult = DialogResult.OK;
        }
    }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    public class UILabel : Label { }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }
}
