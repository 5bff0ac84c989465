/*
 * Lists the display configurations of a set in a two-column grid. Hidden column 0 holds each
 * configuration's GUIDVer ID and column 1 shows its name. SetStyleSet must run first: it stores
 * the set and calls Init, which shapes the grid, fills it through LoadStyles and reports the
 * initial selection. Grid selection changes and double-clicks become the two events, each carrying
 * the selected row's ID. GetSelectedStyle maps that ID back to a configuration through the stored
 * set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives;

using QUADATO.Harness.Core.IO;

namespace QUADATO.Harness.Nailboard.Controls
{
    /// <summary>
    /// Control for selection of the display configuration (e.g. for the drawing manager).
    /// </summary>
    public partial class SelectDisplayConfigurationControl : UserControl
    {
        /// <summary>
        /// Event raised when selecting style.
        /// </summary>
        public event StyleSelectedHandler OnStyleSelected;
        /// <summary>
        /// Double click event raised when selecting style.
        /// </summary>
        public event StyleSelectedHandler OnStyleSelectedDoubleClick;
        
        /// <summary>
        /// Stays null until SetStyleSet assigns it, and Init and GetSelectedStyle both read it.
        /// </summary>
        private DisplayConfigurationSet SourceStyleSet { get; set; }

        /// <summary>
        /// The constructor.
        /// </summary>
        public SelectDisplayConfigurationControl()
        {
            InitializeComponent();
        }
        private void Init()
        {
            // With no current project, Init returns before changing the grid, so nothing is loaded
            // and no selection event is raised.
            if (FlexProject.CurrentProject == null) return;
            flxStyleGrid.ExtendLastCol = true;
            flxStyleGrid.AllowAddNew = false;
            flxStyleGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            flxStyleGrid.AllowDelete = false;
            flxStyleGrid.Rows.Fixed = 0;
            // There is one row per configuration and no fixed header row, so a grid row index
            // equals the position in the enumeration. For example, three configurations give rows
            // 0 to 2.
            flxStyleGrid.Rows.Count = SourceStyleSet.DisplayConfigurations.Count();
            flxStyleGrid.Cols.Count = 2;
            flxStyleGrid.Cols.Fixed = 0;
            flxStyleGrid.Cols[0].DataType = typeof(GUIDVer);
            flxStyleGrid.Cols[0].AllowEditing = false;
            // Only the name column is visible, and the ID stays in the hidden column so that
            // selections can be mapped back to configurations.
            flxStyleGrid.Cols[0].Visible = false;
            flxStyleGrid.Cols[1].DataType = typeof(string);
            flxStyleGrid.Cols[1].AllowEditing = false;
            flxStyleGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            flxStyleGrid.ScaleRows();
            flxStyleGrid.AutoSizeCols();
            flxStyleGrid.Load2007Style();
            // LoadStyles may select the default row first. OnSelectStyle then reports whatever row
            // is selected, so subscribers learn the initial choice.
            LoadStyles(SourceStyleSet);
            OnSelectStyle();
        }
        private void LoadStyles(DisplayConfigurationSet nss)
        {
            int row = 0;
            int defaultRow = -1;
            // Rows are written in enumeration order, which matches the row count set in Init.
            foreach (NailboardDisplayConfiguration sty in nss.DisplayConfigurations)
            {
                flxStyleGrid.Rows[row][0] = sty.ID;
                flxStyleGrid.Rows[row][1] = sty.Name;
                // If several entries carry the default ID, the last one wins because defaultRow is
                // overwritten. If none matches, it stays -1 and no row is selected.
                if (nss.DefaultDisplayConfigurationId == sty.ID)
                {
                    defaultRow = row;
                }
                row++;
            }
            if (defaultRow != -1)
            {
                flxStyleGrid.Select(defaultRow, 0);
            }
        }
        /// <summary>
        /// Handles the style selecting.
        /// </summary>
        private void OnSelectStyle()
        {
            if (OnStyleSelected != null)
            {
                // A negative RowSel means no row is selected, and then no event is raised.
                int row = flxStyleGrid.RowSel;
                if (row >= 0)
                {
                    object obj = flxStyleGrid[row, 0];
                    // The type check skips cells that do not hold a GUIDVer, such as unfilled
                    // ones.
                    if(obj is GUIDVer)
                    {
                        GUIDVer styleId = (GUIDVer)obj;
                        OnStyleSelected(this, styleId);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the double cick event raised when selecting style.
        /// </summary>
        private void OnSelectStyleDoubleClick()
        {
            if (OnStyleSelectedDoubleClick != null)
            {
                int row = flxStyleGrid.RowSel;
                if (row >= 0)
                {
                    // The value is cast directly, so this path relies on column 0 of the selected
                    // row holding a GUIDVer.
                    GUIDVer id = (GUIDVer)flxStyleGrid[row, 0];
                    OnStyleSelectedDoubleClick(this, id);
                }
            }
        }

        /// <summary>
        /// Sets style.
        /// </summary>
        /// <param name="styleSet">Style set.</param>
        public void SetStyleSet(DisplayConfigurationSet styleSet)
        {
            SourceStyleSet = styleSet;
            // Init runs on every call, so the grid is rebuilt for each new set.
            Init();
        }

        /// <summary>
        /// Selects style in the list.
        /// </summary>
        /// <param name="id">Style ID.</param>
        public void SelectStyle(GUIDVer id)
        {
            // A linear scan selects the first row whose ID matches. If no row matches, the current
            // selection is left unchanged.
            for (int i = 0; i < flxStyleGrid.Rows.Count; i++)
            {
                object obj = flxStyleGrid[i, 0];
                if(obj is GUIDVer && (GUIDVer)obj == id)
                {
                    flxStyleGrid.Select(i, 0);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the selected style.
        /// </summary>
        /// <returns>Style.</returns>
        public DisplayConfiguration GetSelectedStyle()
        {
            DisplayConfiguration ss = null;
            int row = flxStyleGrid.RowSel;
            if (row >= 0)
            {
                GUIDVer id = (GUIDVer)flxStyleGrid[row, 0];
                // The ID is resolved through the stored set, and the method returns null when no
                // row is selected.
                ss = SourceStyleSet.GetDisplayConfiguration(id);
            }
            return ss;
        }

        /// <summary>
        /// Raised on selection.
        /// </summary>
        private void flxStyleGrid_SelChange(object sender, EventArgs e)
        {
            // Every grid selection change is passed on to the selection event.
            OnSelectStyle();
        }

        /// <summary>
        /// Raised on double click.
        /// </summary>
        private void flxStyleGrid_DoubleClick(object sender, EventArgs e)
        {
            OnSelectStyleDoubleClick();
        }

        /// <summary>
        /// Delegate handler for the style selecting.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="styleId">Style ID.</param>
        public delegate void StyleSelectedHandler(object sender, GUIDVer styleId);
    }
}
