/*
 * A wizard form that gathers what a new nailboard needs: a file name, an empty or template start,
 * the harnesses to include, an electrical configuration and a display configuration. The
 * constructor hands the caller's Flex2DDrawingInputs to SetControls, which fills two harness grids
 * (workspace and workdesk) and a configuration grid; only one harness grid is visible at a time.
 * The page-changing handler checks the file name and, when a designer is given, skips the
 * configuration page. Handlers keep row checks and the all-harnesses box in step, with the shared
 * _killEvent flag suppressing re-entry. On Finish the choices are written back into the same
 * inputs object and DialogResult becomes OK.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Nailboard.Forms
{
	public class WizNewNailboard : QUADATO.Harness.Primitives.Forms.FlexForm
	{
		/// <summary>
		/// Resolved from the project location in the constructor and passed to every
		/// IsValidFileName check; it stays null when the form is built without inputs.
		/// </summary>
		private FILE_SYSTEM _filesys;

		/// <summary>
		/// The caller's inputs object. SetControls reads it, and Finish writes the name, template
		/// path, harness Use flags, electrical configuration and display configuration back into
		/// this same instance.
		/// </summary>
		private Flex2DDrawingInputs _nailInputs;

		/// <summary>
		/// When set, only harnesses with this designer's ID are listed and all are pre-checked. The
		/// workspace/workdesk switches are hidden, and the configuration page is skipped. Cleared
		/// in Dispose.
		/// </summary>
		private FlexDesigner _designer;

		/// <summary>
		/// Re-entry guard. It is true while code changes check states, so the CheckedChanged and
		/// AfterEdit handlers ignore those programmatic changes.
		/// </summary>
		private bool _killEvent;

		private IContainer components;

		private Wizard wizHarness;

		private WizardPage wzpHarness;

		private WizardPage wzpName;

		private TextBoxStd txtName;

		private LabelStd lblName;

		private WizardPage wzpTemplate;

		private QUADATO.Harness.Primitives.Browsers.FileChooser fchTemplate;

		private RadioButtonStd rdbByTemplate;

		private RadioButtonStd rdbEmptyNailboard;

		private LabelStd lblVariant;

		private TextBoxStd txtVariant;

		private LabelStd lblHarness;

	/// <summary>       
	/// Vrac vstupy pro vytvren nailboardu.
	/// </summary>
	public Flex2DDrawingInputs NailboardInputs
	{
		get
		{
			return _nailInputs;
		}
	}

	/// <summary>
	/// Reflects the check box on the name page, which SetControls turns on by default.
	/// </summary>
	public bool OpenPromptly
	{
		get
		{
			return chkOpen.Checked;
		}
	}

	/// <summary>
	/// Inicializuje novou instanci WizNewNailboard.
	/// </summary>
	protected WizNewNailboard() :
		this(null, null)
	{
	}

	/// <summary>
	/// Inicializuje novou instanci WizNewNailboard.
	/// </summary>
	public WizNewNailboard(Flex2DDrawingInputs nailInputs, FlexDesigner designer)
	{
		// The designer controls must exist before SetControls touches them.
		InitializeComponent();
		ControlUtils.SetWizardTo2007(wizHarness);
		_nailInputs = nailInputs;
		_designer = designer;
		// The protected parameterless constructor passes null, which leaves the grids unconfigured
		// and _filesys null.
		if (nailInputs != null)
		{
			_filesys = FlexIOBase.GetFileSystem(nailInputs.ProjectLocation);
			SetControls(nailInputs);
		}
		flxElConfig.Load2007Style();
		flxHarnessWSP.Load2007Style();
		flxHarnessDSK.Load2007Style();
		// Loads the current project's nailboard display configuration set into the selector on the
		// style page.
		displayConfigurationSelector.SetStyleSet(FlexProject.CurrentProject.NailboardDisplayConfigurationSet);
	}

	/// <summary>
	/// Provede test vytvoen nailboardu. 
	/// Podmnkami pro ztzen vytven Nailboardu jsou:
	/// 1 zadn receovac znaky jako \ / : * ? " | aj.
	/// 2 nen zadan nzev existujcho Nailboardu
	/// </summary>
	private bool TestFileCreation()
	{
		string name = txtName.Text;
		// The target file is the typed name plus ".hxn" in the project folder, for example "Main"
		// gives Main.hxn.
		string path = FlexIOBase.BuildPath(NailboardInputs.ProjectLocation, name + ".hxn");
		// The duplicate check runs first, so an existing file reports the FileExists message even
		// if the name would also be invalid.
		if (FlexIOBase.FileExists(path))
		{
			ShowMessageBox(string.Format("Err{0}FileExists", FlexDocType.Nailboard));
			return false;
		}
		// The name must pass the file-system check, and an access marker file must be creatable at
		// the target path; either failure reports CannotCreateFile.
		if (!FlexIOBase.IsValidFileName(txtName.Text, _filesys) || !FileManager.CanCreateAccessMarkerFile(path))
		{
			ShowMessageBox(string.Format("Err{0}CannotCreateFile", FlexDocType.Nailboard));
			return false;
		}
		return true;
		// Builds the message key from the document type, for example Err + Nailboard + FileExists,
		// and passes the typed name as the message argument.
		void ShowMessageBox(string lrsKey)
		{
			FlexMessageBox.Error("Studio", lrsKey, name);
		}
	}

	/// <summary>
	/// Returns the grid whose switch is both enabled and checked. If neither qualifies, for example
	/// when both switches are disabled, it falls back to the workspace grid.
	/// </summary>
	private FlexFlexGrid GetActiveFlexgrid()
	{
		if (rdbWorkspace.Enabled && rdbWorkspace.Checked)
		{
			return flxHarnessWSP;
		}
		if (rdbWorkdesk.Enabled && rdbWorkdesk.Checked)
		{
			return flxHarnessDSK;
		}
		return flxHarnessWSP;
	}

	/// <summary>   
	/// Napln jednotlivch ovlaccch prvkov defaultmi dle model dat.   
	/// </summary>   
	private void SetControls(Flex2DDrawingInputs nailInputs)
	{
			// Next stays disabled until txtName_TextChanged approves a name. Assigning a different
			// default name below raises that handler, which re-evaluates the button at once.
			wzpName.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
			txtName.Text = nailInputs.Name;
			// The wizard starts in empty-nailboard mode, so the template chooser is disabled. Once
			// enabled, it accepts only existing files and paths.
			rdbEmptyNailboard.Checked = true;
			fchTemplate.Enabled = false;
			fchTemplate.CheckFileExists = true;
			fchTemplate.CheckPathExists = true;
			fchTemplate.Filter = Singleton<LRS>.Instance["HXNT_Filter", "HXNT_Filter"];
			fchTemplate.InitialPath = StudioSettings.Instance.DefaultTemplatePath;
			txtVariant.Text = nailInputs.VariantName;
			// Each switch is enabled only when Lamparna reports that mode available. Both are
			// hidden when a designer is given, because the designer's type decides the grid.
			rdbWorkspace.Enabled = Lamparna.Instance.IsWorkspaceAvailable();
			rdbWorkdesk.Enabled = Lamparna.Instance.IsWorkdeskAvailable();
			rdbWorkdesk.Visible = rdbWorkspace.Visible = _designer == null;
			flxHarnessWSP.ExtendLastCol = flxHarnessDSK.ExtendLastCol = true;
			flxHarnessWSP.AllowAddNew = flxHarnessDSK.AllowAddNew = false;
			flxHarnessWSP.AllowSorting = flxHarnessDSK.AllowSorting = AllowSortingEnum.None;
			flxHarnessWSP.AllowDelete = flxHarnessDSK.AllowDelete = false;
			// Both grids get three columns (use check, harness name, designer name), one fixed
			// header row and no fixed columns. Data rows are appended below the header.
			flxHarnessDSK.Cols.Count = flxHarnessWSP.Cols.Count = 3;
			flxHarnessDSK.Rows.Count = flxHarnessWSP.Rows.Count = 1;
			flxHarnessDSK.Cols.Fixed = flxHarnessWSP.Cols.Fixed = 0;
			flxHarnessDSK.Rows.Fixed = flxHarnessWSP.Rows.Fixed = 1;
			flxHarnessWSP.Cols[0].DataType = flxHarnessDSK.Cols[0].DataType = typeof(bool);
			flxHarnessWSP.Cols[0].TextAlignFixed = flxHarnessDSK.Cols[0].TextAlignFixed = TextAlignEnum.CenterCenter;
			flxHarnessWSP.Cols[0].ImageAlign = flxHarnessDSK.Cols[0].ImageAlign = ImageAlignEnum.CenterCenter;
			flxHarnessWSP.Cols[0].AllowEditing = flxHarnessDSK.Cols[0].AllowEditing = true;
			flxHarnessWSP.Cols[1].DataType = flxHarnessDSK.Cols[1].DataType = typeof(string);
			flxHarnessWSP.Cols[1].AllowEditing = false;
			flxHarnessDSK.Cols[1].AllowEditing = false;
			flxHarnessWSP.Cols[2].DataType = flxHarnessDSK.Cols[2].DataType = typeof(string);
			flxHarnessWSP.Cols[2].AllowEditing = false;
			flxHarnessDSK.Cols[2].AllowEditing = false;
			flxHarnessWSP.SelectionMode = flxHarnessDSK.SelectionMode = SelectionModeEnum.Row;
			//Prvni vzdy header v obou gridech
			flxHarnessDSK[0, 0] = flxHarnessWSP[0, 0] = Singleton<LRS>.Instance["Nailboard", "Use", "Use"];
			flxHarnessDSK[0, 1] = flxHarnessWSP[0, 1] = Singleton<LRS>.Instance["Nailboard", "Harness", "Harness"];
			flxHarnessWSP[0, 2] = Singleton<LRS>.Instance["Nailboard", "Workspace", "Workspace"];
			flxHarnessDSK[0, 2] = Singleton<LRS>.Instance["Nailboard", "Workdesk", "Workdesk"];
			// Harnesses are added in order of harness name using the TextNumberComparer_Default
			// comparer.
			foreach (WHarness item in nailInputs.Harnesses.Values.OrderBy(whs => whs.HarnessName, QUADATO.Harness.Common.StringComparer.StringComparer.TextNumberComparer_Default()))
			{
				if (_designer == null || item.DesignerID == _designer.ID)
				{
					FlexFlexGrid grid;
					// Workdesk harnesses go to the workdesk grid; Workspace and every other
					// arrange type go to the workspace grid.
					switch (item.DesignerArrangeType)
					{
					case ArrangeType.Workspace:
						grid = flxHarnessWSP;
						break;
					case ArrangeType.Workdesk:
						grid = flxHarnessDSK;
						break;
					default:
						grid = flxHarnessWSP;
						break;
					}
					grid.Rows.Count++;
					// With a designer every listed harness starts checked; otherwise the check
					// mirrors the harness's Use flag.
					grid.SetCellCheck(grid.Rows.Count - 1, 0, (_designer != null || item.Use) ? CheckEnum.Checked : CheckEnum.Unchecked);
					grid.Rows[grid.Rows.Count - 1][1] = item.HarnessName;
					grid.Rows[grid.Rows.Count - 1][2] = item.DesignerName;
					// The harness ID stored here is how Finish and both UpdateGridFor methods
					// match rows to harnesses. Header rows keep null UserData.
					grid.Rows[grid.Rows.Count - 1].UserData = item.HarnessID;
				}
			}
			if (_designer == null)
			{
				//Pokud je povolen workspace i workdesk  tak se da default ten, kde je nejvic svazku
				//Pokud je povolen jen jeden -  tak se defaultne da pres ten.
				//Jinak - workspace.
				bool showWorkspace = (rdbWorkspace.Enabled && rdbWorkdesk.Enabled) ? (flxHarnessWSP.Rows.Count >= flxHarnessDSK.Rows.Count) : (!rdbWorkdesk.Enabled);
				// Suppresses the switch handlers so they do not run flxHarnessAfterEdit halfway
				// through setup.
				_killEvent = true;
				flxHarnessWSP.Visible = showWorkspace;
				flxHarnessDSK.Visible = !showWorkspace;
				rdbWorkspace.Checked = showWorkspace;
				rdbWorkdesk.Checked = !showWorkspace;
				_killEvent = false;
			}
			else
			{
				//Pokud je v designeru workspace  visible = true
				//Pokud je v designeru workdesk   visible = false
				bool isWorkspace = _designer is FlexWorkspace;
				_killEvent = true;
				flxHarnessWSP.Visible = isWorkspace;
				flxHarnessDSK.Visible = !isWorkspace;
				rdbWorkspace.Checked = isWorkspace;
				rdbWorkdesk.Checked = !isWorkspace;
				_killEvent = false;
			}
			// If this changes the box's state, chkAllHarnesses_CheckedChanged runs and applies it
			// to every data row of the active grid.
			chkAllHarnesses.Checked = _designer != null;
			//Enabled pouze pokud je alespo jeden harness k dispozici.
			chkAllHarnesses.Enabled = GetActiveFlexgrid().Rows.Count > 1;
			//Musi se jeste prepocitat kolku gridu .. jinak budou rozsypany v designeru -> 2 hinobrazeni  workspace /workdesk.
			flxHarnessWSP.ScaleRows();
			flxHarnessDSK.ScaleRows();
			flxHarnessWSP.AutoSizeCols();
			flxHarnessDSK.AutoSizeCols();
			flxElConfig.Enabled = Lamparna.Instance.IsVariantAndOptionsAvailable();
			txtVariantConfig.Text = nailInputs.VariantName;
			flxElConfig.ExtendLastCol = true;
			flxElConfig.AllowAddNew = false;
			flxElConfig.AllowSorting = AllowSortingEnum.None;
			flxElConfig.AllowDelete = false;
			flxElConfig.Cols.Count = 3;
			// One header row, one "All configurations" row, then one row per configuration; for
			// example, three configurations give five rows.
			flxElConfig.Rows.Count = _nailInputs.ElConfigs.Count + 2;
			flxElConfig.Cols.Fixed = 0;
			flxElConfig.Rows.Fixed = 1;
			flxElConfig.Cols[0].DataType = typeof(bool);
			flxElConfig.Cols[0].TextAlignFixed = TextAlignEnum.CenterCenter;
			flxElConfig.Cols[0].ImageAlign = ImageAlignEnum.CenterCenter;
			flxElConfig.Cols[0].AllowEditing = true;
			flxElConfig.Cols[1].DataType = typeof(string);
			flxElConfig.Cols[1].AllowEditing = false;
			flxElConfig.Cols[2].AllowEditing = false;
			flxElConfig.Cols[2].DataType = typeof(string);
			flxElConfig.SelectionMode = SelectionModeEnum.Row;
			flxElConfig.Rows[0][0] = Singleton<LRS>.Instance["Nailboard", "Use", "Use"];
			flxElConfig.Rows[0][1] = Singleton<LRS>.Instance["Nailboard", "ElConfig", "ElConfig"];
			flxElConfig.Rows[0][2] = Singleton<LRS>.Instance["Nailboard", "Description", "Description"];
			// With no designer, or a designer without a current configuration, the "All
			// configurations" row starts checked. Otherwise the row whose Id matches starts
			// checked.
			string selectedElConfigID = _designer?.CurrentElConfigurationID;
			flxElConfig.SetCellCheck(1, 0, (selectedElConfigID == null) ? CheckEnum.Checked : CheckEnum.Unchecked);
			flxElConfig.Rows[1][1] = Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"];
			flxElConfig.Rows[1][2] = Singleton<LRS>.Instance["Nailboard", "ElConfigDescription", "ElConfigDescription"];
			// The null UserData here is how Finish turns this row into SelectedElConfig = null.
			flxElConfig.Rows[1].UserData = null;
			int count = 1;
			foreach (ElectricConfiguration electricConfiguration in _nailInputs.ElConfigs)
			{
				// The pre-increment places the first configuration in row 2.
				flxElConfig.SetCellCheck(++count, 0, (selectedElConfigID == electricConfiguration.Id) ? CheckEnum.Checked : CheckEnum.Unchecked);
				flxElConfig.Rows[count][1] = electricConfiguration.Name;
				flxElConfig.Rows[count][2] = electricConfiguration.Description;
				flxElConfig.Rows[count].UserData = electricConfiguration.Id;
			}
			flxElConfig.ScaleRows();
			flxElConfig.AutoSizeCols();
			chkOpen.Checked = true;
			// Preselects the set's default display configuration when it has one.
			NailboardDisplayConfiguration nailboardDefaultDisplayConfiguration = FlexProject.CurrentProject.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration;
			if (nailboardDefaultDisplayConfiguration != null)
			{
				displayConfigurationSelector.SelectStyle(nailboardDefaultDisplayConfiguration.ID);
			}
			// Matches the empty-nailboard starting mode: the override box is hidden and forced on,
			// and the selector fills the page.
			SetSelectStyleMode(false);
	}

	private eWizardButtonState ToWizardState(bool enabled)
	{
		return enabled ? eWizardButtonState.True : eWizardButtonState.False;
	}

	/// <summary>
	/// Removes every row whose harness ID is already in currentInputs, so only harnesses not yet on
	/// the nailboard remain to add. The header row has null UserData and is never matched.
	/// </summary>
	private void UpdateGridForAdd(Flex2DDrawingInputs currentInputs, FlexFlexGrid flexgrid)
	{
		foreach (KeyValuePair<string, WHarness> harness in currentInputs.Harnesses)
		{
			Row row = null;
			foreach (Row item in flexgrid.Rows)
			{
				if (item.UserData != null && item.UserData.ToString() == harness.Key)
				{
					row = item;
					break;
				}
			}
			if (row != null)
			{
				flexgrid.Rows.Remove(row);
			}
		}
	}

	/// <summary>
	/// Keeps only rows whose harness is in currentInputs. Matching rows are collected first and
	/// removed afterwards, so the Rows collection is not changed while it is being enumerated.
	/// </summary>
	private void UpdateGridForRemove(Flex2DDrawingInputs currentInputs, FlexFlexGrid flexgrid)
	{
		List<Row> list = new List<Row>();
		foreach (Row row in flexgrid.Rows)
		{
			if (row.UserData != null)
			{
				string key = row.UserData.ToString();
				if (!currentInputs.Harnesses.ContainsKey(key))
				{
					list.Add(row);
				}
			}
		}
		foreach (Row item in list)
		{
			flexgrid.Rows.Remove(item);
		}
	}

	/// <summary>
	/// Turns the wizard into a single-page harness picker for adding harnesses to an existing
	/// nailboard.
	/// </summary>
	public void SetAddMode(Flex2DDrawingInputs currentInputs)
	{
		Text = Singleton<LRS>.Instance["Nailboard", "WizNewNailboard_Add", "LRS:Add harness to Nailboard"];
			wzpHarness.PageDescription = Singleton<LRS>.Instance["Nailboard", "WizNewNailboard_Add_PageDesc", "Select one or more harnesses to add"];
			UpdateGridForAdd(currentInputs, flxHarnessWSP);
			UpdateGridForAdd(currentInputs, flxHarnessDSK);
			bool workspace = false;
			bool workdesk = false;
			// Each iteration overwrites both flags, so the last harness enumerated decides them;
			// WorkExtended counts as workspace.
			foreach (KeyValuePair<string, WHarness> harness in currentInputs.Harnesses)
			{
				workdesk = harness.Value.DesignerArrangeType == ArrangeType.Workdesk;
				workspace = harness.Value.DesignerArrangeType == ArrangeType.Workspace || harness.Value.DesignerArrangeType == ArrangeType.WorkExtended;
			}
			// The switch matching the existing harnesses is selected and the other is disabled, so
			// added harnesses come from the same kind of grid.
			if (workspace)
			{
				rdbWorkspace.CheckState = CheckState.Checked;
				rdbWorkdesk.Enabled = false;
			}
			if (workdesk)
			{
				rdbWorkdesk.CheckState = CheckState.Checked;
				rdbWorkspace.Enabled = false;
			}
			// With only the harness page left, Finish is reached from it directly. OnCreateControl
			// detects this mode by the missing name page.
			wizHarness.WizardPages.Clear();
			wizHarness.WizardPages.Add(wzpHarness);
	}

	/// <summary>
	/// Mirror of SetAddMode for removing harnesses; the grid keeps only harnesses already on the
	/// nailboard.
	/// </summary>
	public void SetRemoveMode(Flex2DDrawingInputs currentInputs)
	{
		Text = Singleton<LRS>.Instance["Nailboard", "WizNewNailboard_Remove", "LRS:Remove harness from Nailboard"];
			wzpHarness.PageDescription = Singleton<LRS>.Instance["Nailboard", "WizNewNailboard_Remove_PageDesc", "Select one or more harnesses to remove"];
			UpdateGridForRemove(currentInputs, flxHarnessWSP);
			UpdateGridForRemove(currentInputs, flxHarnessDSK);
			wizHarness.WizardPages.Clear();
			wizHarness.WizardPages.Add(wzpHarness);
	}

	/// <summary>
	/// Replaces the designer's page texts with localized ones once the control is created.
	/// </summary>
	protected override void OnCreateControl()
	{
			base.OnCreateControl();
			wzpName.PageDescription = Singleton<LRS>.Instance["Nailboard", "wizPDescName", "wizPDescName"];
			wzpName.PageTitle = Singleton<LRS>.Instance["Nailboard", "wizPTitName", "wizPTitName"];
			wzpTemplate.PageDescription = Singleton<LRS>.Instance["Nailboard", "wizPDescTemplate", "wizPDescTemplate"];
			wzpTemplate.PageTitle = Singleton<LRS>.Instance["Nailboard", "wizPTitTemplate", "wizPTitTemplate"];
			// Add and remove mode keep the description that SetAddMode or SetRemoveMode set.
			if (wizHarness.WizardPages.Contains(wzpName))
				wzpHarness.PageDescription = Singleton<LRS>.Instance["Nailboard", "wizPDescHarness", "wizPDescHarness"];
			wzpHarness.PageTitle = Singleton<LRS>.Instance["Nailboard", "wizPTitHarness", "wizPTitHarness"];
			wzpConfiguration.PageDescription = Singleton<LRS>.Instance["Nailboard", "wizPDescElConfig", "wizPDescElConfig"];
			wzpConfiguration.PageTitle = Singleton<LRS>.Instance["Nailboard", "wizPTitElConfig", "wizPTitElConfig"];
			wzpStyle.PageTitle = Singleton<LRS>.Instance["Nailboard", "wizDisplayConfiguration", "Display configuration"];
			wzpStyle.PageDescription = Singleton<LRS>.Instance["Nailboard", "wizDisplayConfigurationDescription", "Select display configuration for nailboard"];
			wizHarness.HeaderImageSize = new System.Drawing.Size(48, 48);
	}

	/// <summary>   
	/// Dokon events FinishButtonClick.   
	/// </summary>   
	private void wizHarness_FinishButtonClick(object sender, CancelEventArgs e)
	{
			// If the read/write check fails, the message is shown and DialogResult stays unset, so
			// no inputs are changed.
			if (!IOUtils.HpdCanReadWrite(out string faultMessage))
			{
				FlexMessageBox.ShowText(FlexMessageBox.Type.Error, faultMessage);
				return;
			}
			// The template path is set only in template mode; otherwise TemplatePath keeps
			// whatever value it already had.
			_nailInputs.Name = txtName.Text;
			if (rdbByTemplate.Checked)
			{
				_nailInputs.TemplatePath = fchTemplate.Path;
			}
			//Zde je pouzita u jmena ID svazku. 
			//Prvni radek v gridu nikdy obsahovat id svazku nemuze - proto cyklus zacina na 1.
			//Pozuva se pritom grid  , ktery je aktivni = tedy ma visible=true
			FlexFlexGrid activeFlexgrid = GetActiveFlexgrid();
			for (int j = 1; j < activeFlexgrid.Rows.Count; j++)
			{
				// Starts at row 1 to skip the header. Every data row carries a harness ID set in
				// SetControls.
				string harnessID = activeFlexgrid.Rows[j].UserData.ToString();
				if (_nailInputs.Harnesses.ContainsKey(harnessID))
				{
					WHarness harness = _nailInputs.Harnesses[harnessID];
					harness.Use = activeFlexgrid.GetCellCheck(j, 0) == CheckEnum.Checked;
					_nailInputs.Harnesses[harnessID] = harness;
				}
			}
			// The first checked row wins, and flxElConfig_AfterEdit keeps exactly one row checked.
			// If none is checked, SelectedElConfig keeps its earlier value.
			for (int k = 1; k < flxElConfig.Rows.Count; k++)
			{
				if (flxElConfig.GetCellCheck(k, 0) == CheckEnum.Checked)
				{
					_nailInputs.SelectedElConfig = ((flxElConfig.Rows[k].UserData != null) ? flxElConfig.Rows[k].UserData.ToString() : null);
					break;
				}
			}
			// The chosen display configuration is copied only when the override box is checked,
			// while the override flag is always written.
			// displayConfigurationSelector_OnStyleSelected also writes the configuration whenever
			// a style is picked.
			if (chkOverrideTemplateDisplayConfiguration.Checked)
			{
				_nailInputs.NailboardDisplayConfiguration = displayConfigurationSelector.GetSelectedStyle() as NailboardDisplayConfiguration;
			}
			_nailInputs.OverrideDisplayConfiguration = chkOverrideTemplateDisplayConfiguration.Checked;
			DialogResult = DialogResult.OK;
	}

	/// <summary>   
	/// Dokon event WizardPageChanging. 
	/// Ovla po stisknut tlatek dalsi/predchozi    a pipadnp zablokuje pechod pokud se nejedn o posln od WizardPageChanged).   
	/// </summary>   
	private void wizHarness_WizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
	{
			// Runs whenever the name page is left, in either direction; a name that is taken or
			// cannot be created keeps the user on the page.
			if (e.OldPage == wzpName && !TestFileCreation())
			{
				e.Cancel = true;
			}
			if (e.OldPage == wzpTemplate && e.NewPage == wzpHarness)
			{
				e.Cancel = false;
			}
			// With a designer, the configuration page is skipped both ways: forward from the
			// harness page lands on the style page, and back from the style page lands on the
			// harness page.
			if (_designer != null)
			{
				if (e.OldPage == wzpHarness && e.NewPage == wzpConfiguration)
				{
					//If the designer is not null, the user does not select the electrical configuration
					e.NewPage = wzpStyle;
				}
				//If the designer is not null, the user does not select the electrical configuration
				if (e.OldPage == wzpStyle && e.NewPage == wzpConfiguration)
				{
					e.NewPage = wzpHarness;
				}
			}
	}

	/// <summary>   
	/// Dokon event WizardPageChanged.   
	/// </summary>   
	private void wizHarness_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
	{
		if (e.OldPage == wzpTemplate && e.NewPage == wzpHarness)
		{
			// Places the switches 16 pixels after the label, whose width depends on its localized
			// text.
			rdbWorkspace.Left = lblHarness.Right + 16;
			rdbWorkdesk.Left = rdbWorkspace.Right + 16;
		}
		if (e.NewPage == wzpStyle)
		{
			// Finish is enabled unless the override is on and no style has been selected yet.
			if (!chkOverrideTemplateDisplayConfiguration.Checked || displayConfigurationSelector.GetSelectedStyle() != null)
			{
				wzpStyle.FinishButtonEnabled = eWizardButtonState.True;
			}
			else
			{
				wzpStyle.FinishButtonEnabled = eWizardButtonState.False;
			}
		}
	}

	/// <summary>   
	/// Dokon event TextChanged. 
	/// Kontrolujeme blokace nzvu erostom receovac znaky jako \ / : * ? " | aj.   
	/// </summary>   
	private void txtName_TextChanged(object sender, EventArgs e)
	{
		// Blank or whitespace-only names, and names the file system rejects, disable Next. Whether
		// the file already exists is checked only on leaving the page.
		bool validName = txtName.Text.Trim() != "" && FlexIOBase.IsValidFileName(txtName.Text, _filesys);
		wzpName.NextButtonEnabled = ToWizardState(validName);
	}

	/// <summary>   
	/// Dokon event CheckChanged u radio buttonu.   
	/// Dovoluje povolit daly krok vpjen "vbr ze sablony"   
	/// </summary>   
	private void rdbEmptyNailboard_CheckedChanged(object sender, EventArgs e)
	{
		// Reacts only when this option becomes checked; the partner handler covers the other case.
		// Without a template, Next is always allowed and a display configuration must be chosen,
		// because the override box is hidden but checked.
		if (rdbEmptyNailboard.Checked)
		{
			fchTemplate.Enabled = false;
			wzpTemplate.NextButtonEnabled = eWizardButtonState.True;
			SetSelectStyleMode(false);
		}
	}

	/// <summary>   
	/// Dokon event CheckChanged u radio buttonu.   
	/// Dovoluje povolit daly krok vpjen "vbr ze sablony".   
	/// </summary>   
	private void rdbByTemplate_CheckedChanged(object sender, EventArgs e)
	{
		// Next requires the chosen path to exist as a file, and fchTemplate_PathChanged
		// re-evaluates it. The override box is shown unchecked, so the template's own style is
		// used unless the user opts in.
		if (rdbByTemplate.Checked)
		{
			fchTemplate.Enabled = true;
			wzpTemplate.NextButtonEnabled = ToWizardState(FlexIOBase.FileExists(fchTemplate.Path));
			SetSelectStyleMode(true);
		}
	}

	private void chkOverrideTemplateStyle_CheckedChanged(object sender, EventArgs e)
	{
		// The selector is usable only while the override is on; the Finish rule is the same one
		// used in wizHarness_WizardPageChanged.
		displayConfigurationSelector.Enabled = chkOverrideTemplateDisplayConfiguration.Checked;
		if (!chkOverrideTemplateDisplayConfiguration.Checked || displayConfigurationSelector.GetSelectedStyle() != null)
		{
			wzpStyle.FinishButtonEnabled = eWizardButtonState.True;
		}
		else
		{
			wzpStyle.FinishButtonEnabled = eWizardButtonState.False;
		}
	}

	/// <summary>
	/// The argument is true in template mode. Setting Checked may raise
	/// chkOverrideTemplateStyle_CheckedChanged, which updates the selector and the Finish button.
	/// </summary>
	private void SetSelectStyleMode(bool chkOverrideTemplateStyleEnabled)
	{
		chkOverrideTemplateDisplayConfiguration.Visible = chkOverrideTemplateStyleEnabled;
		chkOverrideTemplateDisplayConfiguration.Checked = !chkOverrideTemplateStyleEnabled;
		if (!chkOverrideTemplateStyleEnabled)
		{
			// Without the check box, the selector fills its page with a 2-pixel margin at the top
			// and bottom.
			displayConfigurationSelector.Top = 2;
			displayConfigurationSelector.Height = displayConfigurationSelector.Parent.Height - 4;
			return;
		}
		// Example: the check box has Top 8 and Height 19, giving a top of 29; on the 263-pixel
		// style page the height is 263 - 4 - 29 = 230.
		int top = chkOverrideTemplateDisplayConfiguration.Top + chkOverrideTemplateDisplayConfiguration.Height + 2;
		int height = displayConfigurationSelector.Parent.Height - 4 - top;
		displayConfigurationSelector.Top = top;
		displayConfigurationSelector.Height = height;
	}

	/// <summary>   
	/// Dokon event PathChanged na FileChooseru.   
	/// </summary>   
	private void fchTemplate_PathChanged(object sender, EventArgs e)
	{
		wzpTemplate.NextButtonEnabled = ToWizardState(FlexIOBase.FileExists(fchTemplate.Path));
	}

	private void rdbWorkspace_CheckedChanged(object sender, EventArgs e)
	{
		// Ignores unchecking and any change made while _killEvent is set.
		if (!_killEvent && rdbWorkspace.Checked)
		{
			rdbWorkCheckedChanged(FlexDocType.Workspace);
		}
	}

	private void rdbWorkdesk_CheckedChanged(object sender, EventArgs e)
	{
		if (!_killEvent && rdbWorkdesk.Checked)
		{
			rdbWorkCheckedChanged(FlexDocType.Workdesk);
		}
	}

	/// <summary>
	/// Shows the chosen grid and recomputes the all-harnesses box for it by calling
	/// flxHarnessAfterEdit as if column 0 had been edited.
	/// </summary>
	private void rdbWorkCheckedChanged(FlexDocType type)
	{
		switch (type)
		{
		case FlexDocType.Workspace:
			flxHarnessWSP.Visible = true;
			flxHarnessDSK.Visible = false;
			flxHarnessAfterEdit(flxHarnessWSP, 0);
			break;
		case FlexDocType.Workdesk:
			flxHarnessDSK.Visible = true;
			flxHarnessWSP.Visible = false;
			flxHarnessAfterEdit(flxHarnessDSK, 0);
			break;
		}
	}

	private void flxHarnessWSP_AfterEdit(object sender, RowColEventArgs e)
	{
		if (!_killEvent)
		{
			flxHarnessAfterEdit(flxHarnessWSP, e.Col);
		}
	}

	private void flxHarnessDSK_AfterEdit(object sender, RowColEventArgs e)
	{
		if (!_killEvent)
		{
			flxHarnessAfterEdit(flxHarnessDSK, e.Col);
		}
	}

	/// <summary>   
	/// AfterEdit pro flxHarnessWSP i flxHarnessWSP. 
	/// Po zaskrtnut-odkrtvn checkboxu na danm indexu menme nastaven chkAllHarness    
	/// </summary>   
	private void flxHarnessAfterEdit(FlexFlexGrid flexHarness, int col)
	{
		// The flag stops the CheckState assignments below from reaching
		// chkAllHarnesses_CheckedChanged, which would otherwise overwrite every row.
		_killEvent = true;
		// With no data rows, allChecked starts false and allUnchecked stays true, so an empty grid
		// leaves the box unchecked.
		bool allChecked = flexHarness.Rows.Count > 1;
		bool allUnchecked = true;
		// Edits in columns other than the check column change nothing. Example: rows checked,
		// unchecked, checked give Indeterminate.
		if (col == 0)
		{
			chkAllHarnesses.Enabled = flexHarness.Rows.Count > 1;
			for (int i = 1; i < flexHarness.Rows.Count; i++)
			{
				allChecked &= flexHarness.GetCellCheck(i, 0) == CheckEnum.Checked;
				allUnchecked &= flexHarness.GetCellCheck(i, 0) == CheckEnum.Unchecked;
			}
			if (allChecked)
			{
				chkAllHarnesses.CheckState = CheckState.Checked;
				_killEvent = false;
			}
			else if (allUnchecked)
			{
				chkAllHarnesses.CheckState = CheckState.Unchecked;
				_killEvent = false;
			}
			else
			{
				chkAllHarnesses.CheckState = CheckState.Indeterminate;
			}
		}
		// Resets the flag on every path, including the Indeterminate case.
		_killEvent = false;
	}

	/// <summary>
	/// Applies the box to the active grid only, and only to data rows. The guard ignores the
	/// changes flxHarnessAfterEdit makes to the box.
	/// </summary>
	private void chkAllHarnesses_CheckedChanged(object sender, EventArgs e)
	{
		if (!_killEvent)
		{
			_killEvent = true;
			FlexFlexGrid activeFlexgrid = GetActiveFlexgrid();
			for (int i = 1; i < activeFlexgrid.Rows.Count; i++)
			{
				activeFlexgrid.SetCellCheck(i, 0, chkAllHarnesses.Checked ? CheckEnum.Checked : CheckEnum.Unchecked);
			}
			_killEvent = false;
		}
	}

	/// <summary>
	/// Makes the check column behave like radio buttons. Checking a row clears all the others,
	/// including the "All configurations" row, and unchecking the checked row checks it again, so
	/// exactly one row stays checked.
	/// </summary>
	private void flxElConfig_AfterEdit(object sender, RowColEventArgs e)
	{
		if (!_killEvent)
		{
			_killEvent = true;
			if (e.Col == 0)
			{
				if (flxElConfig.GetCellCheck(e.Row, e.Col) == CheckEnum.Checked)
				{
					for (int i = 1; i < flxElConfig.Rows.Count; i++)
					{
						if (i != e.Row)
						{
							flxElConfig.SetCellCheck(i, 0, CheckEnum.Unchecked);
						}
					}
				}
				else
				{
					flxElConfig.SetCellCheck(e.Row, e.Col, CheckEnum.Checked);
				}
			}
			_killEvent = false;
		}
	}

	private void displayConfigurationSelector_OnStyleSelected(object sender, GUIDVer styleId)
	{
		// IDs that do not resolve to a nailboard display configuration in the current project's
		// set are ignored. A valid pick is stored in the inputs at once and enables Finish.
		DisplayConfiguration displayConfiguration = FlexProject.CurrentProject.NailboardDisplayConfigurationSet.GetDisplayConfiguration(styleId);
		if (!(displayConfiguration is NailboardDisplayConfiguration nailboardDisplayConfiguration))
		{
			return;
		}
		NailboardInputs.NailboardDisplayConfiguration = nailboardDisplayConfiguration;
		wzpStyle.FinishButtonEnabled = eWizardButtonState.True;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Disposes the designer-created components, then drops the designer reference after base
		// disposal.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
		_designer = null;
	}

		private CheckBoxStd chkOpen;

		private WizardPage wzpConfiguration;

		private TextBoxStd txtVariantConfig;

		private LabelStd lblVariantConfig;

		private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxElConfig;

		private LabelStd lblElConfig;

		private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;

		private LangRes langRes1;

		/// <summary>
		/// This and rdbWorkspace are check boxes drawn as radio buttons. Exclusivity comes from the
		/// handlers and the SetControls code, not from a radio group.
		/// </summary>
		private CheckBoxStd rdbWorkdesk;

		private CheckBoxStd rdbWorkspace;

		/// <summary>
		/// Both harness grids sit at the same location on the harness page, so visibility alone
		/// decides which one the user sees.
		/// </summary>
		private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarnessWSP;

		private CheckBoxStd chkAllHarnesses;

		private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarnessDSK;

		private WizardPage wzpStyle;

		private QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl displayConfigurationSelector;

		private CheckBoxStd chkOverrideTemplateDisplayConfiguration;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QUADATO.Harness.Nailboard.Forms.WizNewNailboard));
		this.wizHarness = new DevComponents.DotNetBar.Wizard();
		this.wzpName = new DevComponents.DotNetBar.WizardPage();
		this.chkOpen = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
		this.txtName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
		this.lblName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
		this.wzpTemplate = new DevComponents.DotNetBar.WizardPage();
		this.fchTemplate = new QUADATO.Harness.Primitives.Browsers.FileChooser();
		this.rdbByTemplate = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
		this.rdbEmptyNailboard = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
		this.wzpHarness = new DevComponents.DotNetBar.WizardPage();
		this.flxHarnessWSP = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
		this.flxHarnessDSK = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
		this.rdbWorkdesk = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
		this.rdbWorkspace = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
		this.chkAllHarnesses = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
		this.lblHarness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
		this.txtVariant = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
		this.lblVariant = new QUADATO.Harness.Primitives.StdControls.LabelStd();
		this.wzpConfiguration = new DevComponents.DotNetBar.WizardPage();
		this.flxElConfig = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
		this.lblElConfig = new QUADATO.Harness.Primitives.StdControls.LabelStd();
		this.txtVariantConfig = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
		this.lblVariantConfig = new QUADATO.Harness.Primitives.StdControls.LabelStd();
		this.wzpStyle = new DevComponents.DotNetBar.WizardPage();
		this.chkOverrideTemplateDisplayConfiguration = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
		this.displayConfigurationSelector = new QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl();
		this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
		this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
		this.MinimumSize = new System.Drawing.Size(534, 425);
		this.wizHarness.SuspendLayout();
		this.wzpName.SuspendLayout();
		this.wzpTemplate.SuspendLayout();
		this.wzpHarness.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.flxHarnessWSP)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.flxHarnessDSK)).BeginInit();
		this.wzpConfiguration.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).BeginInit();
		this.wzpStyle.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
		base.SuspendLayout();
		// 
		// wizHarness
		// 
		this.wizHarness.CancelButtonText = "Cancel";
		this.wizHarness.Cursor = System.Windows.Forms.Cursors.Default;
		this.wizHarness.Dock = System.Windows.Forms.DockStyle.Fill;
		this.wizHarness.FinishButtonTabIndex = 3;
		this.wizHarness.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.wizHarness.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
		this.wizHarness.FooterStyle.BackColorGradientAngle = 90;
		this.wizHarness.FooterStyle.BorderBottomWidth = 1;
		this.wizHarness.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
		this.wizHarness.FooterStyle.BorderLeftWidth = 1;
		this.wizHarness.FooterStyle.BorderRightWidth = 1;
		this.wizHarness.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dotted;
		this.wizHarness.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
		this.wizHarness.FooterStyle.BorderTopWidth = 1;
		this.wizHarness.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wizHarness.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		this.wizHarness.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.wizHarness.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.wizHarness.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.wizHarness.HeaderDescriptionIndent = 16;
		this.wizHarness.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizHarness.HeaderImage")));
		this.wizHarness.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
		this.wizHarness.HeaderStyle.BackColorGradientAngle = 90;
		this.wizHarness.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dotted;
		this.wizHarness.HeaderStyle.BorderBottomWidth = 1;
		this.wizHarness.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
		this.wizHarness.HeaderStyle.BorderLeftWidth = 1;
		this.wizHarness.HeaderStyle.BorderRightWidth = 1;
		this.wizHarness.HeaderStyle.BorderTopWidth = 1;
		this.wizHarness.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wizHarness.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		this.wizHarness.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.wizHarness.HelpButtonVisible = false;
		this.wizHarness.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
		this.wizHarness.Location = new System.Drawing.Point(0, 0);
		this.langRes1.SetLRSable(this.wizHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wizHarness.Name = "wizHarness";
		this.wizHarness.Size = new System.Drawing.Size(532, 393);
		this.wizHarness.TabIndex = 0;
		this.wizHarness.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wzpName,
            this.wzpTemplate,
            this.wzpHarness,
            this.wzpConfiguration,
            this.wzpStyle});
		this.wizHarness.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizHarness_FinishButtonClick);
		this.wizHarness.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizHarness_WizardPageChanging);
		this.wizHarness.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizHarness_WizardPageChanged);
		// 
		// wzpName
		// 
		this.wzpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.wzpName.Controls.Add(this.chkOpen);
		this.wzpName.Controls.Add(this.txtName);
		this.wzpName.Controls.Add(this.lblName);
		this.wzpName.Location = new System.Drawing.Point(7, 72);
		this.langRes1.SetLRSable(this.wzpName, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wzpName.Name = "wzpName";
		this.wzpName.PageDescription = "Enter a name of the new Nailboard";
		this.wzpName.PageTitle = "Nailboard name";
		this.wzpName.Size = new System.Drawing.Size(518, 263);
		this.wzpName.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpName.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpName.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpName.TabIndex = 0;
		// 
		// chkOpen
		// 
		this.chkOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.chkOpen.AutoSize = true;
		// 
		// 
		// 
		this.chkOpen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chkOpen.Checked = true;
		this.chkOpen.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkOpen.CheckValue = "Y";
		this.chkOpen.FocusCuesEnabled = false;
		this.chkOpen.IsControlInvalid = false;
		this.chkOpen.Location = new System.Drawing.Point(17, 184);
		this.langRes1.SetLRSable(this.chkOpen, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.chkOpen.Name = "chkOpen";
		this.chkOpen.Size = new System.Drawing.Size(144, 16);
		this.chkOpen.TabIndex = 2;
		this.chkOpen.Text = "Open Nailboard promptly";
		// 
		// txtName
		// 
		this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		// 
		// 
		// 
		this.txtName.Border.Class = "TextBoxBorder";
		this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.txtName.ButtonCustom.Tooltip = "";
		this.txtName.ButtonCustom2.Tooltip = "";
		this.txtName.IsControlInvalid = false;
		this.txtName.Location = new System.Drawing.Point(12, 32);
		this.langRes1.SetLRSable(this.txtName, QUADATO.Harness.Common.LrsSystem.LRSOption.Manual);
		this.txtName.Name = "txtName"; this.txtName.AccessibleName = "txtName";
		this.txtName.Size = new System.Drawing.Size(493, 21);
		this.txtName.TabIndex = 1;
		this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
		// 
		// lblName
		// 
		this.lblName.AutoSize = true;
		// 
		// 
		// 
		this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
		this.lblName.IsControlInvalid = false;
		this.lblName.Location = new System.Drawing.Point(20, 10);
		this.langRes1.SetLRSable(this.lblName, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.lblName.Name = "lblName";
		this.lblName.Size = new System.Drawing.Size(35, 16);
		this.lblName.TabIndex = 0;
		this.lblName.Text = "Name:";
		// 
		// wzpTemplate
		// 
		this.wzpTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.wzpTemplate.Controls.Add(this.fchTemplate);
		this.wzpTemplate.Controls.Add(this.rdbByTemplate);
		this.wzpTemplate.Controls.Add(this.rdbEmptyNailboard);
		this.wzpTemplate.Location = new System.Drawing.Point(7, 72);
		this.langRes1.SetLRSable(this.wzpTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wzpTemplate.Name = "wzpTemplate";
		this.wzpTemplate.PageDescription = "Create an empty Nailboard or use some predefined template";
		this.wzpTemplate.PageTitle = "Template selection";
		this.wzpTemplate.Size = new System.Drawing.Size(518, 263);
		this.wzpTemplate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpTemplate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpTemplate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpTemplate.TabIndex = 0;
		// 
		// fchTemplate
		// 
		this.fchTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.fchTemplate.CheckFileExists = false;
		this.fchTemplate.CheckPathExists = false;
		this.fchTemplate.DefaultExt = "";
		this.fchTemplate.DefaultName = "";
		this.fchTemplate.Filter = "";
		this.fchTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.fchTemplate.InitialPath = "";
		this.fchTemplate.Location = new System.Drawing.Point(12, 68);
		this.langRes1.SetLRSable(this.fchTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.fchTemplate.Name = "fchTemplate";
		this.fchTemplate.Path = "";
		this.fchTemplate.ReadOnly = false;
		this.fchTemplate.Size = new System.Drawing.Size(490, 25);
		this.fchTemplate.TabIndex = 2;
		this.fchTemplate.PathChanged += new System.EventHandler(this.fchTemplate_PathChanged);
		// 
		// rdbByTemplate
		// 
		this.rdbByTemplate.AutoSize = true;
		// 
		// 
		// 
		this.rdbByTemplate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.rdbByTemplate.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.rdbByTemplate.IsControlInvalid = false;
		this.rdbByTemplate.Location = new System.Drawing.Point(32, 40);
		this.langRes1.SetLRSable(this.rdbByTemplate, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.rdbByTemplate.Name = "rdbByTemplate";
		this.rdbByTemplate.Size = new System.Drawing.Size(113, 16);
		this.rdbByTemplate.TabIndex = 1;
		this.rdbByTemplate.Text = "Based on template";
		this.rdbByTemplate.CheckedChanged += new System.EventHandler(this.rdbByTemplate_CheckedChanged);
		// 
		// rdbEmptyNailboard
		// 
		this.rdbEmptyNailboard.AutoSize = true;
		// 
		// 
		// 
		this.rdbEmptyNailboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.rdbEmptyNailboard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.rdbEmptyNailboard.Checked = true;
		this.rdbEmptyNailboard.CheckState = System.Windows.Forms.CheckState.Checked;
		this.rdbEmptyNailboard.CheckValue = "Y";
		this.rdbEmptyNailboard.IsControlInvalid = false;
		this.rdbEmptyNailboard.Location = new System.Drawing.Point(32, 12);
		this.langRes1.SetLRSable(this.rdbEmptyNailboard, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.rdbEmptyNailboard.Name = "rdbEmptyNailboard";
		this.rdbEmptyNailboard.Size = new System.Drawing.Size(103, 16);
		this.rdbEmptyNailboard.TabIndex = 0;
		this.rdbEmptyNailboard.Text = "Empty Nailboard";
		this.rdbEmptyNailboard.CheckedChanged += new System.EventHandler(this.rdbEmptyNailboard_CheckedChanged);
		// 
		// wzpHarness
		// 
		this.wzpHarness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.wzpHarness.Controls.Add(this.flxHarnessWSP);
		this.wzpHarness.Controls.Add(this.flxHarnessDSK);
		this.wzpHarness.Controls.Add(this.rdbWorkdesk);
		this.wzpHarness.Controls.Add(this.rdbWorkspace);
		this.wzpHarness.Controls.Add(this.chkAllHarnesses);
		this.wzpHarness.Controls.Add(this.lblHarness);
		this.wzpHarness.Controls.Add(this.txtVariant);
		this.wzpHarness.Controls.Add(this.lblVariant);
		this.wzpHarness.Location = new System.Drawing.Point(7, 72);
		this.langRes1.SetLRSable(this.wzpHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wzpHarness.Name = "wzpHarness";
		this.wzpHarness.PageDescription = "Select one or more harnesses for creating a new Nailboard";
		this.wzpHarness.PageTitle = "Harness selection";
		this.wzpHarness.Size = new System.Drawing.Size(518, 263);
		this.wzpHarness.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpHarness.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpHarness.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpHarness.TabIndex = 0;
		// 
		// flxHarnessWSP
		// 
		this.flxHarnessWSP.AllowDeselect = true;
		this.flxHarnessWSP.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
		this.flxHarnessWSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.flxHarnessWSP.BackColor = System.Drawing.Color.Gainsboro;
		this.flxHarnessWSP.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
		this.flxHarnessWSP.ColumnInfo = "5,0,0,0,0,90,Columns:1{AllowEditing:False;}\t2{AllowEditing:False;}\t3{AllowEditing" +
    ":False;}\t4{AllowEditing:False;}\t";
		this.flxHarnessWSP.ExtendLastCol = true;
		this.flxHarnessWSP.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
		this.flxHarnessWSP.IsControlInvalid = false;
		this.flxHarnessWSP.Location = new System.Drawing.Point(12, 80);
		this.langRes1.SetLRSable(this.flxHarnessWSP, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.flxHarnessWSP.Name = "flxHarnessWSP";
		this.flxHarnessWSP.Rows.Count = 10;
		this.flxHarnessWSP.Rows.DefaultSize = 18;
		this.flxHarnessWSP.Rows.Fixed = 0;
		this.flxHarnessWSP.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
		this.flxHarnessWSP.Size = new System.Drawing.Size(493, 147);
		this.flxHarnessWSP.StyleInfo = ((string)(resources.GetObject("flxHarnessWSP.StyleInfo")));
		this.flxHarnessWSP.TabIndex = 5;
        this.flxHarnessWSP.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxHarnessWSP_AfterEdit);
		// 
		// flxHarnessDSK
		// 
		this.flxHarnessDSK.AllowDeselect = true;
		this.flxHarnessDSK.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
		this.flxHarnessDSK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.flxHarnessDSK.BackColor = System.Drawing.Color.Gainsboro;
		this.flxHarnessDSK.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
		this.flxHarnessDSK.ColumnInfo = "5,0,0,0,0,90,Columns:";
		this.flxHarnessDSK.ExtendLastCol = true;
		this.flxHarnessDSK.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
		this.flxHarnessDSK.IsControlInvalid = false;
		this.flxHarnessDSK.Location = new System.Drawing.Point(12, 80);
		this.langRes1.SetLRSable(this.flxHarnessDSK, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.flxHarnessDSK.Name = "flxHarnessDSK";
		this.flxHarnessDSK.Rows.Count = 10;
		this.flxHarnessDSK.Rows.DefaultSize = 18;
		this.flxHarnessDSK.Rows.Fixed = 0;
		this.flxHarnessDSK.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
		this.flxHarnessDSK.Size = new System.Drawing.Size(493, 147);
		this.flxHarnessDSK.StyleInfo = ((string)(resources.GetObject("flxHarnessDSK.StyleInfo")));
		this.flxHarnessDSK.TabIndex = 7;
		this.flxHarnessDSK.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxHarnessDSK_AfterEdit);
		// 
		// rdbWorkdesk
		// 
		this.rdbWorkdesk.AutoSize = true;
		// 
		// 
		// 
		this.rdbWorkdesk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.rdbWorkdesk.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.rdbWorkdesk.FocusCuesEnabled = false;
		this.rdbWorkdesk.IsControlInvalid = false;
		this.rdbWorkdesk.Location = new System.Drawing.Point(204, 60);
		this.langRes1.SetLRSable(this.rdbWorkdesk, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.rdbWorkdesk.Name = "rdbWorkdesk";
		this.rdbWorkdesk.Size = new System.Drawing.Size(70, 16);
		this.rdbWorkdesk.TabIndex = 4;
		this.rdbWorkdesk.Text = "Workdesk";
		this.rdbWorkdesk.CheckedChanged += new System.EventHandler(this.rdbWorkdesk_CheckedChanged);
		// 
		// rdbWorkspace
		// 
		this.rdbWorkspace.AutoSize = true;
		// 
		// 
		// 
		this.rdbWorkspace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.rdbWorkspace.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.rdbWorkspace.FocusCuesEnabled = false;
		this.rdbWorkspace.IsControlInvalid = false;
		this.rdbWorkspace.Location = new System.Drawing.Point(120, 60);
		this.langRes1.SetLRSable(this.rdbWorkspace, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.rdbWorkspace.Name = "rdbWorkspace";
		this.rdbWorkspace.Size = new System.Drawing.Size(75, 16);
		this.rdbWorkspace.TabIndex = 3;
		this.rdbWorkspace.Text = "Workspace";
		this.rdbWorkspace.CheckedChanged += new System.EventHandler(this.rdbWorkspace_CheckedChanged);
		// 
		// chkAllHarnesses
		// 
		this.chkAllHarnesses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.chkAllHarnesses.AutoSize = true;
		// 
		// 
		// 
		this.chkAllHarnesses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chkAllHarnesses.FocusCuesEnabled = false;
		this.chkAllHarnesses.IsControlInvalid = false;
		this.chkAllHarnesses.Location = new System.Drawing.Point(16, 240);
		this.langRes1.SetLRSable(this.chkAllHarnesses, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.chkAllHarnesses.Name = "chkAllHarnesses";
		this.chkAllHarnesses.Size = new System.Drawing.Size(86, 16);
		this.chkAllHarnesses.TabIndex = 6;
		this.chkAllHarnesses.Text = "All harnesses";
		this.chkAllHarnesses.CheckedChanged += new System.EventHandler(this.chkAllHarnesses_CheckedChanged);
		// 
		// lblHarness
		// 
		this.lblHarness.AutoSize = true;
		// 
		// 
		// 
		this.lblHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblHarness.ForeColor = System.Drawing.SystemColors.WindowText;
		this.lblHarness.IsControlInvalid = false;
		this.lblHarness.Location = new System.Drawing.Point(20, 60);
		this.langRes1.SetLRSable(this.lblHarness, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.lblHarness.Name = "lblHarness";
		this.lblHarness.Size = new System.Drawing.Size(83, 16);
		this.lblHarness.TabIndex = 2;
		this.lblHarness.Text = "Choose harness:";
		// 
		// txtVariant
		// 
		this.txtVariant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		// 
		// 
		// 
		this.txtVariant.Border.Class = "TextBoxBorder";
		this.txtVariant.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.txtVariant.ButtonCustom.Tooltip = "";
		this.txtVariant.ButtonCustom2.Tooltip = "";
		this.txtVariant.IsControlInvalid = false;
		this.txtVariant.Location = new System.Drawing.Point(12, 28);
		this.langRes1.SetLRSable(this.txtVariant, QUADATO.Harness.Common.LrsSystem.LRSOption.Manual);
		this.txtVariant.Name = "txtVariant";
		this.txtVariant.ReadOnly = true;
		this.txtVariant.Size = new System.Drawing.Size(493, 21);
		this.txtVariant.TabIndex = 1;
		// 
		// lblVariant
		// 
		this.lblVariant.AutoSize = true;
		// 
		// 
		// 
		this.lblVariant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblVariant.ForeColor = System.Drawing.SystemColors.WindowText;
		this.lblVariant.IsControlInvalid = false;
		this.lblVariant.Location = new System.Drawing.Point(20, 6);
		this.langRes1.SetLRSable(this.lblVariant, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.lblVariant.Name = "lblVariant";
		this.lblVariant.Size = new System.Drawing.Size(84, 16);
		this.lblVariant.TabIndex = 0;
		this.lblVariant.Text = "Selected variant:";
		// 
		// wzpConfiguration
		// 
		this.wzpConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.wzpConfiguration.Controls.Add(this.flxElConfig);
		this.wzpConfiguration.Controls.Add(this.lblElConfig);
		this.wzpConfiguration.Controls.Add(this.txtVariantConfig);
		this.wzpConfiguration.Controls.Add(this.lblVariantConfig);
		this.wzpConfiguration.Location = new System.Drawing.Point(7, 72);
		this.langRes1.SetLRSable(this.wzpConfiguration, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wzpConfiguration.Name = "wzpConfiguration";
		this.wzpConfiguration.PageDescription = "Select one of the predefined electrical configurations";
		this.wzpConfiguration.PageTitle = "Electrical configuration selection";
		this.wzpConfiguration.Size = new System.Drawing.Size(518, 263);
		this.wzpConfiguration.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpConfiguration.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpConfiguration.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpConfiguration.TabIndex = 0;
		// 
		// flxElConfig
		// 
		this.flxElConfig.AllowDeselect = true;
		this.flxElConfig.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
		this.flxElConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.flxElConfig.BackColor = System.Drawing.Color.Gainsboro;
		this.flxElConfig.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
		this.flxElConfig.ColumnInfo = "3,0,0,0,0,90,Columns:";
		this.flxElConfig.ExtendLastCol = true;
		this.flxElConfig.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
		this.flxElConfig.IsControlInvalid = false;
		this.flxElConfig.Location = new System.Drawing.Point(12, 80);
		this.langRes1.SetLRSable(this.flxElConfig, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.flxElConfig.Name = "flxElConfig";
		this.flxElConfig.Rows.Count = 10;
		this.flxElConfig.Rows.DefaultSize = 18;
		this.flxElConfig.Rows.Fixed = 0;
		this.flxElConfig.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
		this.flxElConfig.Size = new System.Drawing.Size(493, 171);
		this.flxElConfig.StyleInfo = ((string)(resources.GetObject("flxElConfig.StyleInfo")));
		this.flxElConfig.TabIndex = 5;
        this.flxElConfig.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxElConfig_AfterEdit);
		// 
		// lblElConfig
		// 
		this.lblElConfig.AutoSize = true;
		// 
		// 
		// 
		this.lblElConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblElConfig.ForeColor = System.Drawing.SystemColors.WindowText;
		this.lblElConfig.IsControlInvalid = false;
		this.lblElConfig.Location = new System.Drawing.Point(20, 58);
		this.langRes1.SetLRSable(this.lblElConfig, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.lblElConfig.Name = "lblElConfig";
		this.lblElConfig.Size = new System.Drawing.Size(155, 16);
		this.lblElConfig.TabIndex = 4;
		this.lblElConfig.Text = "Choose electrical configuration:";
		// 
		// txtVariantConfig
		// 
		this.txtVariantConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		// 
		// 
		// 
		this.txtVariantConfig.Border.Class = "TextBoxBorder";
		this.txtVariantConfig.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.txtVariantConfig.ButtonCustom.Tooltip = "";
		this.txtVariantConfig.ButtonCustom2.Tooltip = "";
		this.txtVariantConfig.IsControlInvalid = false;
		this.txtVariantConfig.Location = new System.Drawing.Point(12, 28);
		this.langRes1.SetLRSable(this.txtVariantConfig, QUADATO.Harness.Common.LrsSystem.LRSOption.Manual);
		this.txtVariantConfig.Name = "txtVariantConfig";
		this.txtVariantConfig.ReadOnly = true;
		this.txtVariantConfig.Size = new System.Drawing.Size(493, 21);
		this.txtVariantConfig.TabIndex = 3;
		// 
		// lblVariantConfig
		// 
		this.lblVariantConfig.AutoSize = true;
		// 
		// 
		// 
		this.lblVariantConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblVariantConfig.ForeColor = System.Drawing.SystemColors.WindowText;
		this.lblVariantConfig.IsControlInvalid = false;
		this.lblVariantConfig.Location = new System.Drawing.Point(20, 6);
		this.langRes1.SetLRSable(this.lblVariantConfig, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.lblVariantConfig.Name = "lblVariantConfig";
		this.lblVariantConfig.Size = new System.Drawing.Size(84, 16);
		this.lblVariantConfig.TabIndex = 2;
		this.lblVariantConfig.Text = "Selected variant:";
		// 
		// wzpStyle
		// 
		this.wzpStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.wzpStyle.AntiAlias = false;
		this.wzpStyle.Controls.Add(this.chkOverrideTemplateDisplayConfiguration);
		this.wzpStyle.Controls.Add(this.displayConfigurationSelector);
		this.wzpStyle.Location = new System.Drawing.Point(7, 72);
		this.langRes1.SetLRSable(this.wzpStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.wzpStyle.Name = "wzpStyle";
		this.wzpStyle.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
		this.wzpStyle.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
		this.wzpStyle.PageDescription = "< Wizard step description >";
		this.wzpStyle.PageTitle = "< Wizard step title >";
		this.wzpStyle.Size = new System.Drawing.Size(518, 263);
		this.wzpStyle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpStyle.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpStyle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.wzpStyle.TabIndex = 7;
		// 
		// chkOverrideTemplateDisplayConfiguration
		// 
		this.chkOverrideTemplateDisplayConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		// 
		// 
		// 
		this.chkOverrideTemplateDisplayConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chkOverrideTemplateDisplayConfiguration.Checked = true;
		this.chkOverrideTemplateDisplayConfiguration.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkOverrideTemplateDisplayConfiguration.CheckValue = "Y";
		this.chkOverrideTemplateDisplayConfiguration.FocusCuesEnabled = false;
		this.chkOverrideTemplateDisplayConfiguration.IsControlInvalid = false;
		this.chkOverrideTemplateDisplayConfiguration.Location = new System.Drawing.Point(17, 8);
		this.langRes1.SetLRSable(this.chkOverrideTemplateDisplayConfiguration, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.chkOverrideTemplateDisplayConfiguration.Name = "chkOverrideTemplateDisplayConfiguration";
		this.chkOverrideTemplateDisplayConfiguration.Size = new System.Drawing.Size(485, 19);
		this.chkOverrideTemplateDisplayConfiguration.TabIndex = 7;
		this.chkOverrideTemplateDisplayConfiguration.Text = "Override template style";
		this.chkOverrideTemplateDisplayConfiguration.CheckedChanged += new System.EventHandler(this.chkOverrideTemplateStyle_CheckedChanged);
		// 
		// displayConfigurationSelector
		// 
		this.displayConfigurationSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.displayConfigurationSelector.Location = new System.Drawing.Point(8, 33);
		this.langRes1.SetLRSable(this.displayConfigurationSelector, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.displayConfigurationSelector.Name = "displayConfigurationSelector";
		this.displayConfigurationSelector.Size = new System.Drawing.Size(510, 230);
		this.displayConfigurationSelector.TabIndex = 0;
		this.displayConfigurationSelector.OnStyleSelected += new QUADATO.Harness.Nailboard.Controls.SelectDisplayConfigurationControl.StyleSelectedHandler(this.displayConfigurationSelector_OnStyleSelected);
		// 
		// langRes1
		// 
		this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Manual);

		this.langRes1.ControlClass = "WizNewNailboard";
		this.langRes1.Namespace = "Nailboard";
		langRes1.Parent = this;
		// 
		// WizNewNailboard
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(532, 393);
		this.Controls.Add(this.wizHarness);
		this.helpProvider1.SetHelpKeyword(this, "nlb_creating_new_nailboard.htm");
		this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
		this.helpProvider1.SetHelpString(this, "nlb_creating_new_nailboard.htm");
		this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Automatic);
		this.MaximizeBox = false;
		this.Name = "WizNewNailboard";
		this.helpProvider1.SetShowHelp(this, true);
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Add a new Nailboard";
		this.wizHarness.ResumeLayout(false);
		this.wzpName.ResumeLayout(false);
		this.wzpName.PerformLayout();
		this.wzpTemplate.ResumeLayout(false);
		this.wzpTemplate.PerformLayout();
		this.wzpHarness.ResumeLayout(false);
		this.wzpHarness.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.flxHarnessWSP)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.flxHarnessDSK)).EndInit();
		this.wzpConfiguration.ResumeLayout(false);
		this.wzpConfiguration.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).EndInit();
		this.wzpStyle.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
		this.ResumeLayout(false);

	}
	}
}
