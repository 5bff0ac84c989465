// Stand-in for the studio's document and editor-control bases (host, not here): the lifecycle
// the studio runs a module's document and control through, their side bar, actions, commands and
// property bar. Plain WinForms; it draws no scene.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.Entities;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.AppCore.UIProvider
{
    /// <summary>What the studio hands a module: here, the property-bar editors it registers by occurrence type.</summary>
    public class BaseUIProvider
    {
        public Dictionary<Type, Func<IPropertyBarControlCMD>> PropertyEditors { get; } = new Dictionary<Type, Func<IPropertyBarControlCMD>>();
    }
}

namespace QUADATO.Harness.AppCore.Entities
{
    public class SideBarItem
    {
        public SideBarItem(string id, string documentTypeId, string text, Control control, int imageIndex, bool b1, bool b2, string helpTopic)
        {
            Id = id;
            Text = text;
            Control = control;
            HelpTopic = helpTopic;
        }

        public string Id { get; }
        public string Text { get; }
        public Control Control { get; }
        public string HelpTopic { get; }
    }
}

namespace QUADATO.Harness.Core.Properties
{
    public interface IPropertyBarControlBase
    {
        void SetValue(object[] vals, object[] senders);
        bool ReadOnly { get; set; }
        event EventHandler ValueChanged;
    }
}

