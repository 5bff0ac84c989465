// Stand-in for small studio services (host, not here): message boxes, the progress form, the
// name dialog, form settings, IoC, debug windows and markers the module imports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Core.Controls
{
    /// <summary>The studio's message box: a plain form with the text of a key and its buttons.</summary>
    public static class FlexMessageBox
    {
        public enum Type { Info, Warning, Error }
        public enum Buttons { Ok, OKCancel, YesNo }

        public static DialogResult Info(string ns, string key, params object[] args) => Show(Type.Info, Buttons.Ok, ns, key, args);
        public static DialogResult Error(string ns, string key, params object[] args) => Show(Type.Error, Buttons.Ok, ns, key, args);
        public static DialogResult Warning(Buttons buttons, string ns, string key, params object[] args) => Show(Type.Warning, buttons, ns, key, args);

        public static DialogResult ShowText(Type type, string text) => ShowText(type, Buttons.Ok, text);

        public static DialogResult ShowText(Type type, Buttons buttons, string text)
        {
            using (Form form = new Form { Text = type.ToString(), Name = "FlexMessageBox", ClientSize = new Size(360, 110), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, ShowInTaskbar = false })
            {
                form.Controls.Add(new Label { Name = "Text", Text = text, Left = 10, Top = 10, Width = 340, Height = 55 });
                DialogResult[] results = buttons == Buttons.Ok ? new[] { DialogResult.OK }
                    : buttons == Buttons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel } : new[] { DialogResult.Yes, DialogResult.No };
                for (int i = 0; i < results.Length; i++)
                {
                    form.Controls.Add(new Button { Text = results[i].ToString(), Name = results[i].ToString(), DialogResult = results[i], Left = 180 + i * 90, Top = 75 });
                }
                return form.ShowDialog();
            }
        }

        private static DialogResult Show(Type type, Buttons buttons, string ns, string key, object[] args)
            => ShowText(type, buttons, string.Format(LRS.Instance[ns, key, key], args));
    }
}

namespace QUADATO.Harness.Primitives.Forms
{
    public delegate object ProgressHandler(params object[] data);

    /// <summary>Shows a text while it runs its worker; answers the worker's result.</summary>
    public class ProgressForm : Form
    {
        public ProgressForm()
        {
            ClientSize = new Size(300, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public object Run(string text, ProgressHandler worker, IWin32Window owner = null, params object[] data)
        {
            Text = text;
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Show(owner);
            Application.DoEvents();
            try
            {
                return worker(data);
            }
            finally
            {
                Hide();
            }
        }
    }
}

namespace QUADATO.Harness.AppCore.FormsCommon
{
    /// <summary>Asks for a new entity name, refusing an empty one or one whose file is in the folder.</summary>
    public class NewEntityName : Form
    {
        private readonly string _folder;
        private readonly string _extension;
        private readonly string _existsKey;

