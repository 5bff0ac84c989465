// Stand-in for DevComponents DotNetBar's LabelX (commercial, not available): a WinForms Label with a stored background style.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
