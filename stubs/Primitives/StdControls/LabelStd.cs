// Stand-in for the studio's LabelStd (QUADATO.Harness.Primitives, not available): a DotNetBar LabelX.
using DevComponents.DotNetBar;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class LabelStd : LabelX
    {
        /// <summary>Stored only.</summary>
        public bool IsControlInvalid { get; set; }
    }
}
