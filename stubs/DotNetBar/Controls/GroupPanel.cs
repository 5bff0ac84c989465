// Stand-in for DevComponents DotNetBar's GroupPanel (commercial, not available): a WinForms panel with a frame and a caption.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A panel drawn with a one-pixel frame and its Text as caption.</summary>
    public class GroupPanel : PanelControl
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool DrawTitleBox { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle frame = ClientRectangle;
            frame.Width -= 1;
            frame.Height -= 1;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, 1), ForeColor);
        }
    }
}
