using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;

namespace QUADATO.Harness.Nailboard.Controls
{
    /// <summary>
    /// Lists the differences of a comparison, one row each; choosing a row selects its occurrence
    /// on the nailboard.
    /// </summary>
    public class CompareResultControl : UserControl
    {
        private ListView lvDifferences;

        public CompareResultControl()
        {
            lvDifferences = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false
            };
            lvDifferences.Columns.Add(LRS.Instance["Nailboard", "CompareOccurrence", "Occurrence"], 120);
            lvDifferences.Columns.Add(LRS.Instance["Nailboard", "CompareDifference", "Difference"], 120);
            lvDifferences.SelectedIndexChanged += lvDifferences_SelectedIndexChanged;
            Controls.Add(lvDifferences);
        }

        /// <summary>
        /// The nailboard whose comparison is shown.
        /// </summary>
        public FlexNailboard Nailboard { get; set; }

        public ListView Differences => lvDifferences;

        public void SetCompareResult(CompareResult result)
        {
            lvDifferences.Items.Clear();
            foreach (CompareDifference difference in result.Differences)
            {
                BaseOccurrence occ = difference.SourceOccurrence ?? difference.TargetOccurrence;
                ListViewItem item = new ListViewItem(new[] { occ.Name, LRS.Instance["Nailboard", difference.Kind.ToString(), difference.Kind.ToString()] });
                item.Tag = difference;
                lvDifferences.Items.Add(item);
            }
        }

        private void lvDifferences_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Nailboard == null || lvDifferences.SelectedItems.Count == 0)
                return;

            // Only an occurrence of this nailboard can be selected; a difference found only in the
            // other board selects nothing.
            CompareDifference difference = (CompareDifference)lvDifferences.SelectedItems[0].Tag;
            BaseOccurrence occ = new[] { difference.SourceOccurrence, difference.TargetOccurrence }
                .FirstOrDefault(o => o != null && o.ParentOrganizer == Nailboard);

            Nailboard.SelectSet.Clear();
            if (occ != null)
            {
                Nailboard.SelectSet.Add(occ);
            }
            Nailboard.CurrentView.Render();
        }
    }
}
