// Stand-in for the WebView2 browser and WebView2.DevTools.Dom (the WebView2 runtime cannot run or
// be had here): pages load into HtmlAgilityPack documents, XPath runs on them, and scripts run in
// Jint against elements that show the members the forms' scripts read.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using HtmlAgilityPack;
using Jint;
using Jint.Native;
using Jint.Native.Function;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public string Source { get; private set; } = "";

        public HtmlDocument Document { get; private set; } = new HtmlDocument();

        public event EventHandler NavigationCompleted;

        /// <summary>
        /// In this stub the page loads synchronously and NavigationCompleted is raised before
        /// Navigate returns. The real control navigates asynchronously and raises the event later.
        /// </summary>
        public void Navigate(string url)
        {
            var document = new HtmlDocument();
            try
            {
                var uri = new Uri(url);
                Source = uri.AbsoluteUri;
                if (uri.IsFile)
                    document.Load(uri.LocalPath);
                else
                    document = new HtmlWeb().Load(uri);
            }
            catch (Exception)
            {
                Source = url;
            }
            Document = document;
            NavigationCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private readonly TextBox address = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        /// <summary>
        /// Exists as soon as the control is constructed in this stub. In the real WebView2 it is
        /// null until EnsureCoreWebView2Async completes.
        /// </summary>
        public CoreWebView2 CoreWebView2 { get; } = new CoreWebView2();

        public WebView2()
        {
            Controls.Add(text);
            Controls.Add(address);
            address.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    CoreWebView2.Navigate(address.Text);
            };
            CoreWebView2.NavigationCompleted += (s, e) =>
            {
                address.Text = CoreWebView2.Source;
                text.Text = HtmlEntity.DeEntitize(CoreWebView2.Document.DocumentNode.InnerText);
            };
        }
    }
}

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        public WebView2DevToolsContext(CoreWebView2 core)
        {
            this.core = core;
        }

        /// <summary>
        /// Returns at once, with null when nothing matches, where the library waits for a matching
        /// element to appear.
        /// </summary>
        public Task<HtmlElement> WaitForXPathAsync(string xpath)
        {
            return Task.FromResult(XPath(xpath).FirstOrDefault());
        }

        public Task<HtmlElement[]> XPathAsync(string xpath)
        {
            return Task.FromResult(XPath(xpath));
        }

        private HtmlElement[] XPath(string xpath)
        {
            return new HtmlElement(core.Document.DocumentNode, core.Source).XPathAsync(xpath).Result;
        }
    }

    public class HtmlElement
    {
        private readonly HtmlNode node;
        private readonly string page;

        public HtmlElement(HtmlNode node, string page)
        {
            this.node = node;
            this.page = page;
        }

        public Task<HtmlElement[]> XPathAsync(string xpath)
        {
            var nodes = node.SelectNodes(xpath);
            return Task.FromResult(nodes == null ? new HtmlElement[0] : nodes.Select(n => new HtmlElement(n, page)).ToArray());
        }

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            return EvaluateFunctionAsync<object>(script, args);
        }

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            var engine = new Engine();
            var value = string.IsNullOrWhiteSpace(script) ? JsValue.Undefined : engine.Evaluate("(" + script + "\n)");
            if (value is Function)
            {
                var arguments = new[] { this }.Concat(args).Select(a => a is HtmlElement element ? new Js(element.node, page) : a).ToArray();
                value = engine.Invoke(value, new Js(node, page), arguments);
            }
            var result = value.ToObject();
            return Task.FromResult(result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T)));
        }

        // The element as a page script sees it.
        private class Js
        {
            private readonly HtmlNode node;
            private readonly string page;

            public Js(HtmlNode node, string page)
            {
                this.node = node;
                this.page = page;
            }

            public string innerText => HtmlEntity.DeEntitize(node.InnerText);

            public string textContent => innerText;

            public Js parentElement => node.ParentNode?.NodeType == HtmlNodeType.Element ? new Js(node.ParentNode, page) : null;

            public string href => node.Attributes["href"] == null ? null : new Uri(new Uri(page), node.Attributes["href"].Value).AbsoluteUri;

            public JsStyle style => new JsStyle { backgroundImage = Regex.Match(node.GetAttributeValue("style", ""), @"background-image\s*:\s*([^;]+)").Groups[1].Value.Trim() };

            // The page shows as text only: there is no caret or scroll position for focus to move.
            public void focus()
            {
            }
        }

        private class JsStyle
        {
            public string backgroundImage { get; set; }
        }
    }
}
