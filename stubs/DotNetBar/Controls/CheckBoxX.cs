// Stand-in for DevComponents DotNetBar's CheckBoxX (commercial, not available): a small working replacement on WinForms CheckBox.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A check box that can act as a radio button: a RadioButton-style box that becomes checked
    /// unchecks the other RadioButton-style boxes of its parent, and a click does not uncheck it.
    /// CheckState may be set to Indeterminate.
    /// </summary>
    public class CheckBoxX : CheckBox
    {
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public object CheckValue { get; set; }

        public bool FocusCuesEnabled { get; set; } = true;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        protected override bool ShowFocusCues
        {
            get { return FocusCuesEnabled && base.ShowFocusCues; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && AutoCheck)
            {
                AutoCheck = false;
                base.OnClick(e);
                AutoCheck = true;
                return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling != this && sibling is CheckBoxX other && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }
}
