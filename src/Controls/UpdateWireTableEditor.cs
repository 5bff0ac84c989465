using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Occurrences;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.Nailboard.Controls
{
    /// <summary>
    /// The editor for editing wire tables. Normally the wire tables are automatically placed by the software.
    /// This functionality, however, enables that the table can be edited by the user.
    /// </summary>
    public partial class UpdateWireTableEditor : UserControl, IPropertyBarControlCMD, IPropertyBarControlBase
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public UpdateWireTableEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event raised when the update is requested.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Sets the edited objects; the control is disabled unless all of them are tables.
        /// </summary>
        /// <param name="vals">Edited objects.</param>
        /// <param name="senders">Senders.</param>
        public void SetValue(object[] vals, object[] senders)
        {
            foreach (object o in vals)
            {
                // One object that is not a wire-run or surface-protection table disables the
                // control; an empty array leaves it unchanged.
                if (!(o is OccNWireRunTable) && !(o is OccNSurfProtectionTable))
                {
                    this.Enabled = false;
                    return;
                }
            }
        }

        public bool ReadOnly
        {
            get { return !this.Enabled; }
            // Can only disable: clearing ReadOnly does not re-enable a control that SetValue
            // disabled.
            set { this.Enabled = Enabled && (!value); }
        }

        /// <summary>
        /// Create the relevant command on application of the changed value.
        /// </summary>
        /// <param name="changedobj">Objects changed.</param>
        /// <param name="ctrl">Graphics control.</param>
        /// <returns>Undoable base.</returns>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            List<OccNWireRunTable> wrt = new List<OccNWireRunTable>();
            List<OccNSurfProtectionTable> spt = new List<OccNSurfProtectionTable>();
            foreach (object o in changedobj)
            {
                // An object that is neither table type is ignored.
                if (o is OccNWireRunTable)
                    wrt.Add((OccNWireRunTable)o);
                if (o is OccNSurfProtectionTable)
                    spt.Add((OccNSurfProtectionTable)o);
            }

            FlexNailboard nailboard = null;
            // The nailboard comes from the first table's parent; if both kinds are present, the
            // surface-protection table wins. With no tables, or a parent that is not a
            // FlexNailboard, null is passed on.
            if (wrt.Any())
                nailboard = wrt.First().ParentOrganizer as FlexNailboard;
            if (spt.Any())
                nailboard = spt.First().ParentOrganizer as FlexNailboard;

            // One command covers both table lists, so a single undo step updates every selected
            // table.
            return new CmdN2DUpdateWireTableRaster(nailboard, wrt, spt);

        }

        private void btnUpdateRaster_Click(object sender, EventArgs e)
        {
            // The button changes no value itself; raising ValueChanged makes the property bar call
            // PrepareCommand.
            OnValueChanged();
        }
        /// <summary>
        /// Is called when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Handles the change of the value.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
