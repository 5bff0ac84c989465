// Stand-in for the studio's document comparer (host, not here): compares two nailboards of the
// project by their occurrences, and the dialog that picks them.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer
{
    public class ComparerSettings
    {
        public string SourceDocumentName { get; set; }
        public string TargetDocumentName { get; set; }
    }

    public enum CompareDifferenceKind { OnlyInSource, OnlyInTarget, NameDiffers }

    /// <summary>One difference: an occurrence found in only one board, or named differently in the two.</summary>
    public class CompareDifference
    {
        public string Key { get; set; }
        public CompareDifferenceKind Kind { get; set; }
        public BaseOccurrence SourceOccurrence { get; set; }
        public BaseOccurrence TargetOccurrence { get; set; }
    }

    public class CompareResult
    {
        public string SourceDocumentName { get; set; }
        public string TargetDocumentName { get; set; }
        public List<CompareDifference> Differences { get; } = new List<CompareDifference>();
    }

    public class Comparer
    {
        private readonly ComparerSettings _settings;

        public Comparer(ComparerSettings settings)
        {
            _settings = settings;
        }

        /// <summary>The differences of the two boards, or null when there is none.</summary>
        public CompareResult GetResult(FlexProject project)
        {
            FlexNailboard source = project.Nailboards.FirstOrDefault(n => n.Name == _settings.SourceDocumentName);
            FlexNailboard target = project.Nailboards.FirstOrDefault(n => n.Name == _settings.TargetDocumentName);
            if (source == null || target == null) return null;
            Dictionary<string, BaseOccurrence> a = Keyed(source), b = Keyed(target);
            CompareResult result = new CompareResult { SourceDocumentName = source.Name, TargetDocumentName = target.Name };
            foreach (var pair in a)
            {
                if (!b.TryGetValue(pair.Key, out BaseOccurrence other))
                    result.Differences.Add(new CompareDifference { Key = pair.Key, Kind = CompareDifferenceKind.OnlyInSource, SourceOccurrence = pair.Value });
                else if (other.Name != pair.Value.Name)
                    result.Differences.Add(new CompareDifference { Key = pair.Key, Kind = CompareDifferenceKind.NameDiffers, SourceOccurrence = pair.Value, TargetOccurrence = other });
            }
            foreach (var pair in b.Where(p => !a.ContainsKey(p.Key)))
                result.Differences.Add(new CompareDifference { Key = pair.Key, Kind = CompareDifferenceKind.OnlyInTarget, TargetOccurrence = pair.Value });
            return result.Differences.Count == 0 ? null : result;
        }

        /// <summary>The board's occurrences by their ID without the board's own prefix.</summary>
        private static Dictionary<string, BaseOccurrence> Keyed(FlexNailboard board)
            => board.GetOrganizerOccurrences().ToDictionary(o => o.ID.StartsWith(board.ID + "/") ? o.ID.Substring(board.ID.Length + 1) : o.ID);
    }
}

namespace QUADATO.Harness.Forms
{
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Tools.DocComparer;

    /// <summary>The dialog that picks the source and the other nailboard of the project.</summary>
    public class WizCompareDocs : Form
    {
        private readonly ComparerSettings _settings;

        public WizCompareDocs(ComparerSettings settings, FlexProject project)
        {
            _settings = settings;
            Text = Common.LrsSystem.LRS.Instance["Studio", "CompareDocuments", "Compare documents"];
            ClientSize = new System.Drawing.Size(320, 120);
            string[] names = project.Nailboards.Select(n => n.Name).ToArray();
            SourceBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 10, Width = 300 };
            TargetBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 45, Width = 300 };
            SourceBox.Items.AddRange(names);
            TargetBox.Items.AddRange(names);
            SourceBox.SelectedItem = settings.SourceDocumentName;
            TargetBox.SelectedItem = names.FirstOrDefault(n => n != settings.SourceDocumentName);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 150, Top = 85 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 235, Top = 85 };
            Controls.AddRange(new Control[] { SourceBox, TargetBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                _settings.SourceDocumentName = SourceBox.SelectedItem as string;
                _settings.TargetDocumentName = TargetBox.SelectedItem as string;
            };
        }

        public ComboBox SourceBox { get; }
        public ComboBox TargetBox { get; }
    }
}
