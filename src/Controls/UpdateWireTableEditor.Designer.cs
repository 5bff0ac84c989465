namespace QUADATO.Harness.Nailboard.Controls
{
    partial class UpdateWireTableEditor
    {
        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnUpdateRaster;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUpdateRaster = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdateRaster
            // 
            this.btnUpdateRaster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateRaster.Location = new System.Drawing.Point(4, 0);
            this.langRes1.SetLRSable(this.btnUpdateRaster, QUADATO.Harness.Common.LrsSystem.LRSOption.Yes);
            this.btnUpdateRaster.Name = "btnUpdateRaster";
            this.btnUpdateRaster.Size = new System.Drawing.Size(102, 24);
            this.btnUpdateRaster.TabIndex = 1;
            this.btnUpdateRaster.Text = "Update";
            this.btnUpdateRaster.Click += new System.EventHandler(this.btnUpdateRaster_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "UpdateWireTableEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // UpdateWireTableEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUpdateRaster);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Yes);
            this.Name = "UpdateWireTableEditor";
            this.Size = new System.Drawing.Size(111, 26);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
