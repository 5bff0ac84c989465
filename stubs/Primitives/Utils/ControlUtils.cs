// Stand-in for the studio's ControlUtils (QUADATO.Harness.Primitives, not available): the styling helpers the module calls.
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace QUADATO.Harness.Primitives.Utils
{
    public static class ControlUtils
    {
        /// <summary>Gives the wizard the studio's Office 2007 look; only the stored look changes.</summary>
        public static void SetWizardTo2007(Wizard wizard)
        {
            if (wizard != null)
                wizard.Look = eWizardLook.Office2007;
        }

        /// <summary>Background colour of the studio's forms.</summary>
        public static Color GetFormBGColor()
        {
            return SystemColors.Control;
        }
    }
}
