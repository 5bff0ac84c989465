// Stand-in for the studio's FlexForm (QUADATO.Harness.Primitives, not available): the base of the studio's forms, a plain WinForms Form.
using System.Windows.Forms;

namespace QUADATO.Harness.Primitives.Forms
{
    public class FlexForm : Form
    {
    }
}
