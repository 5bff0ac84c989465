// Stand-in for the studio's GroupBoxStd (QUADATO.Harness.Primitives, not available): a DotNetBar GroupPanel.
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class GroupBoxStd : GroupPanel
    {
        /// <summary>Switches to the studio's Office 2007 look; only the stored style changes.</summary>
        public void Load2007Style()
        {
            ColorSchemeStyle = eDotNetBarStyle.Office2007;
        }
    }
}
