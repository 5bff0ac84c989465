/*
 * Hosts one nailboard as a drawing document. The FlexDataSource setter stores the nailboard data,
 * OnDI_CreateControls wraps it in a docked CtrlNailboard registered under CTR_NAILBOARD, and
 * OnDI_LoadLayout shows or hides that control's compare result. Saving goes through
 * InnerSaveDocument, which writes via WriteHandler inside a progress form and raises
 * StudioDataSaved on success. SaveDocument adds a backup when the auto-backup setting asks for
 * one. Save As and Save As Template are exposed as File actions with their own flows, and Dispose
 * closes and releases the nailboard, deleting its backup unless it was opened read-only.
 */
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Nailboard.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.AppCore.FormsCommon;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.Drawing.Documents;
using QUADATO.Harness.AppCore.UIProvider;

namespace QUADATO.Harness.Nailboard
{
    /// <summary>Nailboard document.</summary>
    public class DocNailboard : BaseDrawingDoc
    {
        /// <summary>
        /// Key of the nailboard control in _controls and the value _selectedID is compared with in
        /// HelpTopic; Save As also uses it as the localization key for the default file name.
        /// </summary>
        internal const string CTR_NAILBOARD = "Nailboard";
        private CtrlNailboard _ctrlNailboard;


        /// <summary>
        /// Set only through the FlexDataSource setter; it becomes null there when the value is not
        /// a FlexNailboard.
        /// </summary>
        private FlexNailboard _nailboard;

        private IContainer components;
        private QUADATO.Harness.Common.Actions.Action acSaveAsTempl;
        private QUADATO.Harness.Common.Actions.Action acSaveAsNB;

        /// <summary>
        /// Chains to the main constructor with no UI provider and isnewDoc false.
        /// </summary>
        protected DocNailboard()
            :this(null,false)
        {
        }
        
        /// <summary>
        /// Nailboard document
        /// </summary>
        /// <param name="uiProv"></param>
        /// <param name="isnewDoc"></param>
        public DocNailboard(BaseUIProvider uiProv, bool isnewDoc)
            : base(uiProv, isnewDoc)
        {
            InitializeComponent();

            // Localized placeholder title; the FlexDataSource setter replaces it with the
            // nailboard's own name.
            this._docName = Singleton<LRS>.Instance["NailBoard", "NailBoard"];

            // Makes the nailboard control and the "2D_Nailboard" sidebar the initial selection.
            _selectedID = CTR_NAILBOARD;
            _selectedSideID = "2D_Nailboard";
            _showPotemkinPanel = true;
        }


        public override bool SaveDocument(bool backup, StringBuilder err,StringBuilder warnings)
        {
            bool res = base.SaveDocument(backup, err, warnings);
            // A backup is made only when the base save succeeded, the caller asked for one and
            // auto-backup is not switched off in the settings.
            if (res && backup && StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
            {
                this.BackupClosedEntity(_nailboard);
            }
            return res;
        }

        #region Abstract functions

        protected override void OnDI_CreateControls()
        {
            base.OnDI_CreateControls();

            // The control is built from whatever _nailboard holds at this moment, so the data
            // source needs to be assigned before the controls are created.
            _ctrlNailboard = new CtrlNailboard(_UI, _nailboard)
            {
                Dock = DockStyle.Fill
            };
            _controls.Add(CTR_NAILBOARD, _ctrlNailboard);
        }

        protected override SaveResult InnerSaveDocument()
        {
            // Data that is unchanged, not opened or opened read-only is not written and reports
            // SkippedNotModified.
            if (Modified && _nailboard.IsOpened && !_nailboard.IsOpenAsReadOnly)
            {
                if (_nailboard != null && !_nailboard.CanSaveInNonCommercial())
                {
                    return SaveResult.SkippedNonCommercial;
                }

                // The wait cursor covers only the write and is restored right after the progress
                // form is disposed.
                this.Cursor = Cursors.WaitCursor;
                ProgressForm pf = new ProgressForm();

                // pf.Run returns WriteHandler's result as an object, and Convert.ToBoolean turns
                // it into the success flag.
                bool isSaved = Convert.ToBoolean(pf.Run(
                    $"{Singleton<LRS>.Instance["Studio", "Saving", "Saving"]} {_nailboard.Name}",
                    WriteHandler));  //Animation under the progressbar

                pf.Dispose();
                this.Cursor = Cursors.Default;

                if (isSaved)
                {
                    // After a successful write the preview is regenerated, the document is marked
                    // unmodified and listeners are told the data was saved.
                    _ctrlNailboard.SetGeneratedPreview();
                    Modified = false;

                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.StudioDataSaved, this, _nailboard);
                    return SaveResult.Saved;
                }
                else
                {
                    FlexMessageBox.Error(
                        "Studio",
                        "NailboardCannotBeWritten",
                        _nailboard.Name);

                    return SaveResult.Failed;
                }
            }
            return SaveResult.SkippedNotModified;
        }

