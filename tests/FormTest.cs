/*
 * Gives each test a tool form opened with its menu form, a fresh temporary folder for settings and
 * session, and helpers that drive the forms from the test thread. Private fields and buttons are
 * reached by reflection. Modal dialogs and message boxes are handled by timers that poll the open
 * forms, and Pump runs the message loop until a condition holds. Dispose stops the timers before
 * the forms are disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    // Opens the tool window as the menu does, with the session file in a folder of its own.
    public abstract class FormTest : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit builds one instance per test, so each test gets its own
        /// folder.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "obsalin-" + Guid.NewGuid().ToString("N"));
        protected readonly FrmMenu Menu = new FrmMenu();
        protected readonly FrmImmobilienDerstandardAt Tool;
        private readonly System.Collections.Generic.List<System.Windows.Forms.Timer> timers = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

        protected FormTest()
        {
            Directory.CreateDirectory(Folder);
            // Set before the form is created and shown, so whatever the form reads or writes
            // through this variable lands in Folder, which is where SessionFile looks.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Tool = new FrmImmobilienDerstandardAt { FrmMenu = Menu, Account = "tester" };
            Tool.Show();
        }

        protected string SessionFile => Path.Combine(Folder, "Obsalin", FrmImmobilienDerstandardAt.ToolCode + ".json");

        protected static T Get<T>(object owner, string name)
        {
            // Walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class.
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        protected static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        // Acts on the next form that opens (a dialog or a message box) from inside its modal loop.
        protected void WhenOpened(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form == null)
                    return;
                // Stopped before the action runs, so a modal loop opened by the action cannot tick
                // this timer again and act a second time.
                timer.Stop();
                action(form);
            };
            timer.Start();
        }

        // Acts on the next message box that opens.
        protected void WhenMessageShown(Action<Form> action)
        {
            WhenOpened(form => form.GetType().DeclaringType == typeof(MessageBox), action);
        }

        protected static void Pump(Func<bool> done, int timeoutMs = 60000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        public void Dispose()
        {
            timers.ForEach(timer => timer.Dispose());
            Tool.Dispose();
            Menu.Dispose();
        }
    }
}
