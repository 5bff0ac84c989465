/*
 * Hosts the editing view for a nailboard document on top of BaseDrawingControl and routes each
 * user action to a nailboard command. InitializeComponent creates the Action objects and hooks
 * their Execute handlers. CreateExposedActionList wraps them in radio, button and check controls
 * kept in _actionControlsDict, so RunCommand can pair each command with the control that started
 * it. The lifecycle overrides run in the base class's order: OnCI_CreateControls builds the
 * graphics control, OnCI_AttachControls publishes the settings, and OnCI_LoadData does the
 * first-open work after derivation and recolours. ActivateControl and DeactivateControl add and
 * remove a settings listener, and UpdateColors uses the cached _backgroundColor to skip
 * recolouring when the background has not changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Action = QUADATO.Harness.Common.Actions.Action;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Entities;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.AppCore.FormsDebug.RelationGrapher;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Settings.Settings;
using QUADATO.Harness.Core.Tools;
using QUADATO.Harness.Drawing.Controls;
using QUADATO.Harness.Forms;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.StudioDocuments;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.Nailboard.Controls
{
    public class CtrlNailboard : BaseDrawingControl
    {
        #region constants ...............................................................

        /// <summary>
        /// Resolved through the LRS singleton when the control is built; GetSideBarItems uses it as
        /// the caption of the sources navigator item.
        /// </summary>
        readonly string _sourcesLabel = Singleton<LRS>.Instance["Studio", "nvgNSource", "nvgNSource"];

        /// <summary>
        /// Navigation identifier for Nailboard object aggregator
        /// </summary>
        public const string NAV_SOURCES = "Work_Sources";
        /// <summary>
        /// Returned by DocumentSideBarId; NAV_SOURCES above is the id given to the sources sidebar
        /// item that GetSideBarItems adds.
        /// </summary>
        public const string NAV_NAILBOARD = "2D_Nailboard";

        #endregion

        #region privates ............................................................

        /// <summary>
        /// Stays null until GetSideBarItems runs, which is why Dispose null-checks it. Both update
        /// paths switch its UpdateData flag around the nailboard update.
        /// </summary>
        NvgSources _nvgSources;
        /// <summary>
        /// Background colour that occurrences were last coloured for; UpdateColors compares it with
        /// Nailboard.BackgroundColor to decide whether a full recolour is needed.
        /// </summary>
        FlexColor _backgroundColor = StudioSettings.Instance.BackgroundNBColor1;

        /// <summary>
        /// Kept as fields so ActivateControl can bring their Checked state back in line with
        /// Nailboard.Settings on every activation; OnCI_LoadData reads _bendRadiusCheck.Checked.
        /// </summary>
        private ActionControlCheck _wirePathCheck;
        private ActionControlCheck _bendRadiusCheck;
        /// <summary>
        /// The single result control hosted in pdcComparationResult; ShowCompareResult disposes it
        /// before building a replacement.
        /// </summary>
        private CompareResultControl compareResultCtrl;

        #endregion

        #region privates  ...............................................

        /// <summary>
        /// Typed view of the base organizer; the cast throws InvalidCastException if the organizer
        /// handed to the constructor is not a FlexNailboard.
        /// </summary>
        FlexNailboard Nailboard { get { return (FlexNailboard)_organizer; } }

        #endregion
        #region properties ...........................................................

        /// <summary>
        /// Also passed as the document type of the Global_Search sidebar item in GetSideBarItems.
        /// </summary>
        public override string DocumentTypeId { get { return "Nailboard"; } }
        public override string DocumentSideBarId { get { return CtrlNailboard.NAV_NAILBOARD; } }

        protected override UVPEnvironment UvpEnvironment { get { return UVPEnvironment.Nailboard; } }

        #endregion

        #region designer generated code ......................................

        /// <summary>
        /// Required for Windows Forms Designer only
        /// </summary>
        protected CtrlNailboard()
            : this(null, null)
        { }

        /// <summary>
        /// Owns every Action created in InitializeComponent; Dispose releases it only on the
        /// disposing path.
        /// </summary>
        private IContainer components = null;

        #endregion designer generated code .......................................


        #region Action Definition ..................................................


        /// <summary>
        /// Debug actions (the acDBG and acDBRelationViewer fields) are always created and hooked,
        /// but CreateExposedActionList only exposes most of them when RedPillMod.IsActive;
        /// acDBGHoopsSave is reached only through its shortcut.
        /// </summary>
        private Action acDBGHoopsSave;
        private Action acDBGHoopsCamera;
        private Action acDBGhoopstree;
        private Action acDBGFps;
        private Action acDBGRendHAsh;
        private Action acDBGhoosStats;
        private Action acDBGRelGraph;
        private Action acBasic;
        private Action acTranslate;
        private Action acRotate;
        private Action acScale;
        private Action acDBRelationViewer;
        private Action acUpdateNailboard;
        private Action acInsertControlPoint;
        private Action acInsertNail;
        private Action acInsertInnerDimension;
        private Action acMoveHSegments;
        private Action acAddToHarness;
        private Action acRemoveFromHarness;
        private Action acWirePath;
        private Action acBendRadius;
        private Action acShrinkCPath;
        private Action acSelectSubHrns;
        /// <summary>
        /// Dock tab that shows pdcComparationResult; its VisibleChanged handler keeps the
        /// acShowCompare check control in step with it.
        /// </summary>
        private DockContainerItem dciComparationResult;
        private PanelDockContainer pdcComparationResult;
        private Action acCompareTo;
        private Action acShowCompare;
        private Action acDBGTest;
        private Action acApplyDisplayConfiguration;
        private Action acInsertHarnessesTable;
        #endregion

        #region constructor  .....................................................

        /// <summary>
        /// Both arguments go straight to the base; the designer-only constructor passes null for
        /// each.
        /// </summary>
        public CtrlNailboard(BaseUIProvider uiprov, FlexNailboard flexNailboard)
            : base(uiprov, flexNailboard)
        {
            // Must come first, because it creates the actions and dciComparationResult that the
            // following lines and the override methods use.
            InitializeComponent();

            _formSetName = "nailboard";
            // CreateExposedActionList appends the wrapped action controls to this list.
            _actionControlsList = new List<ActionControlBase>();

            _hpdModule = API.Plugins.Core.HpDModule.Nailboard;
            //set language of revision panel, with the dci item cannot be set in InitComponent
            //directly - because when we change language it can revert to original text
            if (!DesignMode)
            {
                this.dciComparationResult.Text = Singleton<LRS>.Instance["Controls", "CtrlNailboard.dciComparationResult", "#Comparison result"];
            }
        }



        #endregion

        /// <summary>
        /// Lazy iterator over the current selection: a node occurrence is yielded only when it has
        /// a WireNode, and every other occurrence passes through. For example, with {node with wire
        /// node, node without, wire} it yields the first node and the wire.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> ModifySelectSetForShowHide()
        {
            foreach (var occ in _organizer.SelectSet)
            {
                if (occ is OccNNode pt)
                {
                    if (pt.WireNode != null)
                        yield return pt;
                }
                else
                {
                    yield return occ;
                }
            }
        }

        /// <summary>
        /// Runs the base bookkeeping first, then records the comparison tab if it is the selected
        /// one, so it counts as the last selected dock item.
        /// </summary>
        protected override void SetDockContainer()
        {
            base.SetDockContainer();

            if (dciComparationResult.Selected)
                _lastSelectedDockContainerItem = dciComparationResult;
        }

        /// <summary>
        /// Gives the base a tree view bound to this nailboard; OnCI_LoadData attaches it when the
        /// post-derivation flag is set.
        /// </summary>
        protected override EntityTreeViewEx GetTreeviewInstance()
        {
            return new NailboardTreeView(Nailboard);
        }

        #region ISidebarSupplier interface .................................................

        /// <summary>
        /// Adds two items to the base list: a sources navigator and a nailboard-specific global
        /// search. Every call builds a new NvgSources and stores it in _nvgSources.
        /// </summary>
        public override IEnumerable<SideBarItem> GetSideBarItems()
        {
            List<SideBarItem> sideBarItems = base.GetSideBarItems().ToList();

            _nvgSources = new NvgSources(this.Nailboard, _commandInvoker, this);
            // The navigator reports whether the nailboard is up to date, and the handler enables
            // acUpdateNailboard only when it is not.
            _nvgSources.StatusChanged += new NvgSources.StatusChangedHandler(nvgSources_StatusChanged);
            sideBarItems.Add(new SideBarItem(NAV_SOURCES, "Nailboard", _sourcesLabel, _nvgSources, 11, false, false, "NLB_NailSource.htm"));

            NvgGlobalSearchNailboard searchctrl = new NvgGlobalSearchNailboard(_organizer);
            // Before a search starts, the handler switches back to the pointer command.
            searchctrl.BeforeSearchStart += nvgGobalSearch_BeforeSearchStart;
            sideBarItems.Add(new SideBarItem("Global_Search", this.DocumentTypeId, _globalsearchingLabel, searchctrl, 1, false, false, HelpTopicIdGlobalSearching));

            return sideBarItems;
        }

        #endregion


        #region public methods ......................................................

        /// <summary>
        /// Clears the dictionary, then registers this control's actions. Assignment through the
        /// indexer replaces an entry, whereas Add throws on a duplicate key; the Clear above makes
        /// the Add calls the first insert for those keys. After the base call, every dictionary
        /// value is appended to _actionControlsList.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            _actionControlsDict.Clear();

            #region radio buttons

            //radio buttons 
            _actionControlsDict[acBasic] = new ActionControlRadio(acBasic, "SceneMan", "2DBasic");
            _actionControlsDict[acMoveHSegments] = new ActionControlRadio(acMoveHSegments, "SceneMan", "MoveHSegments");
            _actionControlsDict[acTranslate] = new ActionControlRadio(acTranslate, "SceneMan", "2DTranslate");
            _actionControlsDict[acRotate] = new ActionControlRadio(acRotate, "SceneMan", "2DRotate");
            _actionControlsDict[acScale] = new ActionControlRadio(acScale, "SceneMan", "2DScale");

            #endregion

            #region DBG commands
            // Debug buttons are exposed only when RedPillMod is active; their actions and handlers
            // exist either way.
            if (RedPillMod.IsActive)
            {
                _actionControlsDict[acDBGHoopsCamera] = new ActionControlButton(acDBGHoopsCamera, "DEBUG", "CAMERA");
                _actionControlsDict[acDBGhoopstree] = new ActionControlButton(acDBGhoopstree, "DEBUG", "hoopstree");
                _actionControlsDict[acDBRelationViewer] = new ActionControlButton(acDBRelationViewer, "DEBUG", "relationviewer");
                _actionControlsDict[acDBGFps] = new ActionControlButton(acDBGFps, "DEBUG", "FPS");
                _actionControlsDict[acDBGRendHAsh] = new ActionControlButton(acDBGRendHAsh, "DEBUG", "HASH");
                _actionControlsDict[acDBGhoosStats] = new ActionControlButton(acDBGhoosStats, "DEBUG", "STATS");
                _actionControlsDict[acDBGRelGraph] = new ActionControlButton(acDBGRelGraph, "DEBUG", "RelGraph");

                _actionControlsDict[acDBGTest] = new ActionControlButton(acDBGTest, "DEBUG", "test");
            }
            #endregion

            #region Other commands
            _actionControlsDict[acUpdateNailboard] = new ActionControlButton(acUpdateNailboard, "SceneMan", "UpdateNail");

            _actionControlsDict[acInsertControlPoint] = new ActionControlRadio(acInsertControlPoint, "SceneMan", "InsertControlPoint");
            _actionControlsDict[acInsertNail] = new ActionControlRadio(acInsertNail, "SceneMan", "InsertNail");
            _actionControlsDict[acInsertInnerDimension] = new ActionControlRadio(acInsertInnerDimension, "SceneMan", "InsertInnerDimension");
            _actionControlsDict[acShrinkCPath] = new ActionControlRadio(acShrinkCPath, "SceneMan", "ShrinkCPath");
            _actionControlsDict[acSelectSubHrns] = new ActionControlRadio(acSelectSubHrns, "SceneMan", "SelectSubHrns");

            _actionControlsDict[acAddToHarness] = new ActionControlRadio(acAddToHarness, "SceneMan", "AddToHarness");
            _actionControlsDict[acRemoveFromHarness] = new ActionControlRadio(acRemoveFromHarness, "SceneMan", "RemoveFromHarness");
            // Wrapped as a button; its Execute handler is acApplyStyle_Execute.
            _actionControlsDict.Add(acApplyDisplayConfiguration, new ActionControlButton(acApplyDisplayConfiguration, "Edit", "ApplyStyle"));
            #endregion

            #region Settings commands

            // Initial check state is taken from the saved settings; acWirePath_Execute and
            // ActivateControl keep the two in step afterwards.
            _wirePathCheck = new ActionControlCheck(acWirePath, "settings1", "showFullPath", Nailboard.Settings.WirePath);
            _actionControlsDict.Add(acWirePath, _wirePathCheck);

            _bendRadiusCheck = new ActionControlCheck(acBendRadius, "settings2", "bendRadiusCheck", Nailboard.Settings.BendRadius);
            _actionControlsDict.Add(acBendRadius, _bendRadiusCheck);

            #endregion

            #region compare commands
            _actionControlsDict[acCompareTo] = new ActionControlButton(acCompareTo, "SceneMan", "CompareTo");
            #endregion

            _actionControlsDict[acInsertHarnessesTable] = new ActionControlButton(acInsertHarnessesTable, "SceneMan", "insertHarnessesTable");

            // Runs after this control's entries are in the dictionary; the list it returns is not
            // used here.
            base.CreateExposedActionList();

            _actionControlsList.AddRange(_actionControlsDict.Values);

            // Added only to the list, not the dictionary; its initial state mirrors the comparison
            // tab's visibility, and dciComparationResult_VisibleChanged updates it through this
            // list.
            _actionControlsList.Add(new ActionControlCheck(this.acShowCompare, "ViewCompareResult", "ViewCompareResult", this.dciComparationResult.Visible));

            return _actionControlsList;
        }


        #endregion

        #region private methods .....................................................

        #region overrides

        /// <summary>
        /// After the base creates its controls, the loader returns a new electric-type graphics
        /// control built from the 2D display driver and antialiasing settings. The result replaces
        /// grphControl_x.
        /// </summary>
        protected override void OnCI_CreateControls()
        {
            base.OnCI_CreateControls();

            GraphicsControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(
                    grphControl_x
                    , GRAPHIC_CONTROL_TYPE.ELECTRIC
                    , Settings.Common.GraphicsSettings2D.DisplayDriver
                    , Settings.Common.GraphicsSettings2D.Antialiasing);

            // Becomes null if the returned graphics control is not a Control, which would break
            // OnAfterCI_AttachControls.
            grphControl_x = GraphicsControl as Control;

            GraphicsControl.SetUserControlFactory(this.CreateUserControlFactory());
            GraphicsControl.DisplayWatermark = true;

            // These four subscriptions are undone in Dispose.
            GraphicsControl.MouseHover += GraphicsControlMouseHover;
            GraphicsControl.on_MouseDown += GraphicsControlOnMouseDown;
            GraphicsControl.on_MouseUp += GraphicsControlOnMouseUp;
            GraphicsControl.HighlightChanging += GraphicsControlHighlightChanging;
        }

        //here shows the current settings
        protected override void OnCI_AttachControls()
        {
            // Set before the base attaches controls, so the base shows nailboard settings;
            // OnMySettingsChanged later reads the same ActualDocument.
            StudioSettings.Instance.ActualDocument = Nailboard.Settings;

            base.OnCI_AttachControls();
        }

        protected override void OnAfterCI_AttachControls()
        {
            base.OnAfterCI_AttachControls();

            // Docking is applied after the base attach has placed the control.
            grphControl_x.Dock = DockStyle.Fill;
        }

        #endregion overrides

        /// <summary>
        /// Set the default command
        /// </summary>
        protected override void SetUpDefaultCommand()
        {
            base.SetUpDefaultCommand();

            // The selection command becomes the default, is remembered in _defaultCommand, is
            // mapped to the acBasic radio and is then started. The indexer throws
            // KeyNotFoundException unless CreateExposedActionList has already added acBasic.
            _commandInvoker.DefaultCommand = new CmdN2DSelect(Nailboard, propEditGrp1);
            _defaultCommand = _commandInvoker.DefaultCommand;
            _commands.Add(_commandInvoker.DefaultCommand, _actionControlsDict[acBasic]);
            this.RunCommand(_commandInvoker.DefaultCommand, _actionControlsDict[acBasic]);
        }

        //move, rotate, scale
        protected override void EnableManipulators(bool move, bool rot, bool scale)
        {
            // Each flag is written only when it differs from the current value.
            if (acTranslate.Enabled != move) acTranslate.Enabled = move;
            if (acRotate.Enabled != rot) acRotate.Enabled = rot;
            if (acScale.Enabled != scale) acScale.Enabled = scale;
        }
        //do the one-time activation
        public override void ActivateControlOnce()
        {
            base.ActivateControlOnce();

            // The update action is offered only while the nailboard is not up to date with its
            // sources.
            acUpdateNailboard.Enabled = !FlexNailboard.IsUpToDate(this.Nailboard);

            UpdateArrangeType();
        }
        //do the each activation
        protected override void ActivateControl()
        {
            base.ActivateControl();

            // Paired with the DeRegister in DeactivateControl, so the handler listens only while
            // this control is active.
            Singleton<EventProvider>.Instance.Register(NamedEvents.StudioSettingsChangeEvent, OnMySettingsChanged);
            _wirePathCheck.Checked = Nailboard.Settings.WirePath;
            _bendRadiusCheck.Checked = Nailboard.Settings.BendRadius;

            // Reapplies the translation language from the current settings so displayed texts are
            // refreshed.
            Nailboard.SetTranslationLanguage(Nailboard.Settings); // refresh values
        }

        protected override void SetUpUI(bool libraryexists, bool Readonly)
        {
            base.SetUpUI(libraryexists, Readonly);

            // Nail insertion is enabled only when the nailboard allows a nail to be placed.
            acInsertNail.Enabled = Nailboard.CanNailBePlaced;
        }

        //do the other stuff necessary, that base procedures of base ctrl cannot do
        protected override void OnCI_LoadData()
        {
            base.OnCI_LoadData();

            FlexEventResult tRst;

            // First open after derivation: attach the tree view, raise the before-event, run the
            // nailboard's first-open step, then raise the after-event. Modified is reset at the
            // end because that step may set it.
            if (Nailboard.StartPostDerivation)
            {
                _occTreeView.Attach();
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.BeforeFirstOpenAfterDerivationEvent, this, out tRst);
                Nailboard.FirstOpenAfterDerivation();
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.AfterFirstOpenAfterDerivationEvent, this, out tRst);
                Modified = false; //on the previous call modification could have been preset true
            }

            // Dirty processing stays off while the steps below touch many renderables and is
            // switched back on at the end of the method.
            RenderableConfig.Process_Dirty = false;
            if (_bendRadiusCheck.Checked)
            {
                // Refreshes bend-radius highlighting only when that check is on.
                CmdN2DBendRadiusCheck.CheckBendRadiusHilight(Nailboard);
            }

            // Each special fan component pushes its fan settings out from its centre.
            Nailboard
                .GetOrganizerOccurrences<IOccFanSpecialComponent, IOccFanSpecialComponent>()
                .ForEach(spliceFan => spliceFan.FanSupp.PropageteFanSettings(spliceFan.Center));

            // Assigning NoteFont to itself runs the property setter again for every wire node.
            Nailboard.GetOrganizerOccurrences<OccNWireNode, OccNWireNode>().ForEach(wireNode => wireNode.NoteFont = wireNode.NoteFont);

            // Forced, so the recolour runs even if the cached background colour already matches.
            UpdateColors(true); //recalculate colors on another background: old issue

            RenderableConfig.Process_Dirty = true;
        }

        public override void AfterWindowRegistered()
        {
            base.AfterWindowRegistered();
            // Forces a full render once the window is registered.
            this.GraphicsControl.Render(true);

        }

        /// <summary>
        /// Refreshes the four table kinds the same way: rebind content, resize for the new content,
        /// then recolour for the current background. The size is recomputed only after the content
        /// has been rebound.
        /// </summary>
        public void UpdateTables()
        {
            foreach (var table in Nailboard.GetOrganizerOccurrences<OccNBOMTable, OccNBOMTable>())
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(Nailboard.BackgroundColor);
            }

            foreach (var table in Nailboard.GetOrganizerOccurrences<OccNWireRunTable, OccNWireRunTable>())
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(Nailboard.BackgroundColor);
            }

            foreach (var table in Nailboard.GetOrganizerOccurrences<OccNSurfProtectionTable, OccNSurfProtectionTable>())
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(Nailboard.BackgroundColor);
            }

            foreach (var table in Nailboard.GetOrganizerOccurrences<OccNPatternLegendTable, OccNPatternLegendTable>())
            {
                table.RebindContent();
                table.UpdateTableSize();
                table.UpdateColors(Nailboard.BackgroundColor);
            }
        }


        protected override void DeactivateControl()
        {
            base.DeactivateControl();
            // Undoes the registration made in ActivateControl.
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.StudioSettingsChangeEvent, OnMySettingsChanged);
        }

        /// <summary>
        /// Removes the entity-selection form registration keyed by this organizer's ID before the
        /// base removes its own registrations.
        /// </summary>
        protected override void UnregisterFromIoC()
        {
            //unregister as part of studio IOC elements 
            SimpleIoCContainer.DeRegister(typeof(IfrmSelectEntity<IRenderable>), _organizer.ID);

            //unregister as part of attach ctrol mothod ioc elements
            base.UnregisterFromIoC();
        }

        /// <summary>
        /// After the base closes its debug windows, the relation grapher for this organizer is
        /// looked up with a false second argument and closed only if one is returned.
        /// </summary>
        protected override void CloseAllAssociatedRedPillWindows()
        {
            base.CloseAllAssociatedRedPillWindows();
            RelationGrapher grph = RelationGrapher.GetInstance(_organizer, false);
            if (grph != null)
            {
                grph.Close();
            }
        }

        #endregion


        #region ACTIONS Event Handling===============================================================================


        //_actionControlsDict[acBasic]
        private void acBasic_Execute(object sender, EventArgs e)
        {
            // Restarts the default selection command and marks the pointer radio.
            this.RunCommand(_commandInvoker.DefaultCommand, _actionControlsDict[acBasic]);
        }
        //_actionControlsDict[acMoveHSegments]
        private void acMoveHSegments_Execute(object sender, EventArgs e)
        {
            // Like the other tool handlers, this creates a fresh command per click and passes the
            // action control it belongs to, so RunCommand can reflect which tool is active.
            this.RunCommand(new CmdN2DRotateHSegments(Nailboard), _actionControlsDict[acMoveHSegments]);
        }
        //_actionControlsDict[acSelectSubHrns]
        private void acSelectSubHrns_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DSelectSubHarness(Nailboard), _actionControlsDict[acSelectSubHrns]);
        }
        //_actionControlsDict[acTranslate]
        private void acTranslate_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DTranslate(Nailboard, propEditGrp1), _actionControlsDict[acTranslate]);
        }
        //_actionControlsDict[acRotate]
        private void acRotate_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DRotate(Nailboard, propEditGrp1), _actionControlsDict[acRotate]);
        }
        //_actionControlsDict[acScale]
        private void acScale_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DScale(Nailboard, propEditGrp1), _actionControlsDict[acScale]);
        }
        //_actionControlsDict[acUpdateNailboard]
        private void acUpdateNailboard_Execute(object sender, EventArgs e)
        {
            // Two confirmations guard the update. Because of the short-circuit ||, the second
            // warning appears only when ElConfigExists returns false. Cancelling either warning
            // leaves the nailboard untouched.
            if (FlexMessageBox.Warning(
                FlexMessageBox.Buttons.OKCancel,
                nameof(LRSItems.Nailboard),
                nameof(LRSItems.SureUpdateNailboard)) == DialogResult.OK)
            {
                if (ElConfigExists() || //Electrical configuration, which was selected for update doesn't exist anymore. Continue?
                    (FlexMessageBox.Warning(
                    FlexMessageBox.Buttons.OKCancel,
                    nameof(LRSItems.Nailboard),
                    nameof(LRSItems.SelElCfgForUpdNotExists)) == DialogResult.OK))
                {
                    // UpdateData is held false while the update runs and the navigator reloads its
                    // content, then set back to true.
                    _nvgSources.UpdateData = false;

                    ProgressForm progressFrm = new ProgressForm();

                    // Runs UpdateNailboardProgress under a progress form owned by ParentForm.
                    progressFrm.Run(Singleton<LRS>.Instance["Nailboard", "NailUpdate", "NailUpdate"], UpdateNailboardProgress, ParentForm);

                    // Any exception while disposing the progress form is caught and ignored.
                    try
                    {
                        progressFrm.Dispose();
                    }
                    catch
                    {
                    }

                    _nvgSources.InitiateContent();

                    _nvgSources.UpdateData = true;

                    // After a completed update the action stays disabled until a sources status
                    // change enables it again.
                    acUpdateNailboard.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns true when no electrical configuration is recorded, or when the project variant
        /// for this nailboard contains one with the recorded ID. For example, with ID X and variant
        /// configurations {A, X} it returns true; with no variant, or with only {A}, it returns
        /// false.
        /// </summary>
        private bool ElConfigExists()
        {
            if (Nailboard.NailboardDataSources.ElectricalConfigurationID == null) return true;

            FlexVariant variant = FlexProject.CurrentProject.GetVariant(Nailboard);
            if (variant != null)
            {
                // Loads the variant's electrical data first if it has not been read yet, so
                // ElConfigurations can be searched.
                if (variant.ReaderStatus != DataReaderStatus.Variant_Electric)
                    variant.Read(DataReaderRequest.Variant_Electric);

                foreach (var elConf in variant.ElConfigurations)
                {
                    if (elConf.Id == Nailboard.NailboardDataSources.ElectricalConfigurationID)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Progress worker: ignores its arguments, runs the update command through the invoker,
        /// forces a recolour and returns null.
        /// </summary>
        object UpdateNailboardProgress(params object[] objs)
        {
            _commandInvoker.ExecuteCommand(new CmdN2DUpdateNailboard(Nailboard));

            UpdateColors(true); //recalculate colors on another background: old issue

            return null;
        }

        //_actionControlsDict[acInsertControlPoint]
        private void acInsertControlPoint_Execute(object sender, EventArgs e)
        {
            // Insertion tools act on the scene of the nailboard's current view.
            this.RunCommand(new CmdN2DInsertCustomPoint(Nailboard, Nailboard.CurrentView.Scene), _actionControlsDict[acInsertControlPoint]);
        }
        //_actionControlsDict[acInsertNail]
        private void acInsertNail_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DInsertNail(Nailboard, Nailboard.CurrentView.Scene), _actionControlsDict[acInsertNail]);
        }
        //_actionControlsDict[acInsertOuterDimension]
        protected override void acInsertOuterDimension_Execute(object sender, EventArgs e)
        {
            // Overrides the base handler and pairs the command with the base-defined
            // InsertOuterDimensionAction control.
            this.RunCommand(new CmdN2DInsertOuterDimension(Nailboard, Nailboard.CurrentView.Scene), _actionControlsDict[InsertOuterDimensionAction]);
        }
        //_actionControlsDict[acInsertInnerDimension]
        private void acInsertInnerDimension_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DInsertInnerDimension(Nailboard, Nailboard.CurrentView.Scene), _actionControlsDict[acInsertInnerDimension]);
        }
        private void acShrinkCPath_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DShrinkHSegments(Nailboard), _actionControlsDict[acShrinkCPath]);
        }

        //_actionControlsDict[acAddToHarness]
        private void acAddToHarness_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DChangeHarness(Nailboard), _actionControlsDict[acAddToHarness]);
        }
        //_actionControlsDict[acRemoveFromHarness]
        private void acRemoveFromHarness_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdN2DRemoveHarness(Nailboard), _actionControlsDict[acRemoveFromHarness]);
        }

        //_actionControlsDict[acWirePath]
        private void acWirePath_Execute(object sender, EventArgs e)
        {
            // Only flips the setting; HighlightSet_AfterSelectionChanged reads it on the next
            // selection change.
            Nailboard.Settings.WirePath = !Nailboard.Settings.WirePath;
        }
        //_actionControlsDict[acBendRadius]
        private void acBendRadius_Execute(object sender, EventArgs e)
        {
            // Flips the setting, then runs the bend-radius check command through the invoker so
            // highlighting matches the new state.
            Nailboard.Settings.BendRadius = !Nailboard.Settings.BendRadius;
            _commandInvoker.ExecuteCommand(new CmdN2DBendRadiusCheck(Nailboard));
        }

        /// <summary>
        /// Prefills the source document name and runs the comparison wizard. On OK, the result is
        /// stored on the nailboard so CtrlNailboard_Load can show it again, and is then displayed.
        /// </summary>
        private void acCompareTo_Execute(object sender, EventArgs e)
        {
            ComparerSettings settings = new ComparerSettings();
            settings.SourceDocumentName = Nailboard.Name; //Other doc can be selected anyway
            using WizCompareDocs frm = new WizCompareDocs(settings, Nailboard.Project);

            if (frm.ShowDialog(ParentForm) == DialogResult.OK)
            {
                var cmp = new Comparer(settings);
                var result = cmp.GetResult(Nailboard.Project);

                //it will be also empty, if there are no differences
                Nailboard.CompareResultData = result;

                ShowCompareResult(result);
            }
        }

        /// <summary>
        /// Toggles the comparison tab; when it becomes visible it is also selected.
        /// </summary>
        private void acShowCompare_Execute(object sender, EventArgs e)
        {
            if (dciComparationResult.Visible)
            {
                dciComparationResult.Visible = false;
            }
            else
            {
                dciComparationResult.Visible = true;
                dciComparationResult.Selected = true;
            }
        }

        /// <summary>
        /// Opens the display-configuration picker with the project's set, preselecting the current
        /// configuration if there is one. Cancel returns without changes. Otherwise a clone of the
        /// chosen configuration becomes current and is applied under a progress form; then the view
        /// is rendered and the command history is cleared.
        /// </summary>
        private void acApplyStyle_Execute(object sender, EventArgs e)
        {
            using ApplyDisplayConfigurationForm frm = new ApplyDisplayConfigurationForm();

            var dc = Nailboard.CurrentDisplayConfiguration;
            frm.selectStyleControl.SetStyleSet(FlexProject.CurrentProject.NailboardDisplayConfigurationSet);
            if (dc != null)
            {
                frm.selectStyleControl.SelectStyle(dc.ID);
            }
            if (frm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The as cast yields null when nothing of type NailboardDisplayConfiguration is
            // selected, and the method then stops.
            dc = frm.selectStyleControl.GetSelectedStyle() as NailboardDisplayConfiguration;
            if (dc == null) return;

            // The nailboard gets its own copy rather than the entry from the project's
            // configuration set.
            NailboardDisplayConfiguration newDC = (NailboardDisplayConfiguration)dc.Clone();
            Nailboard.CurrentDisplayConfiguration = newDC;

            using ProgressForm progressFrm = new ProgressForm();
            progressFrm.Run(Singleton<LRS>.Instance["Nailboard", "ApplyDisplayConfiguration", "ApplyDisplayConfiguration"],
                ApplyDisplayConfigurationProgress, ParentForm);

            GraphicsControl.Render(true);
            CommandInvoker.ClearHistoryList();
        }

        /// <summary>
        /// Uses the RunCommand overload without an action control.
        /// </summary>
        private void acInsertHarnessesTable_Execute(object sender, EventArgs e)
        {
            CmdN2DInsertHarnessesTable cmd = new CmdN2DInsertHarnessesTable(Nailboard, Nailboard.CurrentView.Scene);
            RunCommand(cmd);
        }

        /// <summary>
        /// Progress worker: applies the configuration set as current just before Run, passing true,
        /// then forces a recolour.
        /// </summary>
        object ApplyDisplayConfigurationProgress(params object[] objs)
        {
            Nailboard.ApplyDisplayConfiguration(Nailboard.CurrentDisplayConfiguration, true);
            UpdateColors(true);

            return null;
        }

        private void acDBGHoopsCamera_Execute(object sender, EventArgs e)
        {
            // Debug: toggles the graphics control's camera.
            base.GraphicsControl.ToggleCamera();
        }
        private void acDEBUGHoopstree_Execute(object sender, EventArgs e)
        {
            // Debug: shows the renderable tree form.
            base.GraphicsControl.ShowRenderableTreeForm(false);
        }
        private void acDBRelationViewer_Execute(object sender, EventArgs e)
        {
            // Debug: opens a relation viewer loaded with this nailboard.
            AppCore.FormsDebug.RelationViewer rw = new AppCore.FormsDebug.RelationViewer();
            rw.LoadOcc(this.Nailboard);
            rw.Show();
        }

        //_actionControlsDict[acDBGRendHAsh]
        private void acDBGRendHAsh_Execute(object sender, EventArgs e)
        {
            using Form frm = new Form();
            RichTextBox txt = new RichTextBox();
            txt.Dock = DockStyle.Fill;
            frm.Controls.Add(txt);
            StringBuilder SB = new StringBuilder();

            // Debug: writes one "name, ID" line per renderable in the cache into a modal text
            // window.
            foreach (IRenderable rtmp in RenderableConfig.RenderableCache.Enumerator())
            {
                SB.AppendLine(rtmp.Name + ", " + rtmp.ID);
            }

            txt.Text = SB.ToString();
            frm.ShowDialog();
        }

        //_actionControlsDict[acDBGhoosStats]
        private void acDBGhoosStats_Execute(object sender, EventArgs e)
        {
            // Debug: toggles statistics display and refreshes so the change shows at once.
            this.GraphicsControl.DisplayStatistics = !this.GraphicsControl.DisplayStatistics;
            this.GraphicsControl.Refresh();
        }

        //_actionControlsDict[acDBGFps]
        private void acDBGFps_Execute(object sender, EventArgs e)
        {
            // Debug: reads the current FPS once, logs it and shows it in a message box.
            float fps = this.GraphicsControl.FPS;
            Log.Write("FPS: " + fps);
            MessageBox.Show("FPS : " + fps);
        }

        //_actionControlsDict[acDBGRelGraph]
        private void acDBGRelGraph_Execute(object sender, EventArgs e)
        {
            // Debug: shows and activates the relation grapher for this organizer.
            RelationGrapher grph = RelationGrapher.GetInstance(_organizer);
            grph.Show();
            grph.Activate();
        }

        //_actionControlsDict[acDBGHoopsSave]
        private void acDBGHoopsSave_Execute(object sender, EventArgs e)
        {
            // Debug: runs the scene-save command against the graphics control.
            RunCommand(new CmdSaveSceneR(this.GraphicsControl));
        }

        #endregion
        #region Handling dock container item visibility events

        private void dciComparationResult_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the acShowCompare check control in line with the tab's visibility.
            DockItemVisibleChanged(dciComparationResult, _actionControlsList, acShowCompare);
        }

        #endregion

        private void nvgSource_StatusChanged(object sender, EventArgs<bool> uptodate)
        {
            acUpdateNailboard.Enabled = !uptodate.Object;
        }

        private void nvgSources_StatusChanged(object sender, EventArgs<bool> uptodate)
        {
            // Inverts the flag: an up-to-date nailboard disables the update action, and an
            // outdated one enables it.
            acUpdateNailboard.Enabled = !uptodate.Object;
        }

        protected override void nvgGobalSearch_BeforeSearchStart(object sender, EventArgs e)
        {
            // Switches to the pointer tool before a search runs.
            acBasic_Execute(sender, e);
        }

        /// <summary>
        /// Handle the selection change event in Nailboard
        /// </summary>
        /// <param name="sender">Nailboard object</param>
        /// <param name="E">the entity which will be added/removed to/from the selection</param>
        protected override void HighlightSet_AfterSelectionChanged(object sender, EventArgs<BaseOccurrence> E)
        {
            // With wire path on, every highlighted wire adds its wire masters to the highlight
            // set.
            if (Nailboard.Settings.WirePath)
            {
                List<BaseOccurrence> selectionToAdd = new List<BaseOccurrence>();
                foreach (BaseOccurrence occ in Nailboard.HighlightSet)
                {
                    if (occ is OccNWire)
                    {
                        selectionToAdd.AddRange((occ as OccNWire).GetWireMasters());
                    }
                }
                if (selectionToAdd.Count > 0)
                {
                    // Selection-change notifications are switched off around the Add so the added
                    // masters do not raise a further selection change back into this handler; the
                    // view is rendered afterwards.
                    Nailboard.HighlightSet.RaiseSelChanged = false;
                    Nailboard.HighlightSet.Add(selectionToAdd);
                    Nailboard.HighlightSet.RaiseSelChanged = true;
                    Nailboard.CurrentView.Render();
                }
            }
        }



        #region Tools ===============================================================================


        /// <summary>
        /// Disposes the navigators that exist and removes the four graphics-control handlers added
        /// in OnCI_CreateControls. The components container is disposed only when disposing is
        /// true, and the base is called last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_nvgSources != null) { _nvgSources.Dispose(); }
            if (_nvgProps != null) { _nvgProps.Dispose(); }
            if (_nvgGenInfo != null) { _nvgGenInfo.Dispose(); }
            if (GraphicsControl != null)
            {
                GraphicsControl.MouseHover -= GraphicsControlMouseHover;
                GraphicsControl.on_MouseDown -= GraphicsControlOnMouseDown;
                GraphicsControl.HighlightChanging -= GraphicsControlHighlightChanging;
                GraphicsControl.on_MouseUp -= GraphicsControlOnMouseUp;
            }

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Same update sequence as acUpdateNailboard_Execute but without the confirmation dialogs
        /// or the electrical-configuration check.
        /// </summary>
        public void UpdateNailboard()
        {
            _nvgSources.UpdateData = false;

            ProgressForm progressFrm = new ProgressForm();

            progressFrm.Run(Singleton<LRS>.Instance["Nailboard", "NailUpdate", "NailUpdate"], UpdateNailboardProgress, ParentForm);

            try
            {
                progressFrm.Dispose();
            }
            catch
            {
            }

            _nvgSources.InitiateContent();

            _nvgSources.UpdateData = true;

            acUpdateNailboard.Enabled = false;
        }

        public void UpdateArrangeType()
        {
            // Moving harness segments is disabled as soon as any harness uses Cluster arrangement;
            // for example, harnesses {Cluster, other} disable it, and an empty nailboard enables
            // it.
            acMoveHSegments.Enabled = !Nailboard.GetOrganizerOccurrences<OccNHarness, OccNHarness>().Where(item => item.ArrangeHarnessType == ArrangeType.Cluster).Any();
        }

        public void ShowCompareResult(CompareResult result)
        {
            // Selects the comparison tab by default.
            ShowCompareResult(result, true);
        }

        public void ShowCompareResult(CompareResult result, bool selecttab)
        {
            // The panel is cleared first so that only one result control is ever hosted; the
            // previous one is released.
            compareResultCtrl?.Dispose();
            pdcComparationResult.Controls.Clear();
            if (result != null) //can be null also, when the same document is compared and no difference found
            {
                // A new result control is bound to this nailboard and the result, fills the panel,
                // and the bar hosting the panel is shown if it can be found.
                compareResultCtrl = new CompareResultControl();
                compareResultCtrl.Nailboard = Nailboard;
                pdcComparationResult.Controls.Add(compareResultCtrl);
                compareResultCtrl.Dock = DockStyle.Fill;
                compareResultCtrl.SetCompareResult(result);

                DevComponents.DotNetBar.Bar containingBar = FindBarByContent(pdcComparationResult, dotNetBarManager1);
                if (containingBar != null)
                    ShowBar(containingBar);

                dciComparationResult.Visible = true;
                // The tab is always made visible; whether it also takes focus depends on
                // selecttab.
                dciComparationResult.Selected = selecttab;
            }
            else
            {
                // No result: hides the comparison tab and brings the properties tab forward in its
                // bar.
                dciComparationResult.Visible = false;
                DevComponents.DotNetBar.Bar bar = FindBarByContent(dCIProps.Control, dotNetBarManager1);
                if (bar != null)
                    ShowBar(bar);
                dCIProps.Selected = true;
            }
        }

        public void HideCompareResult()
        {
            // Removes the hosted control without disposing it; compareResultCtrl keeps its
            // reference until the next ShowCompareResult disposes it.
            pdcComparationResult.Controls.Clear();
            dciComparationResult.Visible = false;
        }

        internal void SetGeneratedPreview()
        {
            // Copies the nailboard's generated preview into the properties navigator.
            _nvgProps.Preview = Nailboard.CommonProps.Preview;
        }

        protected void OnMySettingsChanged(object sender, EPEventArg e)
        {
            // Translation changes are considered only when the studio's current settings document
            // is NailboardSettings.
            NailboardSettings newsettings = StudioSettings.Instance.ActualDocument as NailboardSettings;
            if (newsettings != null)
            {
                // Retranslates when either the enabled flag or the language shortcut differs.
                // Modified is set only when TranslateAllTablesAndPins reports a change.
                if ((Nailboard.Settings.TranslationDictionary.Enabled != newsettings.TranslationDictionary.Enabled) ||
                    (Nailboard.Settings.TranslationDictionary.LanguageShortCut != newsettings.TranslationDictionary.LanguageShortCut))
                {
                    Nailboard.SetTranslationLanguage(newsettings);
                    if (Nailboard.TranslateAllTablesAndPins())
                        Modified = true;
                }
            }

            // Unforced, so it recolours only if the background colour changed.
            UpdateColors(false);
        }

        private void UpdateColors(bool forceUpdate = false)
        {
            // Example: with forceUpdate false and an unchanged background this does nothing; a
            // changed colour or a forced call recolours every graphical occurrence and renders.
            if (forceUpdate || _backgroundColor != Nailboard.BackgroundColor)
            {
                _backgroundColor = Nailboard.BackgroundColor;

                // These two flags are static and are switched off around the bulk recolour, then
                // restored in reverse order.
                BaseOccurrence.ProcessDirty = false; //Debug - Disable connection dirty flag upon connection modification cascade

                BaseRenderable_New.RaiseOnDataModified = false;
                Nailboard.GetOrganizerOccurrences().OfType<IDrawingGraphicalOccurrence>().ForEach(occ => occ.UpdateColors(_backgroundColor));
                BaseRenderable_New.RaiseOnDataModified = true;

                BaseOccurrence.ProcessDirty = true; //Debug - Disable connection dirty flag upon connection modification cascade

                GraphicsControl.Render(true);

            }
        }

        #endregion

        private void CtrlNailboard_Load(object sender, EventArgs e)
        {
            // Restores the comparison result stored on the nailboard; a null result hides the tab
            // and selects the properties tab instead.
            ShowCompareResult(Nailboard.CompareResultData);
        }

        private void acDBGTest_Execute(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code ...................................................


        /// <summary>
        /// Creates every action in the components container, registers each with alpBaseLC and
        /// langRes1, and hooks its Execute handler. It also adds the comparison dock item and its
        /// panel to barProperties and hooks the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlNailboard));
            alpBaseLC.Parent = this;
            this.acDBGHoopsCamera = new Action(components);
            this.acDBGhoopstree = new Action(components);
            this.acDBGFps = new Action(components);
            this.acDBGRendHAsh = new Action(components);
            this.acDBGhoosStats = new Action(components);
            this.acDBGHoopsSave = new Action(components);
            this.acDBRelationViewer = new Action(components);
            this.acDBGRelGraph = new Action(components);
            this.acBasic = new Action(components);
            this.acTranslate = new Action(components);
            this.acRotate = new Action(components);
            this.acScale = new Action(components);
            this.acUpdateNailboard = new Action(components);
            this.acInsertControlPoint = new Action(components);
            this.acInsertNail = new Action(components);
            this.acInsertInnerDimension = new Action(components);
            this.acMoveHSegments = new Action(components);
            this.acAddToHarness = new Action(components);
            this.acRemoveFromHarness = new Action(components);
            this.acWirePath = new Action(components);
            this.acBendRadius = new Action(components);
            this.acShrinkCPath = new Action(components);
            this.acSelectSubHrns = new Action(components);
            this.acCompareTo = new Action(components);
            this.acShowCompare = new Action(components);
            this.acDBGTest = new Action(components);
            this.acApplyDisplayConfiguration = new Action(components);
            this.acInsertHarnessesTable = new Action(components);
            this.dciComparationResult = new DockContainerItem();
            this.pdcComparationResult = new PanelDockContainer();
            ((System.ComponentModel.ISupportInitialize)(this.barProperties)).BeginInit();
            this.barProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // alpBaseLC
            // 
            alpBaseLC.SetAction(dCIProps, null);
            langRes1.SetLRSable(dCIProps, LRSOption.ButtonOnly);
            alpBaseLC.SetAction(dCICmd, null);
            langRes1.SetLRSable(dCICmd, LRSOption.ButtonOnly);
            alpBaseLC.SetAction(dciViews, null);
            langRes1.SetLRSable(dciViews, LRSOption.ButtonOnly);
            langRes1.SetLRSable(grphControl_x, LRSOption.EnableOnly);
            langRes1.SetLRSable(propEditGrp1, LRSOption.EnableOnly);
            langRes1.SetLRSable(viewsControl, LRSOption.EnableOnly);
            viewsControl.Size = new System.Drawing.Size(184, 353);
            langRes1.SetLRSable(dotNetBarManager1, LRSOption.EnableOnly);
            acHide.CParent = this.components;
            langRes1.SetLRSable( acHide, LRSOption.EnableOnly);
            acShow.CParent = this.components;
            langRes1.SetLRSable( acShow, LRSOption.EnableOnly);
            acHideAllNotMe.CParent = this.components;
            langRes1.SetLRSable( acHideAllNotMe, LRSOption.EnableOnly);
            acShowAllHidden.CParent = this.components;
            langRes1.SetLRSable( acShowAllHidden, LRSOption.EnableOnly);
            acZoomEntity.CParent = this.components;
            langRes1.SetLRSable( acZoomEntity, LRSOption.EnableOnly);
            acFitScene.CParent = this.components;
            langRes1.SetLRSable( acFitScene, LRSOption.EnableOnly);
            // 
            // barProperties
            // 
            barProperties.Controls.Add(this.pdcComparationResult);
            barProperties.Items.AddRange(new BaseItem[] {
            this.dciComparationResult});
            langRes1.SetLRSable(barProperties, LRSOption.EnableOnly);
            barProperties.SelectedDockTab = 3;
            barProperties.Size = new System.Drawing.Size(190, 404);
            barProperties.Text = "Comparation result";
            barProperties.Controls.SetChildIndex(this.pdcComparationResult, 0);
            acPrint.CParent = this.components;
            langRes1.SetLRSable( acPrint, LRSOption.EnableOnly);
            acHiddenSelectMode.CParent = this.components;
            langRes1.SetLRSable( acHiddenSelectMode, LRSOption.EnableOnly);
            langRes1.SetLRSable(_toolTipInfo, LRSOption.EnableOnly);
            alpBaseLC.Actions.Add(this.acDBGHoopsCamera);
            alpBaseLC.Actions.Add(this.acDBGhoopstree);
            alpBaseLC.Actions.Add(this.acDBGFps);
            alpBaseLC.Actions.Add(this.acDBGRendHAsh);
            alpBaseLC.Actions.Add(this.acDBGhoosStats);
            alpBaseLC.Actions.Add(this.acDBGHoopsSave);
            alpBaseLC.Actions.Add(this.acDBRelationViewer);
            alpBaseLC.Actions.Add(this.acDBGRelGraph);
            alpBaseLC.Actions.Add(this.acBasic);
            alpBaseLC.Actions.Add(this.acTranslate);
            alpBaseLC.Actions.Add(this.acRotate);
            alpBaseLC.Actions.Add(this.acScale);
            alpBaseLC.Actions.Add(this.acUpdateNailboard);
            alpBaseLC.Actions.Add(this.acInsertControlPoint);
            alpBaseLC.Actions.Add(this.acInsertNail);
            alpBaseLC.Actions.Add(this.acInsertInnerDimension);
            alpBaseLC.Actions.Add(this.acMoveHSegments);
            alpBaseLC.Actions.Add(this.acAddToHarness);
            alpBaseLC.Actions.Add(this.acRemoveFromHarness);
            alpBaseLC.Actions.Add(this.acWirePath);
            alpBaseLC.Actions.Add(this.acBendRadius);
            alpBaseLC.Actions.Add(this.acShrinkCPath);
            alpBaseLC.Actions.Add(this.acSelectSubHrns);
            alpBaseLC.Actions.Add(this.acCompareTo);
            alpBaseLC.Actions.Add(this.acShowCompare);
            alpBaseLC.Actions.Add(this.acDBGTest);
            alpBaseLC.Actions.Add(this.acApplyDisplayConfiguration);
            alpBaseLC.Actions.Add(this.acInsertHarnessesTable);
            alpBaseLC.Enabled = true;
            langRes1.ControlClass="CtrlNailboard";
            acCmdRecord.CParent = this.components;
            langRes1.SetLRSable( acCmdRecord, LRSOption.EnableOnly);
            acCmdPlay.CParent = this.components;
            langRes1.SetLRSable( acCmdPlay, LRSOption.EnableOnly);
            acCmdPlayOne.CParent = this.components;
            langRes1.SetLRSable( acCmdPlayOne, LRSOption.EnableOnly);
            acCmdStop.CParent = this.components;
            langRes1.SetLRSable( acCmdStop, LRSOption.EnableOnly);
            // 
            // acDBGHoopsCamera
            // 
            this.acDBGHoopsCamera.CParent = this.components;
            langRes1.SetLRSable(this.acDBGHoopsCamera, LRSOption.ButtonOnly);
            this.acDBGHoopsCamera.Name = "acDBGHoopsCamera";
            this.acDBGHoopsCamera.Text = "CAMERA";
            this.acDBGHoopsCamera.Execute += new System.EventHandler(this.acDBGHoopsCamera_Execute);
            // 
            // acDBGhoopstree
            // 
            this.acDBGhoopstree.CParent = this.components;
            langRes1.SetLRSable(this.acDBGhoopstree, LRSOption.ButtonOnly);
            this.acDBGhoopstree.Name = "acDBGhoopstree";
            this.acDBGhoopstree.Text = "HOOPS";
            this.acDBGhoopstree.Execute += new System.EventHandler(this.acDEBUGHoopstree_Execute);
            // 
            // acDBGFps
            // 
            this.acDBGFps.CParent = this.components;
            this.acDBGFps.GlobalShortCut = true;
            langRes1.SetLRSable(this.acDBGFps, LRSOption.ButtonOnly);
            this.acDBGFps.Name = "acDBGFps";
            this.acDBGFps.ShortCut = ((Keys)((((Keys.Shift | Keys.Control)
                        | Keys.Alt) | Keys.F12)));
            this.acDBGFps.ShortCutAccess = ActionAccess.None;
            this.acDBGFps.Text = "FPS";
            this.acDBGFps.Execute += new System.EventHandler(this.acDBGFps_Execute);
            // 
            // acDBGRendHAsh
            // 
            this.acDBGRendHAsh.CParent = this.components;
            langRes1.SetLRSable(this.acDBGRendHAsh, LRSOption.ButtonOnly);
            this.acDBGRendHAsh.Name = "acDBGRendHAsh";
            this.acDBGRendHAsh.Text = "RendHash";
            this.acDBGRendHAsh.Execute += new System.EventHandler(this.acDBGRendHAsh_Execute);
            // 
            // acDBGhoosStats
            // 
            this.acDBGhoosStats.CParent = this.components;
            langRes1.SetLRSable(this.acDBGhoosStats, LRSOption.ButtonOnly);
            this.acDBGhoosStats.Name = "acDBGhoosStats";
            this.acDBGhoosStats.Text = "HoopsStat";
            this.acDBGhoosStats.Execute += new System.EventHandler(this.acDBGhoosStats_Execute);
            // 
            // acDBGHoopsSave
            // 
            this.acDBGHoopsSave.CParent = this.components;
            langRes1.SetLRSable(this.acDBGHoopsSave, LRSOption.ButtonOnly);
            this.acDBGHoopsSave.Name = "acDBGHoopsSave";
            this.acDBGHoopsSave.ShortCut = ((Keys)((((Keys.Shift | Keys.Control)
                        | Keys.Alt) | Keys.F9)));
            this.acDBGHoopsSave.ShortCutAccess = ActionAccess.None;
            this.acDBGHoopsSave.Text = "SAVE";
            this.acDBGHoopsSave.Execute += new System.EventHandler(this.acDBGHoopsSave_Execute);
            // 
            // acDBRelationViewer
            // 
            this.acDBRelationViewer.CParent = this.components;
            langRes1.SetLRSable(this.acDBRelationViewer, LRSOption.ButtonOnly);
            this.acDBRelationViewer.Name = "acDBRelationViewer";
            this.acDBRelationViewer.Text = "OCCTree";
            this.acDBRelationViewer.Execute += new System.EventHandler(this.acDBRelationViewer_Execute);
            // 
            // acDBGRelGraph
            // 
            this.acDBGRelGraph.CParent = this.components;
            this.acDBGRelGraph.GlobalShortCut = true;
            langRes1.SetLRSable(this.acDBGRelGraph, LRSOption.ButtonOnly);
            this.acDBGRelGraph.Name = "acDBGRelGraph";
            this.acDBGRelGraph.ShortCut = ((Keys)((((Keys.Shift | Keys.Control)
                        | Keys.Alt) | Keys.F10)));
            this.acDBGRelGraph.ShortCutAccess = ActionAccess.None;
            this.acDBGRelGraph.Text = "RelGraph";
            this.acDBGRelGraph.ToolTipText = "RelGraph";
            this.acDBGRelGraph.Execute += new System.EventHandler(this.acDBGRelGraph_Execute);
            // 
            // acBasic
            // 
            this.acBasic.CParent = this.components;
            this.acBasic.HelpTopic = "NLB_Selecting.htm";
            langRes1.SetLRSable(this.acBasic, LRSOption.EnableOnly);
            this.acBasic.Name = "acBasic";
            this.acBasic.Text = "Pointer";
            this.acBasic.ToolTipText = "a";
            this.acBasic.Execute += new System.EventHandler(this.acBasic_Execute);
            // 
            // acTranslate
            // 
            this.acTranslate.CParent = this.components;
            this.acTranslate.HelpTopic = "nlb_object_control_commands.htm";
            langRes1.SetLRSable(this.acTranslate, LRSOption.EnableOnly);
            this.acTranslate.MappedAction = "Move_Nail";
            this.acTranslate.Name = "acTranslate";
            this.acTranslate.Text = "Translate";
            this.acTranslate.ToolTipText = "a";
            this.acTranslate.Execute += new System.EventHandler(this.acTranslate_Execute);
            // 
            // acRotate
            // 
            this.acRotate.CParent = this.components;
            this.acRotate.HelpTopic = "nlb_object_control_commands.htm";
            langRes1.SetLRSable(this.acRotate, LRSOption.EnableOnly);
            this.acRotate.MappedAction = "Rotate_Nail";
            this.acRotate.Name = "acRotate";
            this.acRotate.Text = "Rotate";
            this.acRotate.ToolTipText = "a";
            this.acRotate.Execute += new System.EventHandler(this.acRotate_Execute);
            // 
            // acScale
            // 
            this.acScale.CParent = this.components;
            this.acScale.HelpTopic = "NLB_Scale.htm";
            langRes1.SetLRSable(this.acScale, LRSOption.EnableOnly);
            this.acScale.MappedAction = "Scale_Nail";
            this.acScale.Name = "acScale";
            this.acScale.Text = "Scale";
            this.acScale.ToolTipText = "a";
            this.acScale.Execute += new System.EventHandler(this.acScale_Execute);
            // 
            // acUpdateNailboard
            // 
            this.acUpdateNailboard.CParent = this.components;
            this.acUpdateNailboard.HelpTopic = "NLB_Update_Nailboard.htm";
            langRes1.SetLRSable(this.acUpdateNailboard, LRSOption.EnableOnly);
            this.acUpdateNailboard.MappedAction = "UpdateNailboard_Nail";
            this.acUpdateNailboard.Name = "acUpdateNailboard";
            this.acUpdateNailboard.Text = "Update Nailboard";
            this.acUpdateNailboard.ToolTipText = "a";
            this.acUpdateNailboard.Execute += new System.EventHandler(this.acUpdateNailboard_Execute);
            // 
            // acInsertControlPoint
            // 
            this.acInsertControlPoint.CParent = this.components;
            this.acInsertControlPoint.HelpTopic = "NLB_OBJ_Control_Point.htm";
            langRes1.SetLRSable(this.acInsertControlPoint, LRSOption.EnableOnly);
            this.acInsertControlPoint.MappedAction = "InsertCP_Nail";
            this.acInsertControlPoint.Name = "acInsertControlPoint";
            this.acInsertControlPoint.Text = "Insert Control Point";
            this.acInsertControlPoint.ToolTipText = "a";
            this.acInsertControlPoint.Execute += new System.EventHandler(this.acInsertControlPoint_Execute);
            // 
            // acInsertNail
            // 
            this.acInsertNail.CParent = this.components;
            this.acInsertNail.HelpTopic = "NLB_OBJ_Nail.htm";
            langRes1.SetLRSable(this.acInsertNail, LRSOption.EnableOnly);
            this.acInsertNail.MappedAction = "InsertNail_Nail";
            this.acInsertNail.Name = "acInsertNail";
            this.acInsertNail.Text = "Insert Nail";
            this.acInsertNail.ToolTipText = "a";
            this.acInsertNail.Execute += new System.EventHandler(this.acInsertNail_Execute);
            // 
            // acInsertInnerDimension
            // 
            this.acInsertInnerDimension.CParent = this.components;
            this.acInsertInnerDimension.HelpTopic = "NLB_OBJ_Inner_Dimension.htm";
            langRes1.SetLRSable(this.acInsertInnerDimension, LRSOption.EnableOnly);
            this.acInsertInnerDimension.MappedAction = "InsertInnerDim_Nail";
            this.acInsertInnerDimension.Name = "acInsertInnerDimension";
            this.acInsertInnerDimension.Text = "Insert Inner Dimension";
            this.acInsertInnerDimension.ToolTipText = "a";
            this.acInsertInnerDimension.Execute += new System.EventHandler(this.acInsertInnerDimension_Execute);
            // 
            // acMoveHSegments
            // 
            this.acMoveHSegments.CParent = this.components;
            this.acMoveHSegments.HelpTopic = "NLB_Moving_WireHarnessSegments.htm";
            langRes1.SetLRSable(this.acMoveHSegments, LRSOption.EnableOnly);
            this.acMoveHSegments.MappedAction = "MoveHarness_Nail";
            this.acMoveHSegments.Name = "acMoveHSegments";
            this.acMoveHSegments.Text = "Move HSegments";
            this.acMoveHSegments.ToolTipText = "a";
            this.acMoveHSegments.Execute += new System.EventHandler(this.acMoveHSegments_Execute);
            // 
            // acAddToHarness
            // 
            this.acAddToHarness.CParent = this.components;
            this.acAddToHarness.HelpTopic = "NLB_OBJ_Add_Remove_Objects_From_Harness.htm";
            langRes1.SetLRSable(this.acAddToHarness, LRSOption.EnableOnly);
            this.acAddToHarness.MappedAction = "AddToHarness_Nail";
            this.acAddToHarness.Name = "acAddToHarness";
            this.acAddToHarness.Text = "Add To Harness";
            this.acAddToHarness.ToolTipText = "Add selected object to harness";
            this.acAddToHarness.Execute += new System.EventHandler(this.acAddToHarness_Execute);
            // 
            // acRemoveFromHarness
            // 
            this.acRemoveFromHarness.CParent = this.components;
            this.acRemoveFromHarness.HelpTopic = "NLB_OBJ_Add_Remove_Objects_From_Harness.htm";
            langRes1.SetLRSable(this.acRemoveFromHarness, LRSOption.EnableOnly);
            this.acRemoveFromHarness.MappedAction = "RemFromHarness_Nail";
            this.acRemoveFromHarness.Name = "acRemoveFromHarness";
            this.acRemoveFromHarness.Text = "Remove From Harness";
            this.acRemoveFromHarness.ToolTipText = "Remove selected object from harness";
            this.acRemoveFromHarness.Execute += new System.EventHandler(this.acRemoveFromHarness_Execute);
            // 
            // acWirePath
            // 
            this.acWirePath.CParent = this.components;
            this.acWirePath.HelpTopic = "NLB_ShowWirePath.htm";
            langRes1.SetLRSable(this.acWirePath, LRSOption.EnableOnly);
            this.acWirePath.Name = "acWirePath";
            this.acWirePath.Text = "Wire Path";
            this.acWirePath.ToolTipText = "Show whole wire path";
            this.acWirePath.Execute += new System.EventHandler(this.acWirePath_Execute);
            // 
            // acBendRadius
            // 
            this.acBendRadius.CParent = this.components;
            this.acBendRadius.HelpTopic = "NLB_BendingRadius.htm";
            langRes1.SetLRSable(this.acBendRadius, LRSOption.EnableOnly);
            this.acBendRadius.Name = "acBendRadius";
            this.acBendRadius.Text = "Bend Radius";
            this.acBendRadius.ToolTipText = "Check bend radius of bundles and cables";
            this.acBendRadius.Execute += new System.EventHandler(this.acBendRadius_Execute);
            // 
            // acShrinkCPath
            // 
            this.acShrinkCPath.CParent = this.components;
            langRes1.SetLRSable(this.acShrinkCPath, LRSOption.EnableOnly);
            this.acShrinkCPath.MappedAction = "acShrinkCPath_Nail";
            this.acShrinkCPath.Name = "acShrinkCPath";
            this.acShrinkCPath.Text = "ShrinkBundle";
            this.acShrinkCPath.ToolTipText = "Shrink bundle or cable";
            this.acShrinkCPath.Execute += new System.EventHandler(this.acShrinkCPath_Execute);
            // 
            // acSelectSubHrns
            // 
            this.acSelectSubHrns.CParent = this.components;
            this.acSelectSubHrns.HelpTopic = "NLB_OBJ_Harness_Components.htm";
            langRes1.SetLRSable(this.acSelectSubHrns, LRSOption.EnableOnly);
            this.acSelectSubHrns.MappedAction = "SelectSubHrns";
            this.acSelectSubHrns.Name = "acSelectSubHrns";
            this.acSelectSubHrns.Text = "Select sub harness";
            this.acSelectSubHrns.ToolTipText = "a";
            this.acSelectSubHrns.Execute += new System.EventHandler(this.acSelectSubHrns_Execute);
            // 
            // acCompareTo
            // 
            this.acCompareTo.CParent = this.components;
            langRes1.SetLRSable(this.acCompareTo, LRSOption.EnableOnly);
            this.acCompareTo.Name = "acCompareTo";
            this.acCompareTo.Text = "#CompareTo";
            this.acCompareTo.ToolTipText = "#CompareToTooltip";
            this.acCompareTo.Execute += new System.EventHandler(this.acCompareTo_Execute);
            // 
            // acShowCompare
            // 
            this.acShowCompare.CParent = this.components;
            langRes1.SetLRSable(this.acShowCompare, LRSOption.EnableOnly);
            this.acShowCompare.Name = "acShowCompare";
            this.acShowCompare.Text = "#Show compare";
            this.acShowCompare.ToolTipText = "#Shop compare tooltip";
            this.acShowCompare.Execute += new System.EventHandler(this.acShowCompare_Execute);
            // 
            // acDBGTest
            // 
            this.acDBGTest.CParent = this.components;
            langRes1.SetLRSable(this.acDBGTest, LRSOption.NoOption);
            this.acDBGTest.Name = "acDBGTest";
            this.acDBGTest.Text = "Test";
            this.acDBGTest.Execute += new System.EventHandler(this.acDBGTest_Execute);
            // 
            // acApplyDisplayConfiguration
            // 
            this.acApplyDisplayConfiguration.CParent = this.components;
            langRes1.SetLRSable(this.acApplyDisplayConfiguration, LRSOption.EnableOnly);
            this.acApplyDisplayConfiguration.Name = "acApplyDisplayConfiguration";
            this.acApplyDisplayConfiguration.Text = "Apply DC";
            this.acApplyDisplayConfiguration.ToolTipText = "Apply DC tooltip";
            this.acApplyDisplayConfiguration.Execute += new System.EventHandler(this.acApplyStyle_Execute);
            // 
            // acInsertHarnessesTable
            // 
            this.acInsertHarnessesTable.CParent = this.components;
            this.acInsertHarnessesTable.HelpTopic = "NLB_OBJ_WireHarnesses_Table.htm";
            langRes1.SetLRSable(this.acInsertHarnessesTable, LRSOption.EnableOnly);
            this.acInsertHarnessesTable.MappedAction = "Place_WireHarness_Nail";
            this.acInsertHarnessesTable.Name = "acInsertHarnessesTable";
            this.acInsertHarnessesTable.Text = "Insert table of harnesses";
            this.acInsertHarnessesTable.ToolTipText = "Inserts table of harnesses in this nailboard";
            this.acInsertHarnessesTable.Execute += new System.EventHandler(this.acInsertHarnessesTable_Execute);
            // 
            // dciComparationResult
            // 
            alpBaseLC.SetAction(this.dciComparationResult, null);
            this.dciComparationResult.Control = this.pdcComparationResult;
            langRes1.SetLRSable(this.dciComparationResult, LRSOption.ButtonOnly);
            this.dciComparationResult.Name = "dciComparationResult";
            this.dciComparationResult.Text = "Comparation result";
            this.dciComparationResult.VisibleChanged += new System.EventHandler(this.dciComparationResult_VisibleChanged);
            // 
            // pdcComparationResult
            // 
            this.pdcComparationResult.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pdcComparationResult.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.pdcComparationResult.DisabledBackColor = System.Drawing.Color.Empty;
            this.pdcComparationResult.Location = new System.Drawing.Point(3, 23);
            langRes1.SetLRSable(this.pdcComparationResult, LRSOption.ButtonOnly);
            this.pdcComparationResult.Name = "pdcComparationResult";
            this.pdcComparationResult.Size = new System.Drawing.Size(184, 353);
            // 
            // pdcComparationResult.Style
            // 
            this.pdcComparationResult.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pdcComparationResult.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pdcComparationResult.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pdcComparationResult.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pdcComparationResult.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pdcComparationResult.Style.GradientAngle = 90;
            this.pdcComparationResult.TabIndex = 50;
            // 
            // CtrlNailboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            langRes1.SetLRSable(this, LRSOption.EnableOnly);
            this.Name = "CtrlNailboard";
            this.Size = new System.Drawing.Size(498, 404);
            this.Load += new System.EventHandler(this.CtrlNailboard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barProperties)).EndInit();
            this.barProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
