/*
 * Exercises the nailboard document's save paths, each started by running an exposed action by
 * name: plain save, save-as with its naming dialog, save-as-template, closing, and backups.
 * Because these actions block inside modal dialogs, the answer for each dialog is queued with
 * `Dialogs.Answer` before the action runs. A global backup setting that one case changes is
 * restored in a `finally`.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.FormsCommon;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// `First` throws if no exposed action has that name.
        /// </summary>
        private static void Run(Studio studio, string name) => studio.Doc.ExposedActions.First(a => a.Name == name).Action.DoExecute();

        /// <summary>
        /// The ampersand is stripped because mnemonic button captions contain it; `Dialogs.Click`
        /// compares the raw text instead.
        /// </summary>
        private static void Press(Form form, string text) => Dialogs.AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

        /// <summary>
        /// The message box's text sits in a control named `Text`.
        /// </summary>
        private static string Message(Form box) => Dialogs.Find(box, "Text").Text;

        [Fact]
        public void SaveSkipsAnUnchangedBoardAndStopsAtTheLicenceForAChangedOneWritingNothing()
        {
            using (Studio studio = new Studio())
            {
                // A freshly opened board is unmodified, so the save is skipped.
                Run(studio, "mnSave");
                Assert.Equal(SaveResult.SkippedNotModified, studio.Doc.LastSaveResult);

                // A snapshot of the file proves later that nothing was written.
                string before = File.ReadAllText(studio.Board.FilePath);
                studio.Board.Add(new OccNText(studio.Board.ID + "/New", "Added text"));
                // `Modified` is set explicitly rather than relying on `Add` to mark the document.
                studio.Doc.Modified = true;
                Run(studio, "mnSave");
                // The save stops at the licence check, so the file stays as it was and the
                // document stays modified.
                Assert.Equal(SaveResult.SkippedNonCommercial, studio.Doc.LastSaveResult);
                Assert.Equal(before, File.ReadAllText(studio.Board.FilePath));
                Assert.True(studio.Doc.Modified);
            }
        }

        [Fact]
        public void SaveAsProposesAFreeNameAndOnOkRenamesWritesAndClearsModifiedAndHistory()
        {
            using (Studio studio = new Studio())
            {
                // An empty file makes the name `Nailboard` taken, so the proposal must move on to
                // `Nailboard1`.
                File.WriteAllText(Path.Combine(studio.Project.Location, "Nailboard.hxn"), "");
                CtrlNailboard ctrl = (CtrlNailboard)studio.Doc.SelectedControl;
                // Running this action leaves an entry in the command history, so the later assert
                // can see the history cleared.
                Run(studio, "bendRadiusCheck");
                Assert.NotEmpty(ctrl.CommandInvoker.History);
                studio.Doc.Modified = true;
                string proposed = null;
                // The answer is queued before `Run` because the dialog blocks; the timer fires
                // inside its message loop.
                Dialogs.Answer(f =>
                {
                    NewEntityName dialog = (NewEntityName)f;
                    proposed = dialog.NameBox.Text;
                    dialog.NameBox.Text = "Renamed board";
                    Dialogs.Click(f, "OK");
                });
                Run(studio, "mnSaveAs");

                Assert.Equal("Nailboard1", proposed);
                Assert.Equal("Renamed board", studio.Doc.DocumentName);
                Assert.Equal("Renamed board", studio.Window.Text);
                Assert.True(File.Exists(Path.Combine(studio.Project.Location, "Renamed board.hxn")));
                Assert.False(studio.Doc.Modified);
                Assert.Empty(ctrl.CommandInvoker.History);
            }
        }

        [Fact]
        public void SaveAsRefusesATakenNameAndCancelChangesNothing()
        {
            using (Studio studio = new Studio())
            {
                studio.Doc.Modified = true;
                string message = null;
                bool stillOpen = false;
                Dialogs.Answer(f =>
                {
                    ((NewEntityName)f).NameBox.Text = "Nailboard 2";
                    // The nested answer is queued before OK so the refusal box that OK raises gets
                    // answered.
                    Dialogs.Answer(box => { message = Message(box); Dialogs.Click(box, "OK"); });
                    Dialogs.Click(f, "OK");
                    // Read after OK: the naming dialog is still visible, so the refusal kept it
                    // open.
                    stillOpen = f.Visible;
                    Dialogs.Click(f, "Cancel");
                });
                Run(studio, "mnSaveAs");

                Assert.Equal("A nailboard named Nailboard 2 already exists.", message);
                Assert.True(stillOpen);
                Assert.Equal("Nailboard 1", studio.Doc.DocumentName);
                Assert.True(studio.Doc.Modified);
            }
        }

        /// <summary>
        /// Three cases: a relative name placed under the project folder, a rooted path expected to
        /// fail, and null, which cancels the dialog.
        /// </summary>
        public static TheoryData<string, string> TemplateCases => new TheoryData<string, string>
        {
            { "ok.hxnt", "The nailboard template was saved." },
            { "/proc/nailboard-test.hxnt", "The nailboard template could not be saved." },
            { null, null },
        };

        [Theory]
        [MemberData(nameof(TemplateCases))]
        public void SaveAsTemplateWritesOrReportsTheFailureOrSaysNothingOnCancel(string file, string expected)
        {
            using (Studio studio = new Studio())
            {
                // Null and rooted paths are kept as given; a relative name is joined to the
                // project location.
                string path = file == null || Path.IsPathRooted(file) ? file : Path.Combine(studio.Project.Location, file);
                string message = null;
                Dialogs.Answer(f =>
                {
                    if (path == null) { Press(f, "Cancel"); return; }
                    // The editable `DropDown`-style combo box is the file name field.
                    Dialogs.AllControls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    Dialogs.Answer(box => { message = Message(box); Dialogs.Click(box, "OK"); });
                    Press(f, "Save");
                });
                Run(studio, "SaveAsDrawingTempl");

                Assert.Equal(expected, message);
                // On cancel `expected` is null, so this check is skipped; otherwise the file
                // exists exactly when the success message appeared.
                if (path != null) Assert.Equal(expected.Contains("was saved"), File.Exists(path));
                // The tree view is enabled again afterwards in every case, including cancel and
                // failure.
                Assert.True(((CtrlNailboard)studio.Doc.SelectedControl).TreeView.Enabled);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ClosingReleasesTheBoardAndRemovesItsBackupUnlessOpenedReadOnly(bool readOnly)
        {
            // No `using` here because disposal is the step under test.
            Studio studio = new Studio(0, readOnly);
            var board = studio.Board;
            board.MakeBackup();
            Assert.True(File.Exists(board.BackupPath));
            studio.Dispose();
            Assert.True(board.IsReleased);
            Assert.False(board.IsOpened);
            Assert.False(board.IsOpenAsReadOnly);
            // The backup survives closing only when the board was opened read-only.
            Assert.Equal(readOnly, File.Exists(board.BackupPath));
        }

        [Theory]
        [InlineData(true, AutoBackupType.OnSave, true)]
        [InlineData(false, AutoBackupType.OnSave, false)]
        [InlineData(true, AutoBackupType.None, false)]
        public void SaveTakesABackupOnlyWhenAskedAndAutoBackupIsOn(bool backup, AutoBackupType type, bool expected)
        {
            // `AutoBackup.Type` is a process-wide setting, so its old value is kept and put back
            // in `finally`.
            AutoBackupType old = StudioSettings.Instance.AutoBackup.Type;
            try
            {
                StudioSettings.Instance.AutoBackup.Type = type;
                using (Studio studio = new Studio())
                {
                    // Both string builders are fresh; only the boolean result and the backup file
                    // are checked.
                    Assert.True(studio.Doc.SaveDocument(backup, new StringBuilder(), new StringBuilder()));
                    Assert.Equal(expected, File.Exists(studio.Board.BackupPath));
                }
            }
            finally
            {
                StudioSettings.Instance.AutoBackup.Type = old;
            }
        }
    }
}
