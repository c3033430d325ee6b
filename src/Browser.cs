/*
 * A user control filled by a WebView2, with one awaited navigation that ends on
 * NavigationCompleted or after a timeout, whichever comes first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class Browser : UserControl
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

        public Browser()
        {
            Controls.Add(WebView);
        }

        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var completed = new TaskCompletionSource<bool>();
            EventHandler handler = (s, e) => completed.TrySetResult(true);
            // CoreWebView2 must already exist. In the real control it stays null until it has been
            // initialized.
            WebView.CoreWebView2.NavigationCompleted += handler;
            WebView.CoreWebView2.Navigate(url);
            // A timeout is not reported: the method returns normally either way, so callers must
            // check the page themselves.
            await Task.WhenAny(completed.Task, Task.Delay(timeoutMs));
            WebView.CoreWebView2.NavigationCompleted -= handler;
        }
    }
}
