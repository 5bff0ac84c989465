using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Example
{
    /// <summary>The studio's part: a main window that opens a nailboard document and shows its actions.</summary>
    public class StudioWindow : Form
    {
        private readonly FlexProject _project;
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly ToolStrip _tools = new ToolStrip();

        public StudioWindow(FlexProject project)
        {
            _project = project;
            Size = new Size(1200, 800);
            UI = new BaseUIProvider();
            // The studio registers its property-bar editors by occurrence type.
            UI.PropertyEditors[typeof(OccNDrawingHeader)] = () => new DHEditor();
            UI.PropertyEditors[typeof(OccNWireRunTable)] = () => new UpdateWireTableEditor();
            UI.PropertyEditors[typeof(OccNSurfProtectionTable)] = () => new UpdateWireTableEditor();
            Controls.Add(_tools);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
        }

        public BaseUIProvider UI { get; }
        public DocNailboard Document { get; private set; }

        /// <summary>The studio's Save As: the board takes the new name and is written.</summary>
        public static void OnSaveAs(object sender, EPEventArg e)
        {
            if (e.Args.Length == 2 && e.Args[0] is FlexNailboard board)
            {
                board.Name = (string)e.Args[1];
                e.Result = board.Write() ? FlexEventResult.Processed : FlexEventResult.Failed;
            }
        }

        /// <summary>Opens a board in a document, through the studio's lifecycle.</summary>
        public DocNailboard Open(FlexNailboard board, bool readOnly = false)
        {
            CloseDocument();
            board.IsOpened = true;
            board.IsOpenAsReadOnly = readOnly;
            DocNailboard doc = new DocNailboard(UI, false) { Dock = DockStyle.Fill };
            doc.FlexDataSource = board;
            Controls.Add(doc);
            doc.BringToFront();
            doc.OpenDocument(readOnly);
            doc.DocumentNameChanged += (s, e) => Text = doc.DocumentName;
            Text = doc.DocumentName;
            Document = doc;
            BuildMenus(doc.ExposedActions);
            return doc;
        }

        public void CloseDocument()
        {
            if (Document == null) return;
            Controls.Remove(Document);
            Document.CloseDocument();
            Document = null;
        }

        /// <summary>New Nailboard: the wizard on new inputs; on OK the board is created, and opened when asked.</summary>
        public void NewNailboard()
        {
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs("Nailboard " + (_project.Nailboards.Count + 1), _project, _project.Variant);
            using (WizNewNailboard wizard = new WizNewNailboard(inputs, null))
            {
                if (wizard.ShowDialog(this) != DialogResult.OK) return;
                FlexNailboard board = SampleProject.CreateBoard(_project, wizard.NailboardInputs);
                if (wizard.OpenPromptly) Open(board);
            }
        }

        /// <summary>The studio's settings dialog: a copy of the document's settings; OK makes it the actual document's, announces it and stores it.</summary>
        public void EditSettings()
        {
            ICloneable copy = (ICloneable)Document.FlexDataSettings.Clone();
            using (Form dialog = new Form { Text = "Settings", Size = new Size(400, 450), StartPosition = FormStartPosition.CenterParent })
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                dialog.Controls.Add(new PropertyGrid { SelectedObject = copy, Dock = DockStyle.Fill });
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
            }
            StudioSettings.Instance.ActualDocument = copy;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.StudioSettingsChangeEvent, this);
            Document.FlexDataSettings = copy;
        }

        private void BuildMenus(IEnumerable<ActionControlBase> actions)
        {
            _menu.Items.Clear();
            _tools.Items.Clear();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add(new ToolStripMenuItem("New Nailboard…", null, (s, e) => NewNailboard()));
            file.DropDownItems.Add(new ToolStripMenuItem("Settings…", null, (s, e) => EditSettings()));
            _menu.Items.Add(file);
            foreach (IGrouping<string, ActionControlBase> group in actions.GroupBy(a => a.Group))
            {
                ToolStripMenuItem menu = group.Key == "File" ? file : new ToolStripMenuItem(group.Key);
                if (menu != file) _menu.Items.Add(menu);
                foreach (ActionControlBase control in group)
                {
                    menu.DropDownItems.Add(Item(new ToolStripMenuItem(), control));
                    if (control is ActionControlRadio || control is ActionControlCheck) _tools.Items.Add(Item(new ToolStripButton(), control));
                }
            }
        }

        private static ToolStripItem Item(ToolStripItem item, ActionControlBase control)
        {
            item.Text = control.Action.Text;
            item.Name = control.Name;
            item.ToolTipText = control.Action.ToolTipText;
            item.Enabled = control.Action.Enabled;
            item.Click += (s, e) =>
            {
                // A check action's control flips its tick when clicked, before the action runs.
                if (control is ActionControlCheck) control.Checked = !control.Checked;
                control.Action.DoExecute();
            };
            control.Action.EnabledChanged += (s, e) => item.Enabled = control.Action.Enabled;
            if (item is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = control.Checked;
                control.CheckedChanged += (s, e) => menuItem.Checked = control.Checked;
            }
            else if (item is ToolStripButton button)
            {
                button.Checked = control.Checked;
                control.CheckedChanged += (s, e) => button.Checked = control.Checked;
            }
            return item;
        }
    }
}