namespace QUADATO.Harness.AppCore.PropGrid
{
    public interface IPropertyBarControlCMD : QUADATO.Harness.Core.Properties.IPropertyBarControlBase
    {
        IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl);
    }

    /// <summary>The property bar: shows the editors registered for the selected occurrences' types.</summary>
    public class PropEditGrp : FlowLayoutPanel
    {
        public PropEditGrp()
        {
            FlowDirection = FlowDirection.TopDown;
        }

        public List<IPropertyBarControlCMD> Editors { get; } = new List<IPropertyBarControlCMD>();

        public void ShowFor(BaseUIProvider ui, FlexBaseOrganizer organizer, CommandInvoker invoker, bool readOnly)
        {
            Controls.Clear();
            Editors.Clear();
            object[] selected = organizer.SelectSet.Cast<object>().ToArray();
            if (ui == null || selected.Length == 0) return;
            foreach (Type type in selected.Select(o => o.GetType()).Distinct())
            {
                if (!ui.PropertyEditors.TryGetValue(type, out var factory)) continue;
                IPropertyBarControlCMD editor = factory();
                if (Editors.Any(e => e.GetType() == editor.GetType())) continue;
                editor.SetValue(selected, selected);
                editor.ReadOnly = readOnly;
                editor.ValueChanged += (s, e) => invoker.ExecuteCommand(editor.PrepareCommand(organizer.SelectSet.Cast<object>().ToList(), organizer.CurrentView.GraphicsControl));
                Editors.Add(editor);
                Controls.Add((Control)editor);
            }
        }
    }
}

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>The base of a module's editor control and its lifecycle.</summary>
    public class BaseStudioControl : UserControl
    {
        private static ImageList _images16;

        protected FlexBaseOrganizer _organizer;
        protected BaseUIProvider _UI;
        protected string _formSetName;
        protected HpDModule _hpdModule;
        protected List<ActionControlBase> _actionControlsList = new List<ActionControlBase>();
        protected Dictionary<Action, ActionControlBase> _actionControlsDict = new Dictionary<Action, ActionControlBase>();
        protected Dictionary<IUndoable, ActionControlBase> _commands = new Dictionary<IUndoable, ActionControlBase>();
        protected CommandInvoker _commandInvoker = new CommandInvoker();
        protected IUndoable _defaultCommand;
        protected ActionList alpBaseLC = new ActionList();
        protected LangRes langRes1 = new LangRes();

        protected BaseStudioControl(BaseUIProvider uiprov, FlexBaseOrganizer organizer)
        {
            _UI = uiprov;
            _organizer = organizer;
        }

        /// <summary>The studio's 16-pixel icons (blank placeholders).</summary>
        public static ImageListStreamer GetImageList16Stream()
        {
            if (_images16 == null)
            {
                _images16 = new ImageList { ImageSize = new Size(16, 16) };
                for (int i = 0; i < 200; i++) _images16.Images.Add(new Bitmap(16, 16));
            }
            return _images16.ImageStream;
        }

        public CommandInvoker CommandInvoker => _commandInvoker;
        public bool Modified { get; set; }
        public List<ActionControlBase> ExposedActions { get; private set; }
        public virtual string DocumentTypeId => string.Empty;
        public virtual string DocumentSideBarId => string.Empty;
        protected virtual UVPEnvironment UvpEnvironment => UVPEnvironment.Nailboard;

        /// <summary>The studio's initialisation of a shown control.</summary>
        public void InitializeControl(bool readOnly)
        {
            OnCI_CreateControls();
            OnCI_AttachControls();
            OnAfterCI_AttachControls();
            OnCI_LoadData();
            SetUpDefaultCommand();
            ExposedActions = CreateExposedActionList();
            // The list is made afresh, so the commands' radios are looked up again and the current one checked.
            foreach (IUndoable command in _commands.Keys.ToList())
            {
                if (_actionControlsDict.TryGetValue(_commands[command].Action, out ActionControlBase control)) _commands[command] = control;
            }
            if (_commandInvoker.CurrentCommand != null && _commands.TryGetValue(_commandInvoker.CurrentCommand, out ActionControlBase current)) current.Checked = true;
            SetUpUI(true, readOnly);
            ActivateControlOnce();
            ActivateControl();
            AfterWindowRegistered();
        }

        /// <summary>The studio's closing of the control, before it is disposed.</summary>
        public void CloseControl()
        {
            DeactivateControl();
            UnregisterFromIoC();
            CloseAllAssociatedRedPillWindows();
        }

        public virtual IEnumerable<SideBarItem> GetSideBarItems() => Enumerable.Empty<SideBarItem>();
        protected virtual void OnCI_CreateControls() { }
        protected virtual void OnCI_AttachControls() { }
        protected virtual void OnAfterCI_AttachControls() { }
        protected virtual void OnCI_LoadData() { }
        protected virtual void SetUpDefaultCommand() { }
        /// <summary>The base starts the list afresh; a module adds its action controls.</summary>
        protected virtual List<ActionControlBase> CreateExposedActionList()
        {
            _actionControlsList.Clear();
            return _actionControlsList;
        }
        protected virtual void SetUpUI(bool libraryexists, bool Readonly) { }
        public virtual void ActivateControlOnce() { }
        protected virtual void ActivateControl() { }
        public virtual void AfterWindowRegistered() { }
        protected virtual void DeactivateControl() { }
        protected virtual void UnregisterFromIoC() { }
        protected virtual void CloseAllAssociatedRedPillWindows() { }

        /// <summary>Makes the command current, ending the one before, and checks its radio.</summary>
        protected void RunCommand(IUndoable command, ActionControlBase actionControl)
        {
            _commandInvoker.StartCommand(command);
            if (actionControl is ActionControlRadio)
            {
                foreach (ActionControlBase radio in _actionControlsDict.Values.OfType<ActionControlRadio>())
                    radio.Checked = radio == actionControl;
            }
        }

        protected void RunCommand(IUndoable command)
        {
            _commands.TryGetValue(command, out ActionControlBase actionControl);
            RunCommand(command, actionControl);
        }
    }
}

