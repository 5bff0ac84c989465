// Stand-in for the studio's QUADATO.Harness.Primitives grid (FlexFlexGrid, not available): the C1FlexGrid replacement with the studio's styling.
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid
{
    /// <summary>
    /// The studio's grid: a C1FlexGrid with the studio's look and a flag that frames the grid in
    /// red when its content is invalid.
    /// </summary>
    public class FlexFlexGrid : C1FlexGrid
    {
        private bool _isControlInvalid;

        public bool IsControlInvalid
        {
            get { return _isControlInvalid; }
            set
            {
                _isControlInvalid = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Light headers, light blue selection with dark text.
        /// </summary>
        public void Load2007Style()
        {
            FixedBackColor = Color.FromArgb(221, 226, 232);
            CellBackColor = Color.White;
            SelectedBackColor = Color.FromArgb(196, 221, 246);
            SelectedForeColor = Color.Black;
            GridLineColor = Color.FromArgb(208, 215, 229);
            Invalidate();
        }

        protected override bool IsInvalidMarked()
        {
            return _isControlInvalid;
        }
    }
}
