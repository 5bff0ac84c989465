// Stand-in for DevComponents DotNetBar's rendering namespace (commercial, not available): the look a Wizard is set to.
namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>Look of a Wizard; stored only, the wizard draws the same either way.</summary>
    public enum eWizardLook
    {
        Standard,
        Office2007
    }
}
