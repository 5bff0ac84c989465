/*
 * Tests of the nailboard document's comparison view and its Apply display configuration action,
 * run through the Studio fixture. CompareTo answers the compare wizard in advance, choosing a
 * target document or Cancel, and then executes the "CompareTo" action. The tests then read the
 * board's CompareResultData, the result dock tab found by name, the CompareResultControl below it
 * and the "ViewCompareResult" check. Result builds a comparison of "Nailboard 1" with "Nailboard
 * 2" directly, for a board that already carries a result when it is opened.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Forms;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Xunit;

namespace QUADATO.Harness.Tests
{
    public class CompareTests
    {
        /// <summary>
        /// First, not Single: when several actions share the name, the first is used.
        /// </summary>
        private static ActionControlBase Action(Studio studio, string name) => studio.Window.Document.ExposedActions.First(a => a.Name == name);

        /// <summary>
        /// Walks every control below the selected document control and gathers the
        /// DockContainerItems of all Bars; First throws when none has the name.
        /// </summary>
        private static DockContainerItem Tab(Studio studio, string name)
            => Dialogs.AllControls(studio.Window.Document.SelectedControl).OfType<Bar>().SelectMany(b => b.Items.OfType<DockContainerItem>()).First(i => i.Name == name);

        /// <summary>
        /// Null when no result control exists yet; throws when there is more than one.
        /// </summary>
        private static CompareResultControl Shown(Studio studio)
            => Dialogs.AllControls(studio.Window.Document.SelectedControl).OfType<CompareResultControl>().SingleOrDefault();

        /// <summary>Runs Compare To, choosing the target (null: Cancel).</summary>
        private static void CompareTo(Studio studio, string target)
        {
            // The answer is registered before DoExecute, which opens the wizard.
            Dialogs.Answer(f =>
            {
                WizCompareDocs wizard = (WizCompareDocs)f;
                if (target == null) { Dialogs.Click(f, "Cancel"); return; }
                wizard.TargetBox.SelectedItem = target;
                Dialogs.Click(f, "OK");
            });
            Action(studio, "CompareTo").Action.DoExecute();
        }

        private static CompareResult Result(Studio studio)
            => new Comparer(new ComparerSettings { SourceDocumentName = "Nailboard 1", TargetDocumentName = "Nailboard 2" }).GetResult(studio.Project);

        [Fact]
        public void CompareToTheOtherBoardListsTheDifferencesInTheSelectedResultTab()
        {
            using (Studio studio = new Studio())
            {
                CompareTo(studio, "Nailboard 2");

                // The result is kept on the board, and the result control shows one row per
                // difference.
                CompareResult result = studio.Board.CompareResultData;
                Assert.NotNull(result);
                DockContainerItem tab = Tab(studio, "dciComparationResult");
                Assert.True(tab.Visible);
                Assert.True(tab.Selected);
                Assert.True(Action(studio, "ViewCompareResult").Checked);
                Assert.Equal(result.Differences.Count, Shown(studio).Differences.Items.Count);
            }
        }

        [Theory]
        [InlineData(CompareDifferenceKind.OnlyInSource, true)]
        [InlineData(CompareDifferenceKind.OnlyInTarget, false)]
        public void ChoosingARowSelectsItsOccurrenceOnlyWhenItIsOnThisBoard(CompareDifferenceKind kind, bool selects)
        {
            using (Studio studio = new Studio())
            {
                CompareTo(studio, "Nailboard 2");
                CompareResult result = studio.Board.CompareResultData;
                CompareResultControl control = Shown(studio);
                // Rows follow the order of Differences; each is labelled with the source
                // occurrence's name, or the target's when there is no source.
                Assert.Equal(result.Differences.Select(d => (d.SourceOccurrence ?? d.TargetOccurrence).Name),
                    control.Differences.Items.Cast<ListViewItem>().Select(i => i.Text));

                CompareDifference difference = result.Differences.First(d => d.Kind == kind);
                // The row index equals the difference's index, which relies on the order checked
                // just above.
                control.Differences.Items[result.Differences.IndexOf(difference)].Selected = true;
                // A source-only difference selects exactly its source occurrence; a target-only
                // one selects nothing, since that occurrence is not on this board.
                Assert.Equal(selects ? new[] { difference.SourceOccurrence } : new object[0], studio.Board.SelectSet.Cast<object>());
            }
        }

        [Fact]
        public void AResultCarriedByTheBoardIsShownOnOpenAndComparingWithItselfHidesItForTheProperties()
        {
            using (Studio studio = new Studio())
            {
                studio.Board.CompareResultData = Result(studio);
                studio.Window.Open(studio.Board);
                // Pending window messages are processed before the tab is checked.
                Application.DoEvents();
                Assert.True(Tab(studio, "dciComparationResult").Visible);
                Assert.Equal(studio.Board.CompareResultData.Differences.Count, Shown(studio).Differences.Items.Count);

                // Comparing the board ("Nailboard 1") with itself clears the stored result, hides
                // the tab, selects the properties tab and unchecks the show action.
                CompareTo(studio, "Nailboard 1");

                Assert.Null(studio.Board.CompareResultData);
                Assert.False(Tab(studio, "dciComparationResult").Visible);
                Assert.True(Tab(studio, "dCIProps").Selected);
                Assert.False(Action(studio, "ViewCompareResult").Checked);
            }
        }

        [Fact]
        public void CancellingCompareToChangesNothing()
        {
            using (Studio studio = new Studio())
            {
                CompareTo(studio, "Nailboard 2");
                CompareResult before = studio.Board.CompareResultData;
                CompareResultControl shown = Shown(studio);

                // After Cancel, both the result and the control are the same instances as before,
                // not new equal ones.
                CompareTo(studio, null);

                Assert.Same(before, studio.Board.CompareResultData);
                Assert.Same(shown, Shown(studio));
                Assert.True(Tab(studio, "dciComparationResult").Visible);
            }
        }

        [Fact]
        public void ShowCompareHidesAndShowsTheTabAndItsCheckFollows()
        {
            using (Studio studio = new Studio())
            {
                CompareTo(studio, "Nailboard 2");
                ActionControlBase show = Action(studio, "ViewCompareResult");
                DockContainerItem tab = Tab(studio, "dciComparationResult");

                // Each menu click toggles the tab: the first hides it and clears the check, the
                // second shows and selects it and sets the check.
                studio.Menu("ViewCompareResult").PerformClick();
                Assert.False(tab.Visible);
                Assert.False(show.Checked);

                studio.Menu("ViewCompareResult").PerformClick();
                Assert.True(tab.Visible);
                Assert.True(tab.Selected);
                Assert.True(show.Checked);
            }
        }

        /// <summary>
        /// Columns: OK pressed, board has a current configuration; Cancel is tried only with a
        /// current one.
        /// </summary>
        [Theory]
        [InlineData(true, true)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void ApplyDisplayConfigurationAppliesACopyOfTheChosenOneOnOkAndNothingOnCancel(bool ok, bool withCurrent)
        {
            using (Studio studio = new Studio())
            {
                var ctrl = (CtrlNailboard)studio.Doc.SelectedControl;
                // Running the bend radius check first puts a command into History, so the empty
                // History after OK shows that applying a configuration leaves the history empty,
                // while Cancel does not.
                Action(studio, "bendRadiusCheck").Action.DoExecute();
                // Without a current configuration the form still preselects "Standard", as
                // asserted below in both cases.
                if (!withCurrent) studio.Board.CurrentDisplayConfiguration = null;
                NailboardDisplayConfiguration before = studio.Board.CurrentDisplayConfiguration;
                NailboardDisplayConfiguration dark = studio.Project.NailboardDisplayConfigurationSet.DisplayConfigurations.Cast<NailboardDisplayConfiguration>().First(c => c.Name == "Dark");
                string preselected = null;
                Dialogs.Answer(f =>
                {
                    ApplyDisplayConfigurationForm form = (ApplyDisplayConfigurationForm)f;
                    // The preselected style is read before Dark is chosen.
                    preselected = form.selectStyleControl.GetSelectedStyle()?.Name;
                    form.selectStyleControl.SelectStyle(dark.ID);
                    ((Button)Dialogs.Find(f, ok ? "btnOk" : "btnCancel")).PerformClick();
                });
                Action(studio, "ApplyStyle").Action.DoExecute();

                Assert.Equal("Standard", preselected);
                if (ok)
                {
                    // OK stores a copy, not the project's Dark instance: the name matches and the
                    // board's background takes Dark's colour.
                    Assert.NotSame(dark, studio.Board.CurrentDisplayConfiguration);
                    Assert.Equal("Dark", studio.Board.CurrentDisplayConfiguration.Name);
                    Assert.Equal(dark.BackgroundColor.ToArgb(), studio.Board.BackgroundColor.Color.ToArgb());
                    Assert.Empty(ctrl.CommandInvoker.History);
                }
                else
                {
                    // Cancel keeps the same configuration (null when there was none) and the white
                    // background.
                    Assert.Same(before, studio.Board.CurrentDisplayConfiguration);
                    Assert.Equal(Color.White.ToArgb(), studio.Board.BackgroundColor.Color.ToArgb());
                    Assert.NotEmpty(ctrl.CommandInvoker.History);
                }
            }
        }
    }
}
