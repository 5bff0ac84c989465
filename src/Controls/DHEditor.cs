/*
 * Property-bar control for drawing-header occurrences. SetValue keeps the IDs of every
 * OccNDrawingHeader among the passed values and sets the full-date checkbox from the first one.
 * Clicking Fill raises ValueChanged, and PrepareCommand then turns the stored IDs back into
 * occurrences and builds a CmdN2DFillDH with the checkbox state. Because only IDs are kept, the
 * command gets the instances found at the time it is prepared.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Drawing.Commands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common.LrsSystem;

#endregion

namespace QUADATO.Harness.Nailboard.Controls
{
    public class DHEditor : UserControl, IPropertyBarControlCMD
    {
        public DHEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IDs from the latest SetValue call. The list is cleared on every call, so input without
        /// headers leaves it empty.
        /// </summary>
        private List<string> _occDHs_ID = new List<string>();

        public event System.EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _occDHs_ID.Clear();
            var occDHs = vals.OfType<OccNDrawingHeader>().ToList();

            // With no headers the checkbox keeps its previous state.
            if (!occDHs.Any()) return;
            foreach (var item in occDHs)
            {
                _occDHs_ID.Add(item.ID);
            }

            // Only the first header's flag is shown. For example, headers with true and false show
            // the box checked.
            this.chkFullDate.Checked = occDHs.First().DHFullDate;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // The `as` cast yields null for any ID that no longer resolves to an
            // OccNDrawingHeader.
            var occs = _occDHs_ID.Select(id => QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(id) as OccNDrawingHeader).ToList();
            // The target drawing comes from the first occurrence's parent. It is null if there is
            // none or the parent is not a Flex2DDrawing.
            var drawing = occs.FirstOrDefault()?.ParentOrganizer as QUADATO.Harness.ProjectCore.Flex2DDrawing;
            return new CmdN2DFillDH(drawing, occs , chkFullDate.Checked);
        }

        private void btnFill_Click(object sender, EventArgs e)
        {
            // The button only signals the change, and the command itself is built later in
            // PrepareCommand.
            this.OnValueChanged();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new System.EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            _occDHs_ID = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnFill = new ButtonStd();
            this.chkFullDate = new CheckBoxStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFill
            // 
            this.btnFill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFill.Location = new System.Drawing.Point(4, 24);
            this.langRes1.SetLRSable(this.btnFill, LRSOption.Common);
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(102, 24);
            this.btnFill.TabIndex = 1;
            this.btnFill.Text = "Fill";
            this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // chkFullDate
            // 
            this.chkFullDate.AutoSize = true;
            this.chkFullDate.Location = new System.Drawing.Point(12, 4);
            this.langRes1.SetLRSable(this.chkFullDate, LRSOption.Common);
            this.chkFullDate.Name = "chkFullDate";
            this.chkFullDate.Size = new System.Drawing.Size(78, 17);
            this.chkFullDate.TabIndex = 0;
            this.chkFullDate.Text = "Fill full date";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DHEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // DHEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkFullDate);
            this.Controls.Add(this.btnFill);
            this.langRes1.SetLRSable(this, LRSOption.Common);
            this.Name = "DHEditor";
            this.Size = new System.Drawing.Size(111, 50);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ButtonStd btnFill;
        private CheckBoxStd chkFullDate;
        private LangRes langRes1;
    }
}
