/*
 * A modal dialog for choosing a display configuration from the embedded
 * SelectDisplayConfigurationControl. Selecting a style enables OK, and double-clicking one accepts
 * the dialog at once. The window layout is restored when the form is created and saved on closing,
 * both keyed by the form's type name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.Nailboard.Forms
{
    /// <summary>
    /// Select from the list to apply to the selected object.
    /// </summary>
    public class ApplyDisplayConfigurationForm : Form
    {
        private IContainer components;
        private ButtonX btnCancel;
        private ButtonX btnOk;
        private LangRes langRes1;
        /// <summary>
        /// Public so that the code showing the dialog can reach the selection control.
        /// </summary>
        public SelectDisplayConfigurationControl selectStyleControl;
        private Core.FlexHelpProvider helpProvider1;
        public ApplyDisplayConfigurationForm()
        {
            InitializeComponent();
            // Localized button texts and the background colour are applied only at runtime, not in
            // the designer.
            if (!DesignMode)
            {
                btnCancel.Text = Singleton<LRS>.Instance["Cancel", "Cancel"];
                btnOk.Text = Singleton<LRS>.Instance["OK", "OK"];

                this.BackColor = ControlUtils.GetFormBGColor();
            }
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Also sets the result explicitly, even though the button's DialogResult is set in
            // InitializeComponent.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void selectStyleControl_OnStyleSelected(object sender, GUIDVer styleId)
        {
            btnOk.Enabled = true;
        }

        /// <summary>
        /// A double-click accepts the chosen style in one step, as if OK had been pressed.
        /// </summary>
        private void selectStyleControl_OnStyleSelectedDoubleClick(object sender, GUIDVer styleId)
        {
            btnOk.Enabled = true;
            this.DialogResult = DialogResult.OK;
            Close();
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode)
            {
                UIFormSet.LoadForm(GetType().Name, this);
            }
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Saves the layout before the form closes, whichever button or route closed it.
            UIFormSet.SaveForm(GetType().Name, this);
            base.OnClosing(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.selectStyleControl = new QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 252);
            this.langRes1.SetLRSable(this.btnCancel, LRSOption.Text | LRSOption.Tooltip);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(209, 252);
            this.langRes1.SetLRSable(this.btnOk, LRSOption.Text | LRSOption.Tooltip);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "ApplyDisplayConfigurationForm";
            this.langRes1.Namespace = "Studio";
            this.langRes1.Parent = this;
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, LRSOption.None);
            // 
            // selectStyleControl
            // 
            this.selectStyleControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.selectStyleControl.Location = new System.Drawing.Point(7, 3);
            this.langRes1.SetLRSable(this.selectStyleControl, LRSOption.None);
            this.selectStyleControl.Name = "selectStyleControl";
            this.selectStyleControl.Size = new System.Drawing.Size(416, 240);
            this.selectStyleControl.TabIndex = 10;
            this.selectStyleControl.OnStyleSelected += new QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl.StyleSelectedHandler(this.selectStyleControl_OnStyleSelected);
            this.selectStyleControl.OnStyleSelectedDoubleClick += new QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl.StyleSelectedHandler(this.selectStyleControl_OnStyleSelectedDoubleClick);
            // 
            // ApplyDisplayConfigurationForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(430, 286);
            this.Controls.Add(this.selectStyleControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "NLB_DisplayConfig_Apply.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "NLB_DisplayConfig_Apply.htm");
            this.langRes1.SetLRSable(this, LRSOption.Text | LRSOption.Tooltip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplyDisplayConfigurationForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Apply display config";
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
