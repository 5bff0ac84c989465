// Stand-in for ComponentOne C1FlexGrid (commercial, not available): the enums, event arguments and selection range of the replacement grid.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum CheckEnum
    {
        None,
        Checked,
        Unchecked
    }

    public enum AllowSortingEnum
    {
        None
    }

    public enum AllowDraggingEnum
    {
        None
    }

    public enum SelectionModeEnum
    {
        /// <summary>One row at a time.</summary>
        Row,
        /// <summary>Several rows; Ctrl-click toggles a row, Shift-click selects a range.</summary>
        ListBox
    }

    public enum FocusRectEnum
    {
        None
    }

    [Flags]
    public enum EditFlags
    {
        None = 0
    }

    public enum TextAlignEnum
    {
        LeftCenter,
        CenterCenter,
        RightCenter
    }

    public enum ImageAlignEnum
    {
        LeftCenter,
        CenterCenter,
        RightCenter
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }

        public int Col { get; }
    }

    /// <summary>
    /// The grid's selection: answers which rows are selected.
    /// </summary>
    public class CellRange
    {
        private readonly C1FlexGrid _grid;

        internal CellRange(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public bool ContainsRow(int row)
        {
            return row >= 0 && row < _grid.Rows.Count && _grid.Rows[row].Selected;
        }
    }
}
