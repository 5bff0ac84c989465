namespace QUADATO.Harness.Nailboard.Controls
{
    partial class SelectDisplayConfigurationControl
    {
        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbChooseDisplayConfiguration;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxStyleGrid;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDisplayConfigurationControl));
            this.lbChooseDisplayConfiguration = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.flxStyleGrid = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flxStyleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbChooseDisplayConfiguration
            // 
            this.lbChooseDisplayConfiguration.AutoSize = true;
            this.lbChooseDisplayConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbChooseDisplayConfiguration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbChooseDisplayConfiguration.Location = new System.Drawing.Point(8, 8);
            this.langRes1.SetLRSable(this.lbChooseDisplayConfiguration, QUADATO.Harness.Common.LrsSystem.LRSOption.Yes);
            this.lbChooseDisplayConfiguration.Name = "lbChooseDisplayConfiguration";
            this.lbChooseDisplayConfiguration.Size = new System.Drawing.Size(117, 15);
            this.lbChooseDisplayConfiguration.TabIndex = 9;
            this.lbChooseDisplayConfiguration.Text = "Choose nailboard style:";
            // 
            // flxStyleGrid
            // 
            this.flxStyleGrid.AllowDeselect = false;
            this.flxStyleGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxStyleGrid.AllowEditing = false;
            this.flxStyleGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxStyleGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.flxStyleGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxStyleGrid.ColumnInfo = "3,0,0,0,0,90,Columns:";
            this.flxStyleGrid.ExtendLastCol = true;
            this.flxStyleGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxStyleGrid.Location = new System.Drawing.Point(8, 32);
            this.langRes1.SetLRSable(this.flxStyleGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.No);
            this.flxStyleGrid.Name = "flxStyleGrid";
            this.flxStyleGrid.Rows.Count = 10;
            this.flxStyleGrid.Rows.DefaultSize = 18;
            this.flxStyleGrid.Rows.Fixed = 0;
            this.flxStyleGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxStyleGrid.Size = new System.Drawing.Size(576, 240);
            this.flxStyleGrid.StyleInfo = resources.GetString("flxStyleGrid.StyleInfo");
            this.flxStyleGrid.TabIndex = 0;
            this.flxStyleGrid.SelChange += new System.EventHandler(this.flxStyleGrid_SelChange);
            this.flxStyleGrid.DoubleClick += new System.EventHandler(this.flxStyleGrid_DoubleClick);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "SelectStyleControl";
            this.langRes1.Namespace = "Nailboard";
            this.langRes1.Parent = this;
            // 
            // SelectDisplayConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbChooseDisplayConfiguration);
            this.Controls.Add(this.flxStyleGrid);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Yes);
            this.Name = "SelectDisplayConfigurationControl";
            this.Size = new System.Drawing.Size(591, 281);
            ((System.ComponentModel.ISupportInitialize)(this.flxStyleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