namespace QUADATO.Harness.Drawing.Controls
{
    /// <summary>The base of a 2D drawing's editor control: graphics area, side bar tree, properties bar and tools.</summary>
    public class BaseDrawingControl : BaseStudioControl
    {
        protected Control grphControl_x = new GraphicsPanel();
        protected PropEditGrp propEditGrp1 = new PropEditGrp { Dock = DockStyle.Fill };
        protected Bar barProperties = new Bar { Dock = DockStyle.Right, Width = 220 };
        protected DockContainerItem dCIProps = new DockContainerItem { Name = "dCIProps", Text = "Properties" };
        protected DockContainerItem dCICmd = new DockContainerItem { Name = "dCICmd", Text = "Command" };
        protected DockContainerItem dciViews = new DockContainerItem { Name = "dciViews", Text = "Views" };
        protected Control viewsControl = new Panel();
        protected DotNetBarManager dotNetBarManager1 = new DotNetBarManager();
        protected ToolTip _toolTipInfo = new ToolTip();
        protected Action acHide = new Action { Name = "acHide", Text = "Hide" };
        protected Action acShow = new Action { Name = "acShow", Text = "Show" };
        protected Action acHideAllNotMe = new Action { Name = "acHideAllNotMe", Text = "Hide others" };
        protected Action acShowAllHidden = new Action { Name = "acShowAllHidden", Text = "Show all" };
        protected Action acZoomEntity = new Action { Name = "acZoomEntity", Text = "Zoom" };
        protected Action acFitScene = new Action { Name = "acFitScene", Text = "Fit" };
        protected Action acPrint = new Action { Name = "acPrint", Text = "Print" };
        protected Action acHiddenSelectMode = new Action { Name = "acHiddenSelectMode", Text = "Hidden select mode" };
        protected Action acCmdRecord = new Action { Name = "acCmdRecord", Text = "Record" };
        protected Action acCmdPlay = new Action { Name = "acCmdPlay", Text = "Play" };
        protected Action acCmdPlayOne = new Action { Name = "acCmdPlayOne", Text = "Play one" };
        protected Action acCmdStop = new Action { Name = "acCmdStop", Text = "Stop" };
        protected Action InsertOuterDimensionAction = new Action { Name = "acInsertOuterDimension", Text = "Insert Outer Dimension" };
        protected DockContainerItem _lastSelectedDockContainerItem;
        protected EntityTreeViewEx _occTreeView;
        protected NvgProps _nvgProps = new NvgProps();
        protected UserControl _nvgGenInfo = new UserControl();
        protected string _globalsearchingLabel = LRS.Instance["Studio", "GlobalSearch", "GlobalSearch"];
        protected const string HelpTopicIdGlobalSearching = "Global_Searching.htm";

        protected BaseDrawingControl(BaseUIProvider uiprov, FlexBaseOrganizer organizer) : base(uiprov, organizer)
        {
            dCIProps.Control = propEditGrp1;
            dciViews.Control = viewsControl;
            barProperties.Controls.Add(propEditGrp1);
            barProperties.Controls.Add(viewsControl);
            barProperties.Items.AddRange(new BaseItem[] { dCIProps, dCICmd, dciViews });
            dotNetBarManager1.Bars.Add(barProperties);
            InsertOuterDimensionAction.Execute += acInsertOuterDimension_Execute;
            acHide.Execute += (s, e) => ModifySelectSetForShowHide().ToList().ForEach(o => o.Visible = false);
            acShow.Execute += (s, e) => ModifySelectSetForShowHide().ToList().ForEach(o => o.Visible = true);
            Controls.Add(grphControl_x);
            Controls.Add(barProperties);
        }

        /// <summary>The studio's icon of an occurrence kind in trees and lists.</summary>
        public static int GetTreeviewImgIndexByType(OCC_TYPE type) => (int)type % 200;

        public IGraphicsControl GraphicsControl { get; protected set; }
        public EntityTreeViewEx TreeView => _occTreeView;
        protected StudioSettings Settings => StudioSettings.Instance;

        public void ActivateTreeview(bool active)
        {
            if (_occTreeView != null) _occTreeView.Enabled = active;
        }

        protected virtual EntityTreeViewEx GetTreeviewInstance() => null;

        public override IEnumerable<SideBarItem> GetSideBarItems()
        {
            yield return new SideBarItem(DocumentSideBarId, DocumentTypeId, LRS.Instance["Studio", "Tree", "Tree"], _occTreeView, 0, false, false, "Tree.htm");
        }

        protected override void OnCI_CreateControls()
        {
            // The action controls exist from the start, since loading and the default command use them.
            CreateExposedActionList();
            _occTreeView = GetTreeviewInstance();
            if (_occTreeView != null) _occTreeView.Dock = DockStyle.Fill;
        }

