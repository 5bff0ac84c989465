/*
 * Lists the harness data sources that feed a nailboard in a grid. Each row shows harness name,
 * designer name and designer modification time, coloured black when up to date and orange-red when
 * stale. InitiateContent rebuilds the rows and fills the status, last-update,
 * electrical-configuration and display-configuration fields. A 2500 ms timer then calls
 * UpdateContent, which recolours the existing rows, recomputes the overall status and raises
 * StatusChanged on every call. Each row's UserData holds the source's reported object ID, which
 * links rows to nailboard occurrences for selection, hover highlighting and removal; Add and
 * Remove change the sources, run an update command under a progress form, then rebuild the grid.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util.BaseControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.Nailboard.Controls
{
    /// <summary>
    /// Reloading by entity only re-runs UpdateContent, so it never adds or removes rows; only
    /// InitiateContent changes the row set.
    /// </summary>
    public class NvgSources : UserControl, IReloadByEntityControl
    {
        //--------- Notifications ------------
        public delegate void StatusChangedHandler(object sender, EventArgs<bool> uptodate);
        ///<Summary>
        /// Is fired when the status of the common and local propertie on the tab changes
        ///</Summary>
        public event StatusChangedHandler StatusChanged;
        //-------End of Notifications ---------

        private CtrlNailboard _ctrlNailboard;

        /// <summary>
        /// Nailboard whose data sources are listed; the full constructor also caches its Project in
        /// _project.
        /// </summary>
        private FlexNailboard _nailboard;
        private FlexProject _project;
        /// <summary>
        /// Executes the nailboard update command in UpdateNailboardProgress; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private CommandInvoker _invoker = null;

        /// <summary>
        /// Written only by InitiateContent; UpdateContent works from its own local flag and leaves
        /// this field unchanged.
        /// </summary>
        private bool _uptodate = true;

        private IContainer components;
        private ImageList imlToolbar;
        private LangRes langRes1;
        private Bar barHarnessSource;
        private TextBoxX txtLastUpdatedN;
        private ButtonItem btnAdd;
        private ButtonItem btnRemove;
        private FlexFlexGrid srcsGrid;
        private ButtonItem btnArrange;
        private Timer tmrUpdate;
        private TextBoxX txtStatus;
        private LabelX lblStatus;
        private LabelX lblLastNailboardUpdate;
        private TextBoxX txtConfiguration;
        private LabelX lblConfiguration;
        private GroupBoxStd grpNailboardProps;
        private TextBoxX txtCurrentStyle;
        private LabelX lblCurrentDisplayConfiguration;

        /// <summary>
        /// Just for desiner surface.
        /// </summary>
        public NvgSources()
        {
            // Leaves _nailboard, _project and _invoker null, fills no rows and does not start the
            // timer.
            InitializeComponent();
            Singleton<LRS>.Instance.Load(langRes1);
        }

        /// <summary>
        /// The nailboard must be non-null because its Project is read at once. Fields are set
        /// before InitializeComponent and InitiateContent, which read them, and the timer starts
        /// last so its first tick sees a filled grid.
        /// </summary>
        public NvgSources(FlexNailboard nailboard, CommandInvoker invoker, CtrlNailboard ctrlNailboard)
        {
            this._nailboard = nailboard;
            this._project = _nailboard.Project;
            this._invoker = invoker;
            this._ctrlNailboard = ctrlNailboard;
            this.InitializeComponent();
            Singleton<LRS>.Instance.Load(this.langRes1);

            this.grpNailboardProps.Load2007Style();
            this.InitiateContent();
            this.tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// Setting false stops the periodic UpdateContent calls; ReloadControlsByEntity still
        /// refreshes on demand.
        /// </summary>
        public bool UpdateData
        {
            get { return this.tmrUpdate.Enabled; }
            set { this.tmrUpdate.Enabled = value; }
        }

        public void InitiateContent()
        {
            // Starts at 1 because row 0 is the header row kept by the grid (Rows.Count = 1 in
            // InitializeComponent).
            int i = 1;
            _uptodate = true;

            // Drops every data row but keeps the header, so the loop below appends rows from index
            // 1 onward.
            srcsGrid.Rows.RemoveRange(1, srcsGrid.Rows.Count - 1);

            foreach (IDataSource source in this._nailboard.NailboardDataSources.GetSources())
            {
                // Maps designer IDs to dates for this harness. The dictionary must hold at least
                // one entry, since First throws on an empty sequence.
                Dictionary<string, DateTime> designers = this._nailboard.NailboardDataSources.HarnessWorks[source.ReportedObjectID];
                string designerID = designers.Keys.First();
                string designerName = this._nailboard.NailboardDataSources.GetDesignerName(designerID);
                string harnessName = this._nailboard.NailboardDataSources.GetHarnessName(source.ReportedObjectID);

                var designer = (FlexDesigner)SelfControler<FlexBaseOrganizer>.FindInstance(designerID);
                // LastModified and the localized "not found" text both go into column 2. A missing
                // designer colours the row orange-red but leaves the overall status up to date.
                string designerModified = designer != null ? designer.CommonProps.LastModified.ToString() : Singleton<LRS>.Instance["Studio", "NotFound", "LRS:not found!"];

                this.srcsGrid.Rows.Add();

                this.srcsGrid[i, 0] = harnessName;
                this.srcsGrid[i, 1] = designerName;
                this.srcsGrid[i, 2] = designerModified;
                this.srcsGrid.Rows[i].UserData = source.ReportedObjectID;

                if (designer != null)
                {
                    // Falls back to the data sources' LastUpdated when the designer dictionary
                    // holds no date.
                    DateTime designerRun2DDate = _nailboard.NailboardDataSources.LastUpdated;

                    if (designers.Values.Count > 0)
                    {
                        designerRun2DDate = designers.Values.First();
                    }

                    // Builds a snapshot whose date is the one recorded for this designer, so
                    // IsUpToDate is judged against that date. Example: designers {D1: 10:00} gives
                    // prevState with designer D1 and date 10:00.
                    var prevState = new NBSource(source.ReportedObjectID, string.Empty, DerivationSourceDataType.Model, designerID, string.Empty, DerivationSourceDataType.MechanicalData, string.Empty, ArrangeType.Imposed, designerRun2DDate);

                    if (Flex2DDrawing.IsUpToDate(prevState))
                    {
                        this.srcsGrid.Rows[i].StyleNew.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        this.srcsGrid.Rows[i].StyleNew.ForeColor = System.Drawing.Color.OrangeRed;
                        // As in UpdateContent, only a stale source with an existing designer makes
                        // the board out of date.
                        _uptodate = false;
                    }
                }
                else
                {
                    this.srcsGrid.Rows[i].StyleNew.ForeColor = System.Drawing.Color.OrangeRed;
                }

                i++;
            }


            // The overall status shown here comes from the rows above; the next UpdateContent tick
            // recomputes it.
            this.txtStatus.ForeColor = this._uptodate ? Color.Green : Color.Red;
            this.txtStatus.Text = this._uptodate ? Singleton<LRS>.Instance["UpToDate", "UpToDate"] : Singleton<LRS>.Instance["OutOfDate", "OutOfDate"];

            // Formatted with DateTime.ToString, so the text follows the current culture.
            this.txtLastUpdatedN.Text = this._nailboard.NailboardDataSources.LastUpdated.ToString();

            // Stays empty when the variant is null or none of its configurations has the stored
            // ID; a null ID shows the localized "all configurations" text instead.
            string configName = "";
            if (this._nailboard.NailboardDataSources.ElectricalConfigurationID != null)
            {
                FlexVariant variant = _nailboard.Project.GetVariant(this._nailboard);

                if (variant != null)
                {
                    foreach (ElectricConfiguration conf in variant.ElConfigurations)
                    {
                        if (conf.Id == _nailboard.NailboardDataSources.ElectricalConfigurationID)
                        {
                            // Example: Name "Base" and PartName "P1" give "Base [P1]".
                            configName = string.Concat(conf.Name, " [", conf.PartName, "]");
                            break;
                        }
                    }
                }
            }
            else
            {
                configName = Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"];
            }
            this.txtConfiguration.Text = configName;

            // When no display configuration is set, the box keeps whatever text it already had.
            if (_nailboard.CurrentDisplayConfiguration != null)
                this.txtCurrentStyle.Text = _nailboard.CurrentDisplayConfiguration.Name;
        }

        /// <summary>
        /// Refreshes rows in place. Each row is matched to a source by comparing ReportedObjectID
        /// with its UserData in a linear search, so one call costs rows × sources comparisons. A
        /// row whose source was removed gets a null ndSource and keeps its last colour and text.
        /// </summary>
        public void UpdateContent()
        {
            bool uptodate = true;

            foreach (Row row in this.srcsGrid.Rows)
            {
                IDataSource ndSource = null;

                foreach (IDataSource nds in _nailboard.NailboardDataSources.GetSources())
                {
                    if (nds.ReportedObjectID == row.UserData as string)
                    {
                        ndSource = nds;
                        break;
                    }
                }

                FlexDesigner designer = Flex2DDrawing.GetDesigner(ndSource);

                if (ndSource != null)
                {
                    if (!Flex2DDrawing.IsUpToDate(ndSource))
                    {
                        row.StyleNew.ForeColor = System.Drawing.Color.OrangeRed;

                        if (designer != null)
                        {
                            uptodate = false;
                        }

                        // Column 2 is refreshed only for stale rows, showing the designer's
                        // current LastModified or the "not found" text.
                        row[2] = designer != null ? designer.CommonProps.LastModified.ToString() : Singleton<LRS>.Instance["Studio", "NotFound", "LRS:not found!"];
                    }
                    else
                    {
                        row.StyleNew.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }

            // StatusChanged is raised on every call, whether or not the status differs from the
            // last tick, so subscribers get an event every 2.5 s.
            if (!uptodate)
            {
                this.OnStatusChanged(false);
                this.txtStatus.ForeColor = System.Drawing.Color.Red;
                this.txtStatus.Text = Singleton<LRS>.Instance["OutOfDate", "OutOfDate"];
            }
            else
            {
                this.OnStatusChanged(true);
                this.txtStatus.ForeColor = System.Drawing.Color.Green;
                this.txtStatus.Text = Singleton<LRS>.Instance["UpToDate", "UpToDate"];
            }

            // Compares before assigning so the text box is not rewritten on every tick.
            if (_nailboard.CurrentDisplayConfiguration != null && this.txtCurrentStyle.Text != _nailboard.CurrentDisplayConfiguration.Name)
                this.txtCurrentStyle.Text = _nailboard.CurrentDisplayConfiguration.Name;
        }

        private void OnStatusChanged(bool uptodate)
        {
            if (StatusChanged != null)
                StatusChanged(this, new EventArgs<bool>(uptodate));
        }

        /// <summary>
        /// ProgressForm.Run runs UpdateNailboardProgress with the parent form as owner. Any
        /// exception from disposing the progress form is caught and ignored.
        /// </summary>
        private void UpdateNailboard()
        {
            ProgressForm progress = new ProgressForm();

            progress.Run(Singleton<LRS>.Instance["Nailboard", "NailUpdate", "NailUpdate"], UpdateNailboardProgress, ParentForm);

            try
            {
                progress.Dispose();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The objs argument is not read; the method returns null once the command has run through
        /// the invoker.
        /// </summary>
        private object UpdateNailboardProgress(object[] objs)
        {
            this._invoker.ExecuteCommand(new CmdN2DUpdateNailboard(_nailboard));
            return null;
        }

        /// <summary>
        /// Mirrors the grid's row selection into the nailboard's SelectSet.
        /// </summary>
        private void srcsGrid_SelChange(object sender, EventArgs e)
        {
            if (_nailboard.SelectSet == null)
                return;

            // Suppressing notifications stops Clear and each Add from firing; a single
            // OnSelectionChanged follows the loop.
            this._nailboard.SelectSet.RaiseSelChanged = false;
            this._nailboard.SelectSet.Clear();

            // Skips header row 0. Rows whose ID has no occurrence, or that SelectSet.CanSelect
            // rejects, are left out of the selection.
            for (int i = 1; i < this.srcsGrid.Rows.Count; i++)
            {
                if (srcsGrid.Selection.ContainsRow(i))
                {
                    if (this.srcsGrid.Rows[i].UserData != null)
                    {
                        string nailID = this.srcsGrid.Rows[i].UserData.ToString();
                        OccBaseNailWork nail = this._nailboard.GetOccurrenceByIDW(nailID);

                        if (nail != null && this._nailboard.SelectSet.CanSelect(nail, false))
                        {
                            this._nailboard.SelectSet.Add(nail);
                        }
                        nail = null;
                    }
                }
            }
            this._nailboard.SelectSet.RaiseSelChanged = true;
            this._nailboard.SelectSet.OnSelectionChanged();
            this._nailboard.CurrentView.Render();
        }

        /// <summary>
        /// Highlights on the board the occurrence behind the hovered row. Header and unknown rows
        /// leave the highlight set empty.
        /// </summary>
        private void srcsGrid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (this._nailboard.HighlightSet == null)
                return;

            this._nailboard.HighlightSet.RaiseSelChanged = false;
            this._nailboard.HighlightSet.Clear();
            var row = this.srcsGrid.Rows[e.Row];
            if (row.UserData != null)
            {
                string nailID = row.UserData.ToString();
                OccBaseNailWork nail = this._nailboard.GetOccurrenceByIDW(nailID);

                if (nail != null)
                {
                    this._nailboard.HighlightSet.Clear();
                    this._nailboard.HighlightSet.SelectedItem = nail;
                }
            }
            this._nailboard.HighlightSet.RaiseSelChanged = true;
            this._nailboard.HighlightSet.OnSelectionChanged();
            this._nailboard.CurrentView.Render();
        }

        /// <summary>
        /// Clears the highlight without suppressing notifications, then raises one change and
        /// redraws.
        /// </summary>
        private void srcsGrid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            if (this._nailboard.HighlightSet == null)
                return;

            this._nailboard.HighlightSet.Clear();
            this._nailboard.HighlightSet.OnSelectionChanged();
            this._nailboard.CurrentView.Render();
        }

        /// <summary>
        /// Splits the selected rows by whether an occurrence still exists for the row's ID. Those
        /// IDs go to RemoveNailboardSources; IDs with no occurrence only have their data source
        /// entry removed by ID.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> nails = new List<string>();
            List<string> deletedNails = new List<string>();

            foreach (Row row in srcsGrid.Rows)
            {
                if (row.Selected)
                {
                    OccBaseNailWork nail = this._nailboard.GetOccurrenceByIDW(row.UserData.ToString());
                    if (nail != null)
                    {
                        nails.Add(nail.ID);
                    }
                    else
                    {
                        deletedNails.Add(row.UserData.ToString());
                    }

                }
            }

            // Nothing selected shows an info message and changes nothing.
            if (nails.Count() == 0 && deletedNails.Count == 0)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.Info, FlexMessageBox.Buttons.Ok, Singleton<LRS>.Instance["Nailboard", "SelectHarnessToRemove", "Select harness to remove."]);
                return;
            }

            // Answering No leaves the nailboard and grid untouched.
            if (FlexMessageBox.ShowText(FlexMessageBox.Type.Info, FlexMessageBox.Buttons.YesNo, Singleton<LRS>.Instance["Nailboard", "SelectedHarnessWillBeRemoved", "Selected harness will be removed. Continue?"]) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            this._nailboard.RemoveNailboardSources(nails);

            foreach (string deletedNailID in deletedNails)
            {
                this._nailboard.NailboardDataSources.RemoveHarnessSourceByID(deletedNailID);
            }

            // The order matters: the update command runs first, then the grid is rebuilt from the
            // changed sources, the view is redrawn and the owning control refreshes its arrange
            // type.
            this.UpdateNailboard();

            this.InitiateContent();
            this._nailboard.CurrentView.Render();
            this._ctrlNailboard.UpdateArrangeType();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var variant = _project.GetVariant(this._nailboard);
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(this._project.Name, _project, variant);
            // Describes the sources already on the board; the wizard gets it through SetAddMode
            // and the harness arranger gets it through its constructor.
            var toAdd = this._nailboard.GenerateNailboardInputsFromDataSources();

            FlexDesigner designer = null;

            WizNewNailboard wiz = new WizNewNailboard(inputs, designer);
            wiz.SetAddMode(toAdd);
            HarnessArranger harnArranger = new HarnessArranger(this._nailboard, toAdd);
            WireEndArranger wireEndArranger = new WireEndArranger(this._nailboard);

            // Collects the IDs of harnesses already on the board and hands them to
            // LockHarnessByIDW before the wizard opens.
            var arrangedHarnessIDs = new List<string>();
            foreach (var item in toAdd.Harnesses)
            {
                arrangedHarnessIDs.Add(item.Key);
            }
            harnArranger.LockHarnessByIDW(arrangedHarnessIDs);

            if (wiz.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Runs only when the wizard returns OK and AddNaiboardSources reports success;
                // otherwise the grid and board are left as they were.
                if (this._nailboard.AddNaiboardSources(inputs))
                {
                    this.UpdateNailboard();

                    this.InitiateContent();

                    // Wire ends are arranged before harnesses, then the view is redrawn and
                    // fitted.
                    wireEndArranger.Arrange();
                    harnArranger.Arrange();

                    this._nailboard.CurrentView.Render();
                    this._nailboard.CurrentView.Fit();
                }
            }
            // Runs even when the wizard is cancelled or adding fails.
            this._ctrlNailboard.UpdateArrangeType();
        }

        /// <summary>
        /// Handler for the Arrange button, which InitializeComponent hides. It renders after each
        /// arranger and fits once at the end.
        /// </summary>
        private void btnArrange_Click(object sender, EventArgs e)
        {
            new WireEndArranger(this._nailboard).Arrange();
            this._nailboard.CurrentView.Render();

            new HarnessArranger(this._nailboard, this._nailboard.GenerateNailboardInputsFromDataSources()).Arrange();
            this._nailboard.CurrentView.Render();

            this._nailboard.CurrentView.Fit();
        }

        /// <summary>
        /// Fires every 2500 ms while UpdateData is true.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            this.UpdateContent();
        }

        #region IReloadByEntityControl Members

        public void ReloadControlsByEntity()
        {
            this.UpdateContent();
        }
        #endregion

        /// <summary>
        /// Disposes the container holding the image list, language resource and timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the toolbar docks at the top, the grid fills the middle and the
        /// status group docks at the bottom. The grid's columns come from a resource string.
        /// ListBox selection mode gives the row-based selection that btnRemove_Click and
        /// srcsGrid_SelChange read.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NvgSources));
            this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
            this.langRes1 = new LangRes(this.components);
            this.barHarnessSource = new DevComponents.DotNetBar.Bar();
            this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnRemove = new DevComponents.DotNetBar.ButtonItem();
            this.btnArrange = new DevComponents.DotNetBar.ButtonItem();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.srcsGrid = new FlexFlexGrid();
            this.grpNailboardProps = new GroupBoxStd();
            this.txtCurrentStyle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblCurrentDisplayConfiguration = new DevComponents.DotNetBar.LabelX();
            this.txtConfiguration = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtStatus = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblConfiguration = new DevComponents.DotNetBar.LabelX();
            this.txtLastUpdatedN = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblLastNailboardUpdate = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHarnessSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcsGrid)).BeginInit();
            this.grpNailboardProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlToolbar
            // 
            this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
            this.langRes1.SetLRSable(this.imlToolbar, LRSOption.Translate);
            this.imlToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlToolbar.Images.SetKeyName(0, "16_LayersManager.ico");
            this.imlToolbar.Images.SetKeyName(1, "16_SortOccs2Layers.ico");
            this.imlToolbar.Images.SetKeyName(2, "16_DefaultLayer.ico");
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "NvgSources";
            this.langRes1.Namespace = "Nailboard";
            this.langRes1.Parent = this;
            // 
            // barHarnessSource
            // 
            this.barHarnessSource.AccessibleDescription = "";
            this.barHarnessSource.AccessibleName = "";
            this.barHarnessSource.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barHarnessSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.barHarnessSource.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.barHarnessSource.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barHarnessSource.Images = this.imlToolbar;
            this.barHarnessSource.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAdd,
            this.btnRemove,
            this.btnArrange});
            this.barHarnessSource.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.barHarnessSource, LRSOption.Translate);
            this.barHarnessSource.Name = "barHarnessSource";
            this.barHarnessSource.RoundCorners = false;
            this.barHarnessSource.SingleLineColor = System.Drawing.Color.Transparent;
            this.barHarnessSource.Size = new System.Drawing.Size(336, 25);
            this.barHarnessSource.Stretch = true;
            this.barHarnessSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barHarnessSource.TabIndex = 32;
            this.barHarnessSource.TabStop = false;
            this.barHarnessSource.Tag = "";
            this.barHarnessSource.Text = "bar1";
            // 
            // btnAdd
            // 
            this.btnAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAdd.Icon")));
            this.langRes1.SetLRSable(this.btnAdd, LRSOption.Translate);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRemove.Icon")));
            this.langRes1.SetLRSable(this.btnRemove, LRSOption.Translate);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnArrange
            // 
            this.langRes1.SetLRSable(this.btnArrange, LRSOption.None);
            this.btnArrange.Name = "btnArrange";
            this.btnArrange.Text = "Arrange";
            this.btnArrange.Visible = false;
            this.btnArrange.Click += new System.EventHandler(this.btnArrange_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 2500;
            this.langRes1.SetLRSable(this.tmrUpdate, LRSOption.Translate);
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // srcsGrid
            // 
            this.srcsGrid.AllowDeselect = true;
            this.srcsGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.srcsGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.srcsGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.srcsGrid.ColumnInfo = resources.GetString("srcsGrid.ColumnInfo");
            this.srcsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srcsGrid.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.srcsGrid.ExtendLastCol = true;
            this.srcsGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.srcsGrid.Location = new System.Drawing.Point(0, 25);
            this.langRes1.SetLRSable(this.srcsGrid, LRSOption.Translate);
            this.srcsGrid.Name = "srcsGrid";
            this.srcsGrid.Rows.Count = 1;
            this.srcsGrid.Rows.DefaultSize = 17;
            this.srcsGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.srcsGrid.Size = new System.Drawing.Size(336, 142);
            this.srcsGrid.TabIndex = 35;
            this.srcsGrid.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.srcsGrid_MouseEnterCell);
            this.srcsGrid.MouseLeaveCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.srcsGrid_MouseLeaveCell);
            this.srcsGrid.SelChange += new System.EventHandler(this.srcsGrid_SelChange);
            // 
            // grpNailboardProps
            // 
            this.grpNailboardProps.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpNailboardProps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpNailboardProps.Controls.Add(this.txtCurrentStyle);
            this.grpNailboardProps.Controls.Add(this.lblCurrentDisplayConfiguration);
            this.grpNailboardProps.Controls.Add(this.txtConfiguration);
            this.grpNailboardProps.Controls.Add(this.txtStatus);
            this.grpNailboardProps.Controls.Add(this.lblConfiguration);
            this.grpNailboardProps.Controls.Add(this.txtLastUpdatedN);
            this.grpNailboardProps.Controls.Add(this.lblLastNailboardUpdate);
            this.grpNailboardProps.Controls.Add(this.lblStatus);
            this.grpNailboardProps.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpNailboardProps.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpNailboardProps.DrawTitleBox = false;
            this.grpNailboardProps.Location = new System.Drawing.Point(0, 167);
            this.langRes1.SetLRSable(this.grpNailboardProps, LRSOption.Translate);
            this.grpNailboardProps.Name = "grpNailboardProps";
            this.grpNailboardProps.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpNailboardProps.Size = new System.Drawing.Size(336, 183);
            this.grpNailboardProps.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpNailboardProps.Style.BackColorGradientAngle = 90;
            this.grpNailboardProps.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpNailboardProps.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNailboardProps.Style.BorderBottomWidth = 1;
            this.grpNailboardProps.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpNailboardProps.Style.BorderLeftWidth = 1;
            this.grpNailboardProps.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNailboardProps.Style.BorderRightWidth = 1;
            this.grpNailboardProps.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNailboardProps.Style.BorderTopWidth = 1;
            this.grpNailboardProps.Style.CornerDiameter = 4;
            this.grpNailboardProps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpNailboardProps.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpNailboardProps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpNailboardProps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpNailboardProps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpNailboardProps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpNailboardProps.TabIndex = 36;
            // 
            // txtCurrentStyle
            // 
            this.txtCurrentStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrentStyle.BackColor = System.Drawing.SystemColors.Control;
            this.txtCurrentStyle.Border.Class = "TextBoxBorder";
            this.txtCurrentStyle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCurrentStyle.ButtonCustom.Tooltip = "";
            this.txtCurrentStyle.ButtonCustom2.Tooltip = "";
            this.txtCurrentStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtCurrentStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCurrentStyle.Location = new System.Drawing.Point(11, 151);
            this.langRes1.SetLRSable(this.txtCurrentStyle, LRSOption.ExceptText);
            this.txtCurrentStyle.Name = "txtCurrentStyle";
            this.txtCurrentStyle.ReadOnly = true;
            this.txtCurrentStyle.Size = new System.Drawing.Size(314, 20);
            this.txtCurrentStyle.TabIndex = 12;
            // 
            // lblCurrentDisplayConfiguration
            // 
            this.lblCurrentDisplayConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentDisplayConfiguration.AutoSize = true;
            this.lblCurrentDisplayConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentDisplayConfiguration.Location = new System.Drawing.Point(11, 136);
            this.langRes1.SetLRSable(this.lblCurrentDisplayConfiguration, LRSOption.Translate);
            this.lblCurrentDisplayConfiguration.Name = "lblCurrentDisplayConfiguration";
            this.lblCurrentDisplayConfiguration.Size = new System.Drawing.Size(108, 15);
            this.lblCurrentDisplayConfiguration.TabIndex = 11;
            this.lblCurrentDisplayConfiguration.Text = "Display configuration:";
            // 
            // txtConfiguration
            // 
            this.txtConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfiguration.BackColor = System.Drawing.SystemColors.Control;
            this.txtConfiguration.Border.Class = "TextBoxBorder";
            this.txtConfiguration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtConfiguration.ButtonCustom.Tooltip = "";
            this.txtConfiguration.ButtonCustom2.Tooltip = "";
            this.txtConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtConfiguration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtConfiguration.Location = new System.Drawing.Point(11, 98);
            this.langRes1.SetLRSable(this.txtConfiguration, LRSOption.ExceptText);
            this.txtConfiguration.Name = "txtConfiguration";
            this.txtConfiguration.ReadOnly = true;
            this.txtConfiguration.Size = new System.Drawing.Size(314, 20);
            this.txtConfiguration.TabIndex = 10;
            // 
            // txtStatus
            // 
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.BackColor = System.Drawing.SystemColors.Control;
            this.txtStatus.Border.Class = "TextBoxBorder";
            this.txtStatus.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStatus.ButtonCustom.Tooltip = "";
            this.txtStatus.ButtonCustom2.Tooltip = "";
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtStatus.ForeColor = System.Drawing.Color.Green;
            this.txtStatus.Location = new System.Drawing.Point(11, 17);
            this.langRes1.SetLRSable(this.txtStatus, LRSOption.ExceptText);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(314, 20);
            this.txtStatus.TabIndex = 7;
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfiguration.AutoSize = true;
            this.lblConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConfiguration.Location = new System.Drawing.Point(11, 83);
            this.langRes1.SetLRSable(this.lblConfiguration, LRSOption.Translate);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(119, 15);
            this.lblConfiguration.TabIndex = 9;
            this.lblConfiguration.Text = "Electrical Configuration:";
            // 
            // txtLastUpdatedN
            // 
            this.txtLastUpdatedN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLastUpdatedN.Border.Class = "TextBoxBorder";
            this.txtLastUpdatedN.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLastUpdatedN.ButtonCustom.Tooltip = "";
            this.txtLastUpdatedN.ButtonCustom2.Tooltip = "";
            this.txtLastUpdatedN.Location = new System.Drawing.Point(11, 57);
            this.langRes1.SetLRSable(this.txtLastUpdatedN, LRSOption.ExceptText);
            this.txtLastUpdatedN.Name = "txtLastUpdatedN";
            this.txtLastUpdatedN.ReadOnly = true;
            this.txtLastUpdatedN.Size = new System.Drawing.Size(314, 20);
            this.txtLastUpdatedN.TabIndex = 5;
            // 
            // lblLastNailboardUpdate
            // 
            this.lblLastNailboardUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastNailboardUpdate.AutoSize = true;
            this.lblLastNailboardUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastNailboardUpdate.Location = new System.Drawing.Point(11, 43);
            this.langRes1.SetLRSable(this.lblLastNailboardUpdate, LRSOption.Translate);
            this.lblLastNailboardUpdate.Name = "lblLastNailboardUpdate";
            this.lblLastNailboardUpdate.Size = new System.Drawing.Size(113, 15);
            this.lblLastNailboardUpdate.TabIndex = 8;
            this.lblLastNailboardUpdate.Text = "Last Nailboard update:";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(11, 3);
            this.langRes1.SetLRSable(this.lblStatus, LRSOption.Translate);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 15);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status:";
            // 
            // NvgSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.srcsGrid);
            this.Controls.Add(this.grpNailboardProps);
            this.Controls.Add(this.barHarnessSource);
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "NvgSources";
            this.Size = new System.Drawing.Size(336, 350);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHarnessSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcsGrid)).EndInit();
            this.grpNailboardProps.ResumeLayout(false);
            this.grpNailboardProps.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
