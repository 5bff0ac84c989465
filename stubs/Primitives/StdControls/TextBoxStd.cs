// Stand-in for the studio's TextBoxStd (QUADATO.Harness.Primitives, not available): a DotNetBar TextBoxX.
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class TextBoxStd : TextBoxX
    {
        /// <summary>Stored only.</summary>
        public bool IsControlInvalid { get; set; }
    }
}
