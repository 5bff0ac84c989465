// Stand-in for the studio's FileChooser (QUADATO.Harness.Primitives, not available): a path box with a browse button, on WinForms.
using System;
using System.IO;
using System.Windows.Forms;

namespace QUADATO.Harness.Primitives.Browsers
{
    /// <summary>
    /// A path text box and a "..." button that picks a file with an OpenFileDialog. PathChanged is
    /// raised whenever Path changes, by typing, browsing or code.
    /// </summary>
    public class FileChooser : UserControl
    {
        private readonly TextBox _text;
        private readonly Button _browse;

        public event EventHandler PathChanged;

        public FileChooser()
        {
            _browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 28, UseVisualStyleBackColor = true };
            _browse.Click += (s, e) => Browse();
            _text = new TextBox { Dock = DockStyle.Fill };
            _text.TextChanged += (s, e) => PathChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(_text);
            Controls.Add(_browse);
            Height = _text.PreferredHeight;
        }

        public string Path
        {
            get { return _text.Text; }
            set { _text.Text = value ?? ""; }
        }

        public bool ReadOnly
        {
            get { return _text.ReadOnly; }
            set { _text.ReadOnly = value; }
        }

        public string Filter { get; set; } = "";

        /// <summary>Folder the dialog opens in when Path names no existing folder.</summary>
        public string InitialPath { get; set; } = "";

        /// <summary>File name the dialog proposes.</summary>
        public string DefaultName { get; set; } = "";

        public string DefaultExt { get; set; } = "";

        public bool CheckFileExists { get; set; }

        public bool CheckPathExists { get; set; }

        /// <summary>Shows the file dialog, as the "..." button does; a chosen file becomes Path.</summary>
        public void Browse()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Filter ?? "";
                dialog.CheckFileExists = CheckFileExists;
                dialog.CheckPathExists = CheckPathExists;
                dialog.DefaultExt = DefaultExt ?? "";
                dialog.FileName = DefaultName ?? "";
                dialog.InitialDirectory = StartFolder();
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Path = dialog.FileName;
            }
        }

        private string StartFolder()
        {
            try
            {
                string folder = string.IsNullOrEmpty(Path) ? null : System.IO.Path.GetDirectoryName(Path);
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                    return folder;
            }
            catch (ArgumentException)
            {
            }
            return InitialPath ?? "";
        }
    }
}