        protected override void OnCI_AttachControls()
        {
            // The board's current view gets the graphics control.
            _organizer.CurrentView.GraphicsControl = GraphicsControl;
            _organizer.HighlightSet.AfterSelectionChanged += HighlightSet_AfterSelectionChanged;
            _organizer.SelectSet.SelectionChanged += SelectSet_SelectionChanged;
            SimpleIoCContainer.Register(typeof(IfrmSelectEntity<IRenderable>), _organizer.ID, this);
            SetDockContainer();
        }

        protected override void OnCI_LoadData()
        {
            if (_occTreeView is OccurrenceTreeView tree)
            {
                tree.Organizer = _organizer;
                tree.Attach();
            }
        }

        protected override void ActivateControl()
        {
            SelectSet_SelectionChanged(this, EventArgs.Empty);
        }

        protected override void UnregisterFromIoC()
        {
            _organizer.HighlightSet.AfterSelectionChanged -= HighlightSet_AfterSelectionChanged;
            _organizer.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;
        }

        /// <summary>The base's own tools: Hide and Show of the selected occurrences, and Insert Outer Dimension.</summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();
            _actionControlsDict[acHide] = new ActionControlButton(acHide, "View", "Hide");
            _actionControlsDict[acShow] = new ActionControlButton(acShow, "View", "Show");
            _actionControlsDict[InsertOuterDimensionAction] = new ActionControlRadio(InsertOuterDimensionAction, "SceneMan", "InsertOuterDimension");
            return list;
        }

        protected virtual void SetDockContainer() { }
        protected virtual void EnableManipulators(bool move, bool rot, bool scale) { }
        protected virtual IEnumerable<BaseOccurrence> ModifySelectSetForShowHide() => _organizer.SelectSet;
        protected virtual void HighlightSet_AfterSelectionChanged(object sender, EventArgs<BaseOccurrence> E) { }
        protected virtual void nvgGobalSearch_BeforeSearchStart(object sender, EventArgs e) { }
        protected virtual void acInsertOuterDimension_Execute(object sender, EventArgs e) { }
        protected object CreateUserControlFactory() => null;
        protected void GraphicsControlMouseHover(object sender, EventArgs e) { }
        protected void GraphicsControlOnMouseDown(object sender, MouseEventArgs e) { }
        protected void GraphicsControlOnMouseUp(object sender, MouseEventArgs e) { }
        protected void GraphicsControlHighlightChanging(object sender, EventArgs e) { }

        /// <summary>The selection decides the manipulators and the property bar's editors.</summary>
        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            bool any = _organizer.SelectSet.Count > 0;
            EnableManipulators(any, any, any);
            propEditGrp1.ShowFor(_UI, _organizer, _commandInvoker, false);
        }

        protected Bar FindBarByContent(Control content, DotNetBarManager manager)
            => manager.Bars.FirstOrDefault(b => b.Items.OfType<DockContainerItem>().Any(i => i.Control == content));

        protected void ShowBar(Bar bar)
        {
            bar.Visible = true;
        }

        /// <summary>The action's check follows the dock item's visibility.</summary>
        protected void DockItemVisibleChanged(DockContainerItem item, List<ActionControlBase> actionControls, Action action)
        {
            foreach (ActionControlBase control in actionControls.Where(c => c.Action == action)) control.Checked = item.Visible;
        }
    }

    /// <summary>The general-properties panel with the board's preview.</summary>
    public class NvgProps : UserControl
    {
        public Image Preview { get; set; }
    }
}

namespace QUADATO.Harness.AppCore.Documents
{
    public enum SaveResult { Saved, SkippedNotModified, SkippedNonCommercial, Failed }

    /// <summary>The base of a studio document: its controls, side bar, actions, save and close.</summary>
    public abstract class BaseDocument : UserControl
    {
        private bool _modified;
        private readonly TabControl _sideBar = new TabControl { Dock = DockStyle.Left, Width = 280 };

        protected BaseUIProvider _UI;
        protected string _docName;
        protected string _selectedID;
        protected string _selectedSideID;
        protected bool _showPotemkinPanel;
        protected Dictionary<string, BaseStudioControl> _controls = new Dictionary<string, BaseStudioControl>();
        protected List<SideBarItem> _sidebarList = new List<SideBarItem>();
        protected CommandInvoker _commandInvoker = new CommandInvoker();
        protected ActionList _alp_Main = new ActionList();
        protected LangRes langRes1 = new LangRes();
        protected Action acSave = new Action { Name = "acSave", Text = "Save" };

