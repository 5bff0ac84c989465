// Stand-in for DevComponents DotNetBar's enumerations (commercial, not available): the values the module's designer code sets.
namespace DevComponents.DotNetBar
{
    /// <summary>State of a wizard button on one page; Auto lets the wizard decide from the page's position.</summary>
    public enum eWizardButtonState
    {
        Auto,
        True,
        False
    }

    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton
    }

    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2007
    }

    public enum eColorSchemePart
    {
        None,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eCornerType
    {
        Square,
        Rounded
    }

    public enum eStyleBorderType
    {
        None,
        Solid,
        Dotted
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }

    /// <summary>Side of a bar on which its tabs (or tool buttons) are shown.</summary>
    public enum eTabStripAlignment
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum eButtonColor
    {
        Default,
        OrangeWithBackground
    }
}
