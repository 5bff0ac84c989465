// Stand-in for DevComponents DotNetBar's bar items (commercial, not available): a small working replacement on WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>An item shown by a Bar: a tool button or a dock tab.</summary>
    public abstract class BaseItem : Component
    {
        private string _text = "";
        private bool _visible = true;

        public event EventHandler Click;
        public event EventHandler VisibleChanged;

        public string Name { get; set; } = "";

        /// <summary>The bar that holds the item, or null.</summary>
        public Bar Bar { get; internal set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                Bar?.RefreshItems();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                Bar?.RefreshItems();
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises Click as a user's click on the item does.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A tool button of a Bar.</summary>
    public class ButtonItem : BaseItem
    {
        private Icon _icon;

        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                Bar?.RefreshItems();
            }
        }
    }

    /// <summary>A tab of a Bar; the tab shows the item's Control.</summary>
    public class DockContainerItem : BaseItem
    {
        private Control _control;

        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                Bar?.AdoptControl(this);
            }
        }

        /// <summary>True when the item is its bar's current tab; setting true shows the tab.</summary>
        public bool Selected
        {
            get { return Bar != null && Bar.SelectedItem == this; }
            set
            {
                if (Bar == null)
                    return;
                if (value)
                    Bar.SelectedItem = this;
                else if (Bar.SelectedItem == this)
                    Bar.SelectedItem = null;
            }
        }
    }

    /// <summary>The items of a Bar; adding or removing one updates the bar.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Bar _owner;

        internal SubItemsCollection(Bar owner)
        {
            _owner = owner;
        }

        public void AddRange(IEnumerable<BaseItem> items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Bar = _owner;
            _owner.AdoptControl(item as DockContainerItem);
            _owner.RefreshItems();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            this[index].Bar = null;
            base.SetItem(index, item);
            item.Bar = _owner;
            _owner.AdoptControl(item as DockContainerItem);
            _owner.RefreshItems();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Bar = null;
            base.RemoveItem(index);
            _owner.RefreshItems();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
                item.Bar = null;
            base.ClearItems();
            _owner.RefreshItems();
        }
    }
}