        protected BaseDocument(BaseUIProvider uiProv, bool isNewDoc)
        {
            _UI = uiProv;
            IsNewDoc = isNewDoc;
            acSave.Execute += (s, e) => SaveDocument(true, new StringBuilder(), new StringBuilder());
            _alp_Main.Actions.Add(acSave);
        }

        public bool IsNewDoc { get; }
        public string DocumentName => _docName;
        public bool CanClose { get; protected set; } = true;
        public List<ActionControlBase> ExposedActions { get; private set; }
        public IReadOnlyList<SideBarItem> SideBarItems => _sidebarList;
        public BaseStudioControl SelectedControl => _selectedID != null && _controls.TryGetValue(_selectedID, out var c) ? c : null;
        public event EventHandler DocumentNameChanged;

        public bool Modified
        {
            get { return _modified || _controls.Values.Any(c => c.Modified); }
            set
            {
                _modified = value;
                foreach (BaseStudioControl control in _controls.Values) control.Modified = value;
            }
        }

        public abstract ICommonDocProps FlexDataSource { get; set; }
        public abstract ICloneable FlexDataSettings { get; set; }
        public virtual string HelpTopic => _sidebarList.FirstOrDefault(s => s.Id == _selectedSideID)?.HelpTopic ?? string.Empty;

        /// <summary>The studio's opening of the document.</summary>
        public void OpenDocument(bool readOnly = false)
        {
            OnDI_CreateControls();
            BaseStudioControl control = SelectedControl;
            Controls.Add(control);
            control.InitializeControl(readOnly);
            _sidebarList = control.GetSideBarItems().ToList();
            foreach (SideBarItem item in _sidebarList.Where(i => i.Control != null))
            {
                TabPage page = new TabPage(item.Text) { Name = item.Id };
                item.Control.Dock = DockStyle.Fill;
                page.Controls.Add(item.Control);
                _sideBar.TabPages.Add(page);
            }
            _sideBar.SelectedIndexChanged += (s, e) => _selectedSideID = _sideBar.SelectedTab?.Name;
            Controls.Add(_sideBar);
            ExposedActions = CreateExposedActionList().Concat(control.ExposedActions).ToList();
            OnDI_LoadLayout();
        }

        /// <summary>Selects a side-bar panel by its ID, as a click on its tab does.</summary>
        public void SelectSide(string id)
        {
            TabPage page = _sideBar.TabPages[id];
            if (page != null) _sideBar.SelectedTab = page;
            _selectedSideID = id;
        }

        /// <summary>The studio's closing of the document.</summary>
        public void CloseDocument()
        {
            foreach (BaseStudioControl control in _controls.Values) control.CloseControl();
            Dispose();
        }

        protected virtual void OnDI_CreateControls() { }
        protected virtual void OnDI_LoadLayout() { }
        protected abstract SaveResult InnerSaveDocument();

        protected virtual List<ActionControlBase> CreateExposedActionList()
            => new List<ActionControlBase> { new ActionControlButton(acSave, "File", "mnSave") };

        /// <summary>Runs the save and answers whether it did not fail.</summary>
        public virtual bool SaveDocument(bool backup, StringBuilder err, StringBuilder warnings)
        {
            SaveResult result = InnerSaveDocument();
            LastSaveResult = result;
            return result != SaveResult.Failed;
        }

        public SaveResult LastSaveResult { get; private set; }

        /// <summary>Keeps a backup copy of the entity's file beside it.</summary>
        protected void BackupClosedEntity(ICommonDocProps entity)
        {
            (entity as FlexNailboard)?.MakeBackup();
        }

        protected void OnDocumentNameChange()
        {
            DocumentNameChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BaseStudioControl control in _controls.Values) control.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace QUADATO.Harness.Drawing.Documents
{
    public abstract class BaseDrawingDoc : BaseDocument
    {
        protected BaseDrawingDoc(BaseUIProvider uiProv, bool isNewDoc) : base(uiProv, isNewDoc) { }
    }
}
