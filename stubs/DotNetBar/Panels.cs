// Stand-in for DevComponents DotNetBar's styled panels (commercial, not available): WinForms panels that store the designer's style settings.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A panel with element styles for its normal, mouse-over and mouse-down looks.</summary>
    public class PanelControl : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool AntiAlias { get; set; } = true;
        public Color CanvasColor { get; set; } = SystemColors.Control;
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; } = Color.Empty;
    }

    /// <summary>The panel a DockContainerItem shows in its Bar.</summary>
    public class PanelDockContainer : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; } = Color.Empty;
    }
}
