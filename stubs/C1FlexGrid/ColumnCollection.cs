// Stand-in for ComponentOne C1FlexGrid (commercial, not available): the columns of the replacement grid.
using System;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class ColumnCollection
    {
        internal const int DefaultWidth = 80;

        private readonly C1FlexGrid _grid;
        private readonly List<Column> _cols = new List<Column>();
        private int _fixed;

        internal ColumnCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }

        public Column this[int index]
        {
            get { return _cols[index]; }
        }

        /// <summary>
        /// Growing adds columns at the end, shrinking drops the last columns and their cells.
        /// </summary>
        public int Count
        {
            get { return _cols.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                while (_cols.Count < value)
                {
                    _cols.Add(new Column(_grid));
                }
                if (_cols.Count > value)
                {
                    _cols.RemoveRange(value, _cols.Count - value);
                    foreach (Row row in _grid.Rows)
                    {
                        row.DropColumnsFrom(value);
                    }
                }
                if (_fixed > value)
                {
                    _fixed = value;
                }
                _grid.OnLayoutChanged();
            }
        }

        /// <summary>
        /// Number of header columns at the left, painted like header rows.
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
    }

    public class Column
    {
        private readonly C1FlexGrid _grid;
        private string _caption;
        private bool _visible = true;
        private int _width = ColumnCollection.DefaultWidth;

        internal Column(C1FlexGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// typeof(bool) makes the column's cells check boxes.
        /// </summary>
        public Type DataType { get; set; }

        public bool AllowEditing { get; set; } = true;

        public TextAlignEnum TextAlignFixed { get; set; } = TextAlignEnum.LeftCenter;

        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;

        /// <summary>
        /// Header text, shown in row 0 while it is a fixed row and nothing else was written there.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                _grid.Invalidate();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                _grid.OnLayoutChanged();
            }
        }

        public int Width
        {
            get { return _width; }
            set
            {
                _width = Math.Max(0, value);
                _grid.OnLayoutChanged();
            }
        }

        internal bool IsBool
        {
            get { return DataType == typeof(bool); }
        }
    }
}
