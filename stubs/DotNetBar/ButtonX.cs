// Stand-in for DevComponents DotNetBar's ButtonX (commercial, not available): a WinForms Button with a stored colour table.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
    }
}
