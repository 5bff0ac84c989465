// Stand-in for the studio's actions and action controls (host, not here): an action is a named,
// enablable command the studio window shows as a menu item or tool button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATO.Harness.Common.Actions
{
    public enum ActionAccess { None, Global }

    public class Action : Component
    {
        private bool _enabled = true;

        public Action() { }
        public Action(IContainer container) { container?.Add(this); }

        public object CParent { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public string HelpTopic { get; set; }
        public string MappedAction { get; set; }
        public bool GlobalShortCut { get; set; }
        public Keys ShortCut { get; set; }
        public ActionAccess ShortCutAccess { get; set; }
        public event EventHandler Execute;
        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Runs the action's handler, as a click on its menu item or button does.</summary>
        public void DoExecute()
        {
            if (Enabled) Execute?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A list of actions attached to a control.</summary>
    public class ActionList : Component, ISupportInitialize
    {
        public List<Action> Actions { get; } = new List<Action>();
        public Control Parent { get; set; }
        public bool Enabled { get; set; } = true;
        public void SetAction(object item, Action action) { }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace QUADATO.Harness.Primitives.ActionControls
{
    using QUADATO.Harness.Common.Actions;

    /// <summary>How the studio window shows an action: its menu group and name.</summary>
    public abstract class ActionControlBase
    {
        private bool _checked;

        protected ActionControlBase(Action action, string group, string name, bool isChecked = false)
        {
            Action = action;
            Group = group;
            Name = name;
            _checked = isChecked;
        }

        public Action Action { get; }
        public string Group { get; }
        public string Name { get; }
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class ActionControlButton : ActionControlBase
    {
        public ActionControlButton(Action action, string group, string name) : base(action, group, name) { }
    }

    /// <summary>One of a group of tools, of which one is checked.</summary>
    public class ActionControlRadio : ActionControlBase
    {
        public ActionControlRadio(Action action, string group, string name) : base(action, group, name) { }
    }

    public class ActionControlCheck : ActionControlBase
    {
        public ActionControlCheck(Action action, string group, string name, bool isChecked) : base(action, group, name, isChecked) { }
    }
}
