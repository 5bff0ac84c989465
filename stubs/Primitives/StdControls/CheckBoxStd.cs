// Stand-in for the studio's CheckBoxStd (QUADATO.Harness.Primitives, not available): a DotNetBar CheckBoxX.
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class CheckBoxStd : CheckBoxX
    {
        /// <summary>Stored only.</summary>
        public bool IsControlInvalid { get; set; }
    }
}
