/*
 * Provides the fixture for these cases: `Studio` opens the example's studio window on a fresh
 * sample project, and `Dialogs` answers modal dialogs from a WinForms timer. A `Studio` builds the
 * project, makes it current, shows the window, opens one board and pumps pending messages;
 * disposing closes the document, then the window. `Dialogs.Answer` must be called before the
 * action that shows the dialog, because showing it blocks the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Example;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Tests
{
    /// <summary>The example's studio window with its sample project, opened as the example does.</summary>
    public sealed class Studio : IDisposable
    {
        /// <summary>
        /// A static constructor runs once per application domain, so the save-as handler is
        /// registered once for all cases.
        /// </summary>
        static Studio()
        {
            Singleton<EventProvider>.Instance.Register(NamedEvents.StudioEntitySaveAs, StudioWindow.OnSaveAs);
        }

        public Studio(int board = 0, bool readOnly = false)
        {
            Project = SampleProject.Create();
            // `CurrentProject` is static, so each new `Studio` replaces the previous one's
            // project.
            FlexProject.CurrentProject = Project;
            Window = new StudioWindow(Project);
            Window.Show();
            Doc = Window.Open(Project.Nailboards[board], readOnly);
            // Pending window messages are processed so the opened document is ready before any
            // assert.
            Application.DoEvents();
        }

        public FlexProject Project { get; }
        public StudioWindow Window { get; }
        public DocNailboard Doc { get; private set; }
        /// <summary>
        /// The cast throws if the open document's data source is not a nailboard.
        /// </summary>
        public FlexNailboard Board => (FlexNailboard)Doc.FlexDataSource;

        /// <summary>The window's menu item of an action.</summary>
        public ToolStripMenuItem Menu(string name) => Window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Name == name);

        public void Dispose()
        {
            // The document is closed before the window is disposed; the closing case relies on
            // this to see the board released.
            Window.CloseDocument();
            Window.Dispose();
        }
    }

    /// <summary>Answers the next modal dialog as a user would, from a WinForms timer.</summary>
    public static class Dialogs
    {
        public static void Answer(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The newest visible modal form is taken; until one appears, the tick returns and
                // the timer keeps polling.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                // The timer stops and is disposed before `act` runs, so it cannot fire again; a
                // nested `Answer` inside `act` starts its own timer.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Searches all descendants and returns null when no control has the name.
        /// </summary>
        public static Control Find(Control parent, string name)
            => parent.Controls.Find(name, true).FirstOrDefault();

        /// <summary>Clicks the dialog's button with the given text.</summary>
        public static void Click(Form form, string text)
            => AllControls(form).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>
        /// Recursive pre-order walk: each control comes before its own children.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }
}