        public NewEntityName(string proposedPath, string existsKey)
        {
            _folder = Path.GetDirectoryName(proposedPath);
            _extension = Path.GetExtension(proposedPath);
            _existsKey = existsKey;
            Text = LRS.Instance["Studio", "NewName", "New name"];
            ClientSize = new Size(320, 80);
            NameBox = new TextBox { Name = "NameBox", Text = Path.GetFileNameWithoutExtension(proposedPath), Left = 10, Top = 10, Width = 300 };
            Button ok = new Button { Text = "OK", Name = "OK", Left = 150, Top = 45 };
            Button cancel = new Button { Text = "Cancel", Name = "Cancel", DialogResult = DialogResult.Cancel, Left = 235, Top = 45 };
            ok.Click += (s, e) =>
            {
                string name = NameBox.Text.Trim();
                if (name.Length == 0)
                    QUADATO.Harness.Core.Controls.FlexMessageBox.Error("Studio", "EmptyName");
                else if (File.Exists(Path.Combine(_folder, name + _extension)))
                    QUADATO.Harness.Core.Controls.FlexMessageBox.Error("Studio", _existsKey, name);
                else
                    DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { NameBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public TextBox NameBox { get; }

        public string GetName() => NameBox.Text.Trim();
    }
}

namespace QUADATO.Harness.AppCore
{
    /// <summary>Remembers a form's size and place by name.</summary>
    public static class UIFormSet
    {
        private static readonly Dictionary<string, Rectangle> _bounds = new Dictionary<string, Rectangle>();

        public static void LoadForm(string name, Form form)
        {
            if (_bounds.TryGetValue(name, out Rectangle bounds)) form.Bounds = bounds;
        }

        public static void SaveForm(string name, Form form)
        {
            _bounds[name] = form.Bounds;
        }
    }
}

namespace QUADATO.Harness.Core
{
    public class FlexHelpProvider : HelpProvider
    {
    }
}

namespace QUADATO.Harness.Core.Utils
{
    public static class Utils
    {
        public static bool HasFocusWithChildren(Control control) => control != null && control.ContainsFocus;
    }
}

namespace QUADATO.Harness.Common.IoC
{
    /// <summary>A plain type-and-key registry.</summary>
    public static class SimpleIoCContainer
    {
        private static readonly Dictionary<(Type, string), object> _items = new Dictionary<(Type, string), object>();

        public static void Register(Type type, string key, object instance) => _items[(type, key)] = instance;
        public static void DeRegister(Type type, string key) => _items.Remove((type, key));
        public static object Resolve(Type type, string key) => _items.TryGetValue((type, key), out object o) ? o : null;
    }
}

namespace QUADATO.Harness.Common.Uvp
{
    public enum UVPEnvironment { Nailboard }
}

namespace QUADATO.Harness.API.Plugins.Core
{
    public enum HpDModule { None, Nailboard }
}

namespace QUADATO.Harness.Common.StringComparer
{
    public static class StringComparer
    {
        /// <summary>Compares texts with their numbers by value: H2 before H10.</summary>
        public static IComparer<string> TextNumberComparer_Default() => new TextNumberComparer();

        private class TextNumberComparer : IComparer<string>
        {
            public int Compare(string a, string b)
            {
                string[] pa = System.Text.RegularExpressions.Regex.Split(a ?? "", @"(\d+)");
                string[] pb = System.Text.RegularExpressions.Regex.Split(b ?? "", @"(\d+)");
                for (int i = 0; i < Math.Min(pa.Length, pb.Length); i++)
                {
                    int c = i % 2 == 1 ? decimal.Parse(pa[i]).CompareTo(decimal.Parse(pb[i])) : string.Compare(pa[i], pb[i], StringComparison.CurrentCultureIgnoreCase);
                    if (c != 0) return c;
                }
                return pa.Length.CompareTo(pb.Length);
            }
        }
    }
}

namespace QUADATO.Harness.Core.Settings.Settings
{
    /// <summary>The studio's debug mode: off unless the studio starts with it on.</summary>
    public static class RedPillMod
    {
        public static bool IsActive { get; set; }
    }
}

namespace QUADATO.Harness.ProjectCore.StudioDocuments
{
    public static class Log
    {
        public static List<string> Lines { get; } = new List<string>();
        public static void Write(string text) => Lines.Add(text);
    }
}

namespace QUADATO.Harness.AppCore.Shared
{
    /// <summary>Names of text keys.</summary>
    public enum LRSItems
    {
        Nailboard,
        SureUpdateNailboard,
        SelElCfgForUpdNotExists
    }
}

namespace QUADATO.Harness.AppCore.Forms
{
    /// <summary>The studio's entity picker of a board, registered by the board's ID.</summary>
    public interface IfrmSelectEntity<T>
    {
    }
}

namespace QUADATO.Harness.AppCore.FormsDebug
{
    /// <summary>Debug window listing an organizer's occurrences (plain).</summary>
    public class RelationViewer : Form
    {
        public void LoadOcc(QUADATO.Harness.ProjectCore.FlexBaseOrganizer organizer)
        {
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            list.Items.AddRange(organizer.GetOrganizerOccurrences().Select(o => (object)$"{o.Name} ({o.Type})").ToArray());
            Controls.Add(list);
        }
    }
}

namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher
{
    /// <summary>Debug window of an organizer's relations (plain), one per organizer.</summary>
    public class RelationGrapher : Form
    {
        private static readonly Dictionary<QUADATO.Harness.ProjectCore.FlexBaseOrganizer, RelationGrapher> _instances = new Dictionary<QUADATO.Harness.ProjectCore.FlexBaseOrganizer, RelationGrapher>();

        public static RelationGrapher GetInstance(QUADATO.Harness.ProjectCore.FlexBaseOrganizer organizer, bool create = true)
        {
            if (!_instances.TryGetValue(organizer, out RelationGrapher grapher) && create)
            {
                _instances[organizer] = grapher = new RelationGrapher { Text = organizer.Name };
                grapher.FormClosed += (s, e) => _instances.Remove(organizer);
            }
            return grapher;
        }
    }
}

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IReloadByEntityControl
    {
        void ReloadControlsByEntity();
    }
}

namespace QUADATO.Harness.Core.Occurrences
{
    /// <summary>The module imports this namespace of the studio; nothing of it is used.</summary>
    public static class CoreOccurrences
    {
    }
}

namespace QUADATO.Harness.Primitives
{
    /// <summary>The module imports this namespace of the studio; nothing of it is used.</summary>
    public static class PrimitivesRoot
    {
    }
}
