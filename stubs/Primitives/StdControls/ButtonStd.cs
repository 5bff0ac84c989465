// Stand-in for the studio's ButtonStd (QUADATO.Harness.Primitives, not available): a plain WinForms Button.
using System.Windows.Forms;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class ButtonStd : Button
    {
        public ButtonStd()
        {
            UseVisualStyleBackColor = true;
        }
    }
}
