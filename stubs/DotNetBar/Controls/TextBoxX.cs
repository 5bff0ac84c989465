// Stand-in for DevComponents DotNetBar's TextBoxX (commercial, not available): a WinForms TextBox with stored border and button settings.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
    }

    /// <summary>Settings of an extra button of a text box; the button itself is not shown.</summary>
    public class InputButtonSettings
    {
        public string Tooltip { get; set; } = "";
    }
}
