// Stand-in for ComponentOne C1FlexGrid (commercial, not available): the rows of the replacement grid, each holding its own cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// The grid's rows in display order, fixed (header) rows first.
    /// </summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid _grid;
        private readonly List<Row> _rows = new List<Row>();
        private int _fixed;
        private int _defaultSize = 18;

        internal RowCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public Row this[int index]
        {
            get { return _rows[index]; }
        }

        /// <summary>
        /// Growing adds empty rows at the end, shrinking removes rows from the end.
        /// </summary>
        public int Count
        {
            get { return _rows.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                while (_rows.Count < value)
                {
                    _rows.Add(new Row(_grid));
                }
                if (_rows.Count > value)
                {
                    _rows.RemoveRange(value, _rows.Count - value);
                }
                if (_fixed > value)
                {
                    _fixed = value;
                }
                _grid.OnLayoutChanged();
            }
        }

        /// <summary>
        /// Number of header rows at the top; raising it above Count adds rows.
        /// </summary>
        public int Fixed
        {
            get { return _fixed; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                _fixed = value;
                if (Count < value)
                {
                    Count = value;
                }
                _grid.OnLayoutChanged();
            }
        }

        /// <summary>
        /// Height of every row in pixels.
        /// </summary>
        public int DefaultSize
        {
            get { return _defaultSize; }
            set
            {
                _defaultSize = Math.Max(1, value);
                _grid.OnLayoutChanged();
            }
        }

        public Row Add()
        {
            Row row = new Row(_grid);
            _rows.Add(row);
            _grid.OnLayoutChanged();
            return row;
        }

        public void Remove(Row row)
        {
            int index = _rows.IndexOf(row);
            if (index >= 0)
            {
                RemoveRange(index, 1);
            }
        }

        public void RemoveRange(int index, int count)
        {
            if (count <= 0)
            {
                return;
            }
            _rows.RemoveRange(index, count);
            if (_fixed > index)
            {
                _fixed = Math.Max(index, _fixed - count);
            }
            _grid.OnLayoutChanged();
        }

        internal int IndexOf(Row row)
        {
            return _rows.IndexOf(row);
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One grid row: its cells by column index, its user data, selection state and style.
    /// </summary>
    public class Row
    {
        private readonly C1FlexGrid _grid;
        private readonly Dictionary<int, object> _cells = new Dictionary<int, object>();
        private readonly Dictionary<int, CheckEnum> _checks = new Dictionary<int, CheckEnum>();
        private CellStyle _style;

        internal Row(C1FlexGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// Cell value. A header cell (row 0 while it is a fixed row) that was never written shows
        /// its column's Caption.
        /// </summary>
        public object this[int col]
        {
            get
            {
                CheckCol(col);
                object value;
                if (_cells.TryGetValue(col, out value))
                {
                    return value;
                }
                if (Index == 0 && _grid.Rows.Fixed > 0 && !string.IsNullOrEmpty(_grid.Cols[col].Caption))
                {
                    return _grid.Cols[col].Caption;
                }
                return null;
            }
            set
            {
                CheckCol(col);
                _cells[col] = value;
                _grid.Invalidate();
            }
        }

        /// <summary>
        /// Position of the row in the grid, -1 once it has been removed.
        /// </summary>
        public int Index
        {
            get { return _grid.Rows.IndexOf(this); }
        }

        public object UserData { get; set; }

        public bool Selected { get; internal set; }

        /// <summary>
        /// The row's own style (its text colour), created on first use.
        /// </summary>
        public CellStyle StyleNew
        {
            get
            {
                if (_style == null)
                {
                    _style = new CellStyle(_grid);
                }
                return _style;
            }
        }

        internal CellStyle StyleOrNull
        {
            get { return _style; }
        }

        internal CheckEnum GetCheck(int col)
        {
            CheckCol(col);
            CheckEnum check;
            return _checks.TryGetValue(col, out check) ? check : CheckEnum.None;
        }

        internal void SetCheck(int col, CheckEnum check)
        {
            CheckCol(col);
            _checks[col] = check;
            _grid.Invalidate();
        }

        internal bool HasValue(int col)
        {
            return _cells.ContainsKey(col);
        }

        internal void DropColumnsFrom(int col)
        {
            foreach (int key in new List<int>(_cells.Keys))
            {
                if (key >= col)
                {
                    _cells.Remove(key);
                }
            }
            foreach (int key in new List<int>(_checks.Keys))
            {
                if (key >= col)
                {
                    _checks.Remove(key);
                }
            }
        }

        private void CheckCol(int col)
        {
            if (col < 0 || col >= _grid.Cols.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(col), col, "No such column.");
            }
        }
    }

    /// <summary>
    /// Style of a row; only the text colour is used.
    /// </summary>
    public class CellStyle
    {
        private readonly C1FlexGrid _grid;
        private Color _foreColor = Color.Empty;

        internal CellStyle(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                _grid.Invalidate();
            }
        }
    }
}
