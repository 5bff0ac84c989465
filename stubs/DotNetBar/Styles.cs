// Stand-in for DevComponents DotNetBar's style objects (commercial, not available): plain holders of the designer's style settings.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Look of an element (panel, header, label background, text box border). Only the wizard's
    /// header and footer read BackColor and TextColor; the rest is stored.
    /// </summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public Color BorderTopColor { get; set; } = Color.Empty;
        public int BorderTopWidth { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderRightWidth { get; set; }
        public string Class { get; set; } = "";
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public eColorSchemePart TextColorSchemePart { get; set; }
    }

    /// <summary>A colour that may be taken from a part of the colour scheme.</summary>
    public class SchemeColor
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Look of a dock container panel.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public SchemeColor BackColor1 { get; } = new SchemeColor();
        public SchemeColor BackColor2 { get; } = new SchemeColor();
        public SchemeColor BorderColor { get; } = new SchemeColor();
        public SchemeColor ForeColor { get; } = new SchemeColor();
        public int GradientAngle { get; set; }
    }
}