        private object WriteHandler(object[] data)
        {
            // Clears the ExtPreview flag on the common properties before every write.
            _nailboard.CommonProps.ExtPreview = false;
            return _nailboard.Write();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> ret = base.CreateExposedActionList();
            // Both extra actions are exposed under "File", after the base document's own actions.
            ret.Add(new ActionControlButton(acSaveAsNB, "File", "mnSaveAs"));
            ret.Add(new ActionControlButton(acSaveAsTempl, "File", "SaveAsDrawingTempl"));
            return ret;
        }
        /// <summary>
        /// Selected help topic
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                // The nailboard sidebar help topic, the third entry in _sidebarList, applies only
                // while the nailboard control is selected and either no sidebar is selected or
                // focus is inside its graphics control; every other case uses the base topic.
                if (_selectedID == CTR_NAILBOARD)
                {
                    if (String.IsNullOrEmpty(_selectedSideID) || QUADATO.Harness.Core.Utils.Utils.HasFocusWithChildren(_ctrlNailboard.GraphicsControl as Control))
                    {
                        return _sidebarList[2].HelpTopic;
                    }
                }

                return base.HelpTopic;
            }
        }
        protected override void OnDI_LoadLayout()
        {
            base.OnDI_LoadLayout();
            // Restores the compare view from data kept on the nailboard, or hides it when there is
            // no compare result.
            if (_nailboard.CompareResultData != null)
            {
                _ctrlNailboard.ShowCompareResult(_nailboard.CompareResultData, false);
            }
            else
            {
                _ctrlNailboard.HideCompareResult();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Flexible data connected to document
        /// </summary>
        public override ICommonDocProps FlexDataSource
        {
            get
            {
                return _nailboard;
            }
            set
            {
                _nailboard = value as FlexNailboard;
                if (_nailboard != null)
                {
                    _docName = _nailboard.Name;
                }
                // Disables the Save action for data opened read-only.
                acSave.Enabled = !_nailboard.IsOpenAsReadOnly;
            }
        }

        /// <summary>
        /// Data connected to document
        /// </summary>
        public override ICloneable FlexDataSettings
        {
            get
            {
                return _nailboard.Settings as ICloneable;
            }
            set
            {
                // The explicit cast throws for a value that is not NailboardSettings.
                _nailboard.Settings = (NailboardSettings)value;
            }
        }
        #endregion



        private void acSaveAsTempl_Execute(object sender, EventArgs e)
        {
            CmdN2DSaveAsTemplate templ = new CmdN2DSaveAsTemplate(_nailboard);
            // The tree view is deactivated while the template command runs and is reactivated
            // afterwards.
            _ctrlNailboard.ActivateTreeview(false);
            _commandInvoker.ExecuteCommand(templ);
            _ctrlNailboard.ActivateTreeview(true);
        }

        private void acSaveAs_Execute(object sender, EventArgs e)
        {
            CanClose = false;
            // Proposes a unique name in the project folder for the "hxn" extension, starting from
            // the localized nailboard name.
            string genName = FlexIOBase.GetUniqueName(_nailboard.Project.Location, Singleton<LRS>.Instance[CTR_NAILBOARD, CTR_NAILBOARD], "hxn");

            NewEntityName ned = new NewEntityName(FlexIOBase.BuildPath(_nailboard.Project.Location, genName + ".hxn"), "NailboardAlreadyExists");
            FlexEventResult res = default(FlexEventResult);
            if (ned.ShowDialog(this) == DialogResult.OK)
            {
                // Undo history is dropped before the save-as event because the data is about to
                // belong to a new file.
                foreach (var v in _controls.Values) //clear command history for all opened controls
                {
                    v.CommandInvoker.ClearHistoryList();
                }

                // The handler reports its outcome through res, which starts at the enum's default
                // value; only Processed counts as success.
                Singleton<EventProvider>.Instance.Invoke(
                    NamedEvents.StudioEntitySaveAs
                    , this
                    , ref res
                    , _nailboard
                    , ned.GetName());

                if (res == FlexEventResult.Processed)
                {
                    Singleton<EventProvider>.Instance.Invoke(
                        NamedEvents.StudioDataSaved
                        , this
                        , _nailboard);

                    // Only on success does the document take the new name and become unmodified;
                    // cancelling or an unprocessed event leaves both unchanged.
                    _docName = ned.GetName();
                    OnDocumentNameChange();
                    Modified = false;
                }
            }
            CanClose = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The read-only state is captured before the next line clears it, because it
                // decides whether the backup is deleted.
                bool wasReadOnly = this._nailboard.IsOpenAsReadOnly;
                _nailboard.IsOpenAsReadOnly = false; //if was read only -> make it writable to release all files

                _nailboard.IsOpened = false;
                _nailboard.DisposeData();
                _nailboard.Release();
                if (!wasReadOnly)
                {
                    _nailboard.DeleteBackup();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two Save As actions, adds them to the main action list, wires their Execute
        /// handlers and registers texts and tooltips for localization.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _alp_Main.Parent = this; //for designer
            this.acSaveAsTempl = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSaveAsNB = new QUADATO.Harness.Common.Actions.Action(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // acSave
            // 
            this.acSave.CParent = this.components;
            this.langRes1.SetLRSable(this.acSave, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Text | QUADATO.Harness.Common.LrsSystem.LRSOption.Tooltip))));
            // 
            // _alp_Main
            // 
            this._alp_Main.Actions.Add(this.acSaveAsTempl);
            this._alp_Main.Actions.Add(this.acSaveAsNB);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DocNailboard";
            this.langRes1.Namespace = "Studio";
            // 
            // acSaveAsTempl
            // 
            this.acSaveAsTempl.CParent = this.components;
            this.acSaveAsTempl.HelpTopic = "nlb_creating_nailboard_template.htm";
            this.langRes1.SetLRSable(this.acSaveAsTempl, QUADATO.Harness.Common.LrsSystem.LRSOption.Text | QUADATO.Harness.Common.LrsSystem.LRSOption.Tooltip);
            this.acSaveAsTempl.Name = "acSaveAsTempl";
            this.acSaveAsTempl.Text = "Save As Template";
            this.acSaveAsTempl.ToolTipText = "Save nailbaord as template";
            this.acSaveAsTempl.Execute += new System.EventHandler(this.acSaveAsTempl_Execute);
            // 
            // acSaveAsNB
            // 
            this.acSaveAsNB.CParent = this.components;
            this.langRes1.SetLRSable(this.acSaveAsNB, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Text | QUADATO.Harness.Common.LrsSystem.LRSOption.Tooltip))));
            this.acSaveAsNB.Name = "acSaveAsNB";
            this.acSaveAsNB.Text = "Save As";
            this.acSaveAsNB.ToolTipText = "Save As Nailboard";
            this.acSaveAsNB.Execute += new System.EventHandler(this.acSaveAs_Execute);
            // 
            // DocNailboard
            // 
            this.langRes1.SetLRSable(this, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Text | QUADATO.Harness.Common.LrsSystem.LRSOption.Tooltip))));
            this.Name = "DocNailboard";
            ((System.ComponentModel.ISupportInitialize)(this._alp_Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
