// Stand-in for the studio's RadioButtonStd (QUADATO.Harness.Primitives, not available): a DotNetBar CheckBoxX in radio-button style.
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.Primitives.StdControls
{
    public class RadioButtonStd : CheckBoxX
    {
        public RadioButtonStd()
        {
            CheckBoxStyle = eCheckBoxStyle.RadioButton;
        }

        /// <summary>Stored only.</summary>
        public bool IsControlInvalid { get; set; }
    }
}
