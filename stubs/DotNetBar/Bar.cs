// Stand-in for DevComponents DotNetBar's Bar (commercial, not available): a small working replacement on WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A toolbar or a tab host. When it holds DockContainerItems each visible one is a tab (a
    /// checked button on the strip) and only the selected item's Control is shown, filling the
    /// rest of the bar; otherwise its items are tool buttons. The items' controls stay children
    /// of the bar.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        private readonly ToolStrip _strip;
        private DockContainerItem _selected;
        private eTabStripAlignment _dockTabAlignment = eTabStripAlignment.Bottom;
        private bool _initializing;

        public Bar()
        {
            _strip = new ToolStrip();
            _strip.GripStyle = ToolStripGripStyle.Hidden;
            _strip.CanOverflow = true;
            Items = new SubItemsCollection(this);
            Controls.Add(_strip);
        }

        public SubItemsCollection Items { get; }

        public ImageList Images { get; set; }

        public bool RoundCorners { get; set; }

        public Color SingleLineColor { get; set; }

        /// <summary>
        /// Stretch is only stored and does not affect this stub's layout, unlike DotNetBar, where
        /// it makes the bar fill the width of its dock site.
        /// </summary>
        public bool Stretch { get; set; }

        /// <summary>
        /// Style is only stored and nothing in this stub reads it, so the bar is drawn as a plain
        /// WinForms ToolStrip; in DotNetBar it selects the bar's visual style.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }

        public eTabStripAlignment DockTabAlignment
        {
            get { return _dockTabAlignment; }
            set
            {
                _dockTabAlignment = value;
                RefreshItems();
            }
        }

        /// <summary>Index in Items of the selected dock tab, or -1.</summary>
        public int SelectedDockTab
        {
            get { return _selected == null ? -1 : Items.IndexOf(_selected); }
            set
            {
                if (value >= 0 && value < Items.Count && Items[value] is DockContainerItem item)
                    SelectedItem = item;
            }
        }

        internal bool HasDockItems
        {
            get { return Items.OfType<DockContainerItem>().Any(); }
        }

        /// <summary>
        /// The shown tab. Setting a hidden item is ignored; setting null moves to another visible
        /// tab, if there is one.
        /// </summary>
        internal DockContainerItem SelectedItem
        {
            get { return _selected; }
            set
            {
                if (value != null && (!value.Visible || !Items.Contains(value)))
                    return;
                if (value == null)
                    value = Items.OfType<DockContainerItem>().FirstOrDefault(i => i.Visible && i != _selected);
                _selected = value;
                ApplySelection();
            }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            RefreshItems();
        }

        /// <summary>Makes the item's control a child of the bar.</summary>
        internal void AdoptControl(DockContainerItem item)
        {
            if (item?.Control != null && item.Control.Parent != this)
                Controls.Add(item.Control);
            ApplySelection();
        }

        /// <summary>Rebuilds the strip from the items.</summary>
        internal void RefreshItems()
        {
            if (_initializing)
                return;
            bool tabs = HasDockItems;
            _strip.Items.Clear();
            foreach (BaseItem item in Items)
            {
                if (!item.Visible)
                    continue;
                ToolStripButton button = new ToolStripButton(item.Text);
                button.Name = item.Name;
                if (item is ButtonItem buttonItem && buttonItem.Icon != null)
                    button.Image = buttonItem.Icon.ToBitmap();
                BaseItem target = item;
                if (tabs)
                    button.Click += (s, e) => { if (target is DockContainerItem dock) SelectedItem = dock; };
                else
                    button.Click += (s, e) => target.PerformClick();
                button.Tag = item;
                _strip.Items.Add(button);
            }
            _strip.Dock = tabs ? ToDock(_dockTabAlignment) : DockStyle.Top;
            if (tabs && (_selected == null || !_selected.Visible || !Items.Contains(_selected)))
                _selected = Items.OfType<DockContainerItem>().FirstOrDefault(i => i.Visible);
            if (!tabs)
                _selected = null;
            ApplySelection();
        }

        private static DockStyle ToDock(eTabStripAlignment alignment)
        {
            switch (alignment)
            {
                case eTabStripAlignment.Top:
                    return DockStyle.Top;
                case eTabStripAlignment.Left:
                    return DockStyle.Left;
                case eTabStripAlignment.Right:
                    return DockStyle.Right;
                default:
                    return DockStyle.Bottom;
            }
        }

        /// <summary>Checks the selected tab and shows only its control.</summary>
        private void ApplySelection()
        {
            foreach (ToolStripItem button in _strip.Items)
            {
                if (button is ToolStripButton toolButton)
                    toolButton.Checked = toolButton.Tag != null && toolButton.Tag == _selected;
            }
            foreach (DockContainerItem item in Items.OfType<DockContainerItem>())
            {
                if (item.Control != null)
                    item.Control.Visible = item == _selected;
            }
            PerformLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _strip.Font = Font;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_selected?.Control == null || _selected.Control.Parent != this)
                return;
            Rectangle area = ClientRectangle;
            Rectangle strip = _strip.Bounds;
            switch (_strip.Dock)
            {
                case DockStyle.Top:
                    area = Rectangle.FromLTRB(area.Left, strip.Bottom, area.Right, area.Bottom);
                    break;
                case DockStyle.Bottom:
                    area = Rectangle.FromLTRB(area.Left, area.Top, area.Right, strip.Top);
                    break;
                case DockStyle.Left:
                    area = Rectangle.FromLTRB(strip.Right, area.Top, area.Right, area.Bottom);
                    break;
                case DockStyle.Right:
                    area = Rectangle.FromLTRB(area.Left, area.Top, strip.Left, area.Bottom);
                    break;
            }
            _selected.Control.Bounds = area;
        }
    }
}
