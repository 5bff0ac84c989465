// Stand-in for DevComponents DotNetBar's Wizard (commercial, not available): a small working replacement on WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A wizard: a header with the current page's title and description, the current page, and
    /// Back, Next, Finish and Cancel buttons. With a button state of Auto, Next is enabled and
    /// visible on every page but the last, and Finish is enabled on the last page only.
    /// </summary>
    public class Wizard : UserControl
    {
        private const int PageMargin = 7;

        private readonly Panel _header;
        private readonly Label _title;
        private readonly Label _description;
        private readonly PictureBox _image;
        private readonly FlowLayoutPanel _footer;
        private readonly Button _back;
        private readonly Button _next;
        private readonly Button _finish;
        private readonly Button _cancel;
        private WizardPage _selected;
        private int _headerDescriptionIndent = 16;

        /// <summary>Raised before Next or Back changes the page.</summary>
        public event WizardCancelPageChangeEventHandler WizardPageChanging;

        /// <summary>Raised after the current page has changed.</summary>
        public event WizardPageChangeEventHandler WizardPageChanged;

        /// <summary>Raised by Finish; unless cancelled, a DialogResult the handler gave the form closes it.</summary>
        public event CancelEventHandler FinishButtonClick;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);

            _title = new Label { AutoSize = true, BackColor = Color.Transparent, Font = new Font(Font, FontStyle.Bold) };
            _description = new Label { AutoSize = false, BackColor = Color.Transparent, AutoEllipsis = true };
            _image = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(48, 48), BackColor = Color.Transparent };
            _header = new Panel { Dock = DockStyle.Top, Height = 60, BackColor = Color.White };
            _header.Controls.Add(_title);
            _header.Controls.Add(_description);
            _header.Controls.Add(_image);
            _header.Resize += (s, e) => LayoutHeader();

            _back = NewButton("< Back", (s, e) => Navigate(-1));
            _next = NewButton("Next >", (s, e) => Navigate(1));
            _finish = NewButton("Finish", (s, e) => Finish());
            _cancel = NewButton("Cancel", (s, e) => CancelWizard());
            _footer = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                Height = 40,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(4, 6, 4, 4),
                WrapContents = false
            };
            _footer.Controls.Add(_cancel);
            _footer.Controls.Add(_finish);
            _footer.Controls.Add(_next);
            _footer.Controls.Add(_back);

            Controls.Add(_footer);
            Controls.Add(_header);
            UpdateState();
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, Size = new Size(80, 24), UseVisualStyleBackColor = true };
            button.Click += click;
            return button;
        }

        public WizardPageCollection WizardPages { get; }

        public Button BackButton
        {
            get { return _back; }
        }

        public Button NextButton
        {
            get { return _next; }
        }

        public Button FinishButton
        {
            get { return _finish; }
        }

        public Button CancelButton
        {
            get { return _cancel; }
        }

        /// <summary>
        /// The current page. Setting a page of the wizard shows it and raises WizardPageChanged
        /// (not WizardPageChanging: it cannot be refused).
        /// </summary>
        public WizardPage SelectedPage
        {
            get { return _selected; }
            set
            {
                if (value == null || value == _selected || !WizardPages.Contains(value))
                    return;
                WizardPage old = _selected;
                ShowPage(value);
                WizardPageChanged?.Invoke(this, new WizardPageChangeEventArgs(old, value));
            }
        }

        public string CancelButtonText
        {
            get { return _cancel.Text; }
            set { _cancel.Text = value; }
        }

        public int FinishButtonTabIndex
        {
            get { return _finish.TabIndex; }
            set { _finish.TabIndex = value; }
        }

        public ElementStyle HeaderStyle { get; } = new ElementStyle();

        public ElementStyle FooterStyle { get; } = new ElementStyle();

        public Font HeaderCaptionFont
        {
            get { return _title.Font; }
            set
            {
                _title.Font = value;
                LayoutHeader();
            }
        }

        public Font HeaderDescriptionFont
        {
            get { return _description.Font; }
            set
            {
                _description.Font = value;
                LayoutHeader();
            }
        }

        public int HeaderDescriptionIndent
        {
            get { return _headerDescriptionIndent; }
            set
            {
                _headerDescriptionIndent = value;
                LayoutHeader();
            }
        }

        public Image HeaderImage
        {
            get { return _image.Image; }
            set { _image.Image = value; }
        }

        public Size HeaderImageSize
        {
            get { return _image.Size; }
            set
            {
                _image.Size = value;
                LayoutHeader();
            }
        }

        /// <summary>
        /// Stored only in this stub: no Help button is ever added to the footer, whereas
        /// DotNetBar's wizard shows a Help button when this is true.
        /// </summary>
        public bool HelpButtonVisible { get; set; }

        /// <summary>Stored only.</summary>
        public string LicenseKey { get; set; } = "";

        /// <summary>Stored only.</summary>
        public eWizardLook Look { get; set; }

        internal void Attach(WizardPage page)
        {
            page.Wizard = this;
            page.Visible = false;
            if (page.Parent != this)
                Controls.Add(page);
            if (_selected == null)
                ShowPage(page);
            else
                UpdateState();
        }

        internal void Detach(WizardPage page)
        {
            if (WizardPages.Contains(page))
                return;
            page.Wizard = null;
            if (page.Parent == this)
                Controls.Remove(page);
            if (page == _selected)
            {
                _selected = null;
                if (WizardPages.Count > 0)
                {
                    ShowPage(WizardPages[0]);
                    return;
                }
            }
            UpdateState();
        }

        private void ShowPage(WizardPage page)
        {
            _selected = page;
            foreach (WizardPage other in WizardPages)
                other.Visible = other == page;
            UpdateState();
            PerformLayout();
        }

        /// <summary>Next (+1) or Back (-1): asks WizardPageChanging, then goes to the page it gives back.</summary>
        private void Navigate(int step)
        {
            int index = WizardPages.IndexOf(_selected);
            int target = index + step;
            if (index < 0 || target < 0 || target >= WizardPages.Count)
                return;
            WizardPage old = _selected;
            WizardCancelPageChangeEventArgs args = new WizardCancelPageChangeEventArgs(old, WizardPages[target]);
            WizardPageChanging?.Invoke(this, args);
            if (args.Cancel || args.NewPage == null || !WizardPages.Contains(args.NewPage))
                return;
            WizardPage page = args.NewPage;
            if (page == old)
                return;
            ShowPage(page);
            WizardPageChanged?.Invoke(this, new WizardPageChangeEventArgs(old, page));
        }

        private void Finish()
        {
            CancelEventArgs args = new CancelEventArgs();
            FinishButtonClick?.Invoke(this, args);
            if (args.Cancel)
                return;
            Form form = FindForm();
            if (form != null && form.DialogResult != DialogResult.None && !form.Modal)
                form.Close();
        }

        private void CancelWizard()
        {
            Form form = FindForm();
            if (form == null)
                return;
            form.DialogResult = DialogResult.Cancel;
            if (!form.Modal)
                form.Close();
        }

        private static bool Resolve(eWizardButtonState state, bool auto)
        {
            return state == eWizardButtonState.Auto ? auto : state == eWizardButtonState.True;
        }

        /// <summary>Shows the current page's header texts and the button states.</summary>
        internal void UpdateState()
        {
            int index = WizardPages.IndexOf(_selected);
            bool last = index == WizardPages.Count - 1;
            if (_selected == null)
            {
                _title.Text = "";
                _description.Text = "";
                _back.Enabled = _next.Enabled = _finish.Enabled = false;
            }
            else
            {
                _title.Text = _selected.PageTitle;
                _description.Text = _selected.PageDescription;
                _back.Enabled = index > 0;
                _next.Visible = Resolve(_selected.NextButtonVisible, !last);
                _next.Enabled = Resolve(_selected.NextButtonEnabled, !last);
                _finish.Enabled = Resolve(_selected.FinishButtonEnabled, last);
            }
            // Only BackColor is taken from HeaderStyle and FooterStyle here, and only when it is
            // set; DotNetBar's wizard paints the header and footer from the whole element style,
            // including gradient and border settings.
            if (!HeaderStyle.BackColor.IsEmpty)
                _header.BackColor = HeaderStyle.BackColor;
            if (!FooterStyle.BackColor.IsEmpty)
                _footer.BackColor = FooterStyle.BackColor;
            LayoutHeader();
        }

        private void LayoutHeader()
        {
            if (_title == null || _description == null || _image == null)
                return;
            int right = _header.ClientSize.Width - 8;
            if (_image.Image != null)
            {
                _image.Location = new Point(right - _image.Width, Math.Max(0, (_header.Height - _image.Height) / 2));
                right = _image.Left - 8;
            }
            _image.Visible = _image.Image != null;
            _title.Location = new Point(10, 8);
            _description.Location = new Point(10 + _headerDescriptionIndent, _title.Bottom + 4);
            _description.Size = new Size(Math.Max(0, right - _description.Left), Math.Max(0, _header.Height - _description.Top - 2));
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateState();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_header == null || _footer == null)
                return;
            Rectangle area = Rectangle.FromLTRB(PageMargin, _header.Bottom + PageMargin, ClientSize.Width - PageMargin, _footer.Top - PageMargin);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            foreach (WizardPage page in WizardPages)
            {
                if (page.Bounds != area)
                    page.Bounds = area;
            }
        }
    }
}
