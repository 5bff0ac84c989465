// Stand-in for the studio's global search panel and its type dialog (host, not here): lists the board's occurrences of the chosen kinds whose names match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.StudioCommon
{
    public enum ITEM_TYPE
    {
        ELEMENT,
        GEOMETRIC_ENTITY,
        DRAWING_CKECK_LIST_ALL
    }

    /// <summary>A search mode in the panel's combo.</summary>
    public class SearchedByItem
    {
        public SearchedByItem(ITEM_TYPE type) { Type = type; }

        public ITEM_TYPE Type { get; }

        public override string ToString()
        {
            switch (Type)
            {
                case ITEM_TYPE.GEOMETRIC_ENTITY: return LRS.Instance["SearchedBy_GeometricEntity", "Geometric entity"];
                case ITEM_TYPE.DRAWING_CKECK_LIST_ALL: return LRS.Instance["SearchedBy_DrawingCheckListAll", "Drawing check list (all)"];
                default: return LRS.Instance["SearchedBy_Element", "Element"];
            }
        }
    }

    /// <summary>
    /// The side bar's search panel: a search mode, a text, the kinds to look for and the list of the
    /// organizer's occurrences that match. Derived panels supply the kinds and the per-kind filter.
    /// </summary>
    public abstract class GlobalSearch : UserControl
    {
        private readonly FlexBaseOrganizer _org;
        private readonly TextBox _txtSearch = new TextBox();
        private readonly Button _btnTypes = new Button();
        private readonly Button _btnSearch = new Button();
        private readonly Label _lblTypes = new Label();
        private readonly ListView _lvResults = new ListView();
        private readonly List<BaseOccurrence> _results = new List<BaseOccurrence>();
        private IList _selectedTypes = new List<OCC_TYPE> { OCC_TYPE.ANY };
        private bool _selecting;

        protected ComboBox CmbSearchedBy = new ComboBox();

        public event EventHandler BeforeSearchStart;

        public GlobalSearch()
        {
            Size = new System.Drawing.Size(260, 400);

            Panel top = new Panel { Size = new System.Drawing.Size(260, 90), Dock = DockStyle.Top };
            CmbSearchedBy.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbSearchedBy.SetBounds(4, 4, 252, 21);
            CmbSearchedBy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtSearch.SetBounds(4, 32, 176, 20);
            _txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) RunSearch(); };
            _btnSearch.Text = LRS.Instance["Search", "Search"];
            _btnSearch.SetBounds(184, 30, 72, 23);
            _btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnSearch.Click += (s, e) => RunSearch();
            _btnTypes.Text = LRS.Instance["Types", "Types…"];
            _btnTypes.SetBounds(4, 60, 72, 23);
            _btnTypes.Click += (s, e) => OpenTypes();
            _lblTypes.SetBounds(80, 64, 176, 20);
            _lblTypes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _lblTypes.AutoEllipsis = true;
            top.Controls.AddRange(new Control[] { CmbSearchedBy, _txtSearch, _btnSearch, _btnTypes, _lblTypes });

            ImageList images = new ImageList();
            ImageListStreamer stream = BaseStudioControl.GetImageList16Stream();
            if (stream != null) images.ImageStream = stream;
            _lvResults.SmallImageList = images;
            _lvResults.Dock = DockStyle.Fill;
            _lvResults.View = View.Details;
            _lvResults.FullRowSelect = true;
            _lvResults.MultiSelect = false;
            _lvResults.HideSelection = false;
            _lvResults.Columns.Add(LRS.Instance["Name", "Name"], 150);
            _lvResults.Columns.Add(LRS.Instance["Type", "Type"], 100);
            _lvResults.SelectedIndexChanged += (s, e) =>
            {
                if (!_selecting && _lvResults.SelectedIndices.Count == 1) Choose(_results[_lvResults.SelectedIndices[0]]);
            };

            Controls.Add(_lvResults);
            Controls.Add(top);

            OccType = LoadData();
            ShowSelectedTypes();
        }

        public GlobalSearch(FlexBaseOrganizer org) : this()
        {
            _org = org;
        }

        /// <summary>Every kind the panel offers, as LoadData answered.</summary>
        protected List<OCC_TYPE> OccType { get; private set; }

        /// <summary>The kinds searched for (values of the derived panel's kind enum, or OCC_TYPE); starts as ANY.</summary>
        protected IList SelectedTypes
        {
            get { return _selectedTypes; }
            set
            {
                _selectedTypes = value ?? new List<OCC_TYPE>();
                ShowSelectedTypes();
            }
        }

        public string SearchText
        {
            get { return _txtSearch.Text; }
            set { _txtSearch.Text = value; }
        }

        public IReadOnlyList<BaseOccurrence> Results => _results;

        /// <summary>What the Search button does: lists the occurrences the selected kinds take whose names contain the text.</summary>
        public void RunSearch()
        {
            BeforeSearchStart?.Invoke(this, EventArgs.Empty);

            string text = SearchText.Trim();
            _results.Clear();
            if (_org != null)
            {
                _results.AddRange(_org.GetOrganizerOccurrences().Where(o => UseByType(o)
                    && (text.Length == 0 || (o.Name ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)));
            }

            _lvResults.BeginUpdate();
            _lvResults.Items.Clear();
            foreach (BaseOccurrence occ in _results)
            {
                _lvResults.Items.Add(new ListViewItem(new[] { occ.Name, occ.Type.ToString() }, GetIconIndex(occ.Type)) { Tag = occ });
            }
            _lvResults.EndUpdate();
        }

        /// <summary>What choosing a result does: selects its occurrence on the board.</summary>
        public void SelectResult(int index)
        {
            _selecting = true;
            try
            {
                _lvResults.SelectedItems.Clear();
                _lvResults.Items[index].Selected = true;
            }
            finally
            {
                _selecting = false;
            }
            Choose(_results[index]);
        }

        /// <summary>What the Types button does.</summary>
        public void OpenTypes() => CreateForm();

        protected abstract List<OCC_TYPE> LoadData();

        /// <summary>Prefixes of the kind names; the panel shows the chosen kinds without them.</summary>
        protected abstract string[] GetOccPrefix();

        protected abstract int GetIconIndex(OCC_TYPE type);

        protected abstract void CreateForm();

        protected abstract string GetLRSNamespace();

        protected abstract bool UseByType(BaseOccurrence bo);

        private void Choose(BaseOccurrence occ)
        {
            if (_org == null) return;
            _org.SelectSet.Clear();
            _org.SelectSet.Add(occ);
            _org.HighlightSet.SelectedItem = occ;
            _org.CurrentView.Render();
        }

        private void ShowSelectedTypes()
        {
            string[] prefixes = GetOccPrefix() ?? new string[0];
            _lblTypes.Text = string.Join(", ", _selectedTypes.Cast<object>().Select(kind =>
            {
                string name = kind.ToString();
                string prefix = prefixes.FirstOrDefault(p => name.Length > p.Length && name.StartsWith(p, StringComparison.OrdinalIgnoreCase));
                return LRS.Instance[GetLRSNamespace(), name, prefix == null ? name : name.Substring(prefix.Length)];
            }));
        }
    }

    /// <summary>The dialog that picks the kinds to search for.</summary>
    public class SearchTypeForm<T> : Form where T : struct, Enum
    {
        public SearchTypeForm()
        {
            Text = LRS.Instance["SearchTypes", "Types"];
            Size = new System.Drawing.Size(300, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Items.Dock = DockStyle.Fill;
            Items.View = View.Details;
            Items.CheckBoxes = true;
            Items.HeaderStyle = ColumnHeaderStyle.None;
            Items.Columns.Add("", 240);

            Panel bottom = new Panel { Size = new System.Drawing.Size(284, 36), Dock = DockStyle.Bottom };
            BtnOk.Text = LRS.Instance["OK", "OK"];
            BtnOk.DialogResult = DialogResult.OK;
            BtnOk.SetBounds(124, 6, 75, 23);
            BtnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnCancel.Text = LRS.Instance["Cancel", "Cancel"];
            BtnCancel.DialogResult = DialogResult.Cancel;
            BtnCancel.SetBounds(205, 6, 75, 23);
            BtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bottom.Controls.AddRange(new Control[] { BtnOk, BtnCancel });

            Controls.Add(Items);
            Controls.Add(bottom);
            AcceptButton = BtnOk;
            CancelButton = BtnCancel;
        }

        public ImageListStreamer ImgStreamer { get; set; }

        public Func<OCC_TYPE, int> IconIndexFunct { get; set; }

        /// <summary>One checkable item per kind; each item's Tag is its kind.</summary>
        public ListView Items { get; } = new ListView();

        public Button BtnOk { get; } = new Button();

        public Button BtnCancel { get; } = new Button();

        public void LoadItems(List<T> all, List<T> selected, string lrsNamespace)
        {
            ImageList images = new ImageList();
            if (ImgStreamer != null) images.ImageStream = ImgStreamer;
            Items.SmallImageList = images;

            Items.BeginUpdate();
            Items.Items.Clear();
            foreach (T kind in all)
            {
                ListViewItem item = new ListViewItem(LRS.Instance[lrsNamespace, kind.ToString(), kind.ToString()]) { Tag = kind };
                if (IconIndexFunct != null) item.ImageIndex = IconIndexFunct((OCC_TYPE)(object)kind);
                item.Checked = selected.Contains(kind);
                Items.Items.Add(item);
            }
            Items.EndUpdate();
        }

        /// <summary>The checked kinds, in list order.</summary>
        public List<T> SelectedVals() => Items.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (T)i.Tag).ToList();
    }
}
