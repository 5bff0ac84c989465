/*
 * Checks the harness sources side panel and the Update Nailboard action. Grid rows are flattened
 * into `id|designer|state` strings, with the state read from each row's fore colour. Panel buttons
 * are pressed through the panel's toolbar. Message boxes are answered by an `Answers` timer, which
 * must exist before the click or action that raises them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Nailboard.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    /// <summary>The sources panel and Update Nailboard on the example's first board: H1, H2 current, H3 (workdesk) stale.</summary>
    public class SourcesTests
    {
        /// <summary>
        /// `First` throws if no side bar item holds the sources panel.
        /// </summary>
        private static NvgSources Panel(Studio s) => (NvgSources)s.Doc.SideBarItems.First(i => i.Control is NvgSources).Control;
        /// <summary>
        /// The grid control is named `srcsGrid`.
        /// </summary>
        private static FlexFlexGrid Grid(Control c) => (FlexFlexGrid)Dialogs.Find(c, "srcsGrid");
        private static string Box(Studio s, string name) => Dialogs.Find(Panel(s), name).Text;
        /// <summary>
        /// This is the action control named `UpdateNail`; its `Action` carries `Enabled` and
        /// `DoExecute`.
        /// </summary>
        private static QUADATO.Harness.Primitives.ActionControls.ActionControlBase Update(Studio s) => s.Doc.ExposedActions.First(a => a.Name == "UpdateNail");

        /// <summary>
        /// Starts at row 1, skipping row 0. Black text reads `ok`, OrangeRed reads `stale`, and any
        /// other colour reads `?`; e.g. `H3|Workdesk 1|stale`.
        /// </summary>
        private static string[] Rows(FlexFlexGrid g) => Enumerable.Range(1, g.Rows.Count - 1).Select(r => $"{g[r, 0]}|{g[r, 1]}|{(g.Rows[r].StyleNew.ForeColor == Color.Black ? "ok" : g.Rows[r].StyleNew.ForeColor == Color.OrangeRed ? "stale" : "?")}").ToArray();

        /// <summary>
        /// `First` throws if the `barHarnessSource` bar has no item with that name.
        /// </summary>
        private static void Click(Studio s, string item)
            => ((Bar)Dialogs.Find(Panel(s), "barHarnessSource")).Items.First(i => i.Name == item).PerformClick();

        /// <summary>Answers each next message box with the given button, recording its text; dispose to stop.</summary>
        private sealed class Answers : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread, so it still runs while a modal box pumps
            /// messages.
            /// </summary>
            private readonly Timer _timer = new Timer { Interval = 50 };
            /// <summary>
            /// Each form is remembered so a box still open on the next tick is not answered twice.
            /// </summary>
            private readonly HashSet<Form> _done = new HashSet<Form>();
            public readonly List<string> Texts = new List<string>();

            public Answers(params string[] buttons)
            {
                _timer.Tick += (o, e) =>
                {
                    // Only visible modal forms named `FlexMessageBox` count, and the newest one is
                    // taken.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.Name == "FlexMessageBox");
                    // Once every given button has been used, further boxes are left alone.
                    if (form == null || !_done.Add(form) || Texts.Count >= buttons.Length) return;
                    // The text count indexes the buttons, so the first box gets `buttons[0]`, the
                    // second `buttons[1]`.
                    Texts.Add(Dialogs.Find(form, "Text").Text);
                    ((Button)Dialogs.Find(form, buttons[Texts.Count - 1])).PerformClick();
                };
                _timer.Start();
            }

            /// <summary>
            /// Disposing stops the timer, so boxes raised after this are not answered.
            /// </summary>
            public void Dispose() => _timer.Dispose();
        }

        [Fact]
        public void PanelListsEachSourceWithItsDesignerAndTurnsOutOfDateOnTheNextTick()
        {
            using (Studio s = new Studio())
            {
                FlexFlexGrid grid = Grid(Panel(s));
                // Rows keep the board's source order (H2, H1, H3), not an order sorted by ID.
                Assert.Equal(new[] { "H2|Workspace 1|ok", "H1|Workspace 1|ok", "H3|Workdesk 1|stale" }, Rows(grid));
                // Column 2 of row 3 shows H3's designer last-modified time as a string.
                Assert.Equal(s.Project.Designers[1].CommonProps.LastModified.ToString(), grid[3, 2]);
                Assert.Equal("All configurations", Box(s, "txtConfiguration"));
                Assert.Equal("Standard", Box(s, "txtCurrentStyle"));
                Assert.Equal(s.Board.NailboardDataSources.LastUpdated.ToString(), Box(s, "txtLastUpdatedN"));
                Assert.True(Update(s).Action.Enabled);

                // The status box only reads `Out of date` after this reload.
                Panel(s).ReloadControlsByEntity();
                Assert.Equal("Out of date", Box(s, "txtStatus"));
                Assert.True(Update(s).Action.Enabled);

                // Row 3 is H3, so clicking it selects exactly that occurrence.
                grid.ClickCell(3, 1);
                Assert.Equal(new object[] { s.Board.GetOccurrenceByIDW("H3") }, s.Board.SelectSet.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void RemoveSaysSoWithNothingSelectedElseAsksRemovesUpdatesAndListsTheRest()
        {
            using (Studio s = new Studio())
            {
                // With no row selected, Remove shows a single message and removes nothing; the
                // count stays at 3.
                using (Answers a = new Answers("OK")) { Click(s, "btnRemove"); Assert.Equal(new[] { "Select harness to remove." }, a.Texts); }
                Assert.Equal(3, s.Board.NailboardDataSources.GetSources().Count());

                Grid(Panel(s)).ClickCell(3, 1);
                // With H3 selected, exactly one question is asked and `Yes` goes ahead.
                using (Answers a = new Answers("Yes")) { Click(s, "btnRemove"); Assert.Single(a.Texts); }

                Assert.Equal(new[] { "H2|Workspace 1|ok", "H1|Workspace 1|ok" }, Rows(Grid(Panel(s))));
                Assert.Null(s.Board.GetOccurrenceByIDW("H3"));
                // No nail work occurrence with an ID under H3's prefix may remain.
                Assert.DoesNotContain(s.Board.Occurrences.OfType<OccBaseNailWork>(), o => o.ID.StartsWith(s.Board.ID + "/H3"));
                // With the stale source gone, the board counts as up to date.
                Assert.True(FlexNailboard.IsUpToDate(s.Board));
            }
        }

        [Fact]
        public void AddOffersOnlyHarnessesNotOnTheBoardAndFinishAddsAndListsThem()
        {
            using (Studio s = new Studio())
            {
                string[] offered = null;
                Dialogs.Answer(f =>
                {
                    WizNewNailboard wiz = Assert.IsType<WizNewNailboard>(f);
                    // Gathers each row's `UserData` from both harness grids, skipping row 0 of
                    // each.
                    offered = new[] { "flxHarnessWSP", "flxHarnessDSK" }.Select(n => (FlexFlexGrid)Dialogs.Find(wiz, n))
                        .SelectMany(g => Enumerable.Range(1, g.Rows.Count - 1).Select(r => (string)g.Rows[r].UserData)).ToArray();
                    ((Wizard)Dialogs.Find(wiz, "wizHarness")).FinishButton.PerformClick();
                });
                Click(s, "btnAdd");

                // Only H10 and H4 are offered, since H1 to H3 are already on the board.
                Assert.Equal(new[] { "H10", "H4" }, offered);
                // New sources are appended after the existing rows.
                Assert.Equal(new[] { "H2", "H1", "H3", "H10", "H4" }, Rows(Grid(Panel(s))).Select(r => r.Split('|')[0]));
                Assert.NotNull(s.Board.GetOccurrenceByIDW("H10"));
                Assert.NotNull(s.Board.GetOccurrenceByIDW("H4"));
                Assert.True(FlexNailboard.IsUpToDate(s.Board));
            }
        }

        /// <summary>
        /// The first case cancels the first question; the second confirms it and then cancels the
        /// second.
        /// </summary>
        [Theory]
        [InlineData("Cancel")]
        [InlineData("OK", "Cancel")]
        public void CancellingEitherQuestionOfUpdateLeavesTheBoardOutOfDate(params string[] answers)
        {
            using (Studio s = new Studio())
            {
                // An ID not in the variant makes a second question appear after the first.
                s.Board.NailboardDataSources.ElectricalConfigurationID = "GONE";
                // Exactly one box is raised per given answer, so cancelling ends the run there.
                using (Answers a = new Answers(answers)) { Update(s).Action.DoExecute(); Assert.Equal(answers.Length, a.Texts.Count); }
                Assert.False(FlexNailboard.IsUpToDate(s.Board));
                Assert.True(Update(s).Action.Enabled);
            }
        }

        /// <summary>ElConfigExists: no ID and an ID in the variant ask once; an ID gone or no variant ask again.</summary>
        [Theory]
        [InlineData(null, true, 1, "All configurations")]
        [InlineData("EC2", true, 1, "Full [P2]")]
        [InlineData("GONE", true, 2, "")]
        [InlineData("EC1", false, 2, "")]
        public void UpdateNailboardAsksAgainOnlyWhenTheConfigurationIsNotInTheVariantThenUpdates(string configId, bool variant, int questions, string shown)
        {
            using (Studio s = new Studio())
            {
                s.Board.NailboardDataSources.ElectricalConfigurationID = configId;
                // With no variant, even an existing ID triggers the second question.
                if (!variant) s.Project.Variant = null;
                // One second is taken off so a timestamp made within the same second still passes.
                DateTime before = DateTime.Now.AddSeconds(-1);
                using (Answers a = new Answers("OK", "OK"))
                {
                    Update(s).Action.DoExecute();
                    Assert.Equal(questions, a.Texts.Count);
                    // The second question says the configuration is missing.
                    if (questions == 2) Assert.Contains("does not exist anymore", a.Texts[1]);
                }

                // After the update, every source row is black.
                Assert.Equal(new[] { "ok", "ok", "ok" }, Rows(Grid(Panel(s))).Select(r => r.Split('|')[2]));
                Assert.True(s.Board.NailboardDataSources.LastUpdated >= before);
                Assert.Equal(shown, Box(s, "txtConfiguration"));
                // The action is disabled as soon as the board is up to date, and stays disabled
                // after a reload.
                Assert.False(Update(s).Action.Enabled);
                Panel(s).ReloadControlsByEntity();
                Assert.Equal("Up to date", Box(s, "txtStatus"));
                Assert.False(Update(s).Action.Enabled);
            }
        }

        [Fact]
        public void ASourceWhoseDesignerIsGoneReadsNotFoundButDoesNotMakeTheBoardOutOfDate()
        {
            using (Studio s = new Studio())
            {
                // Unregistering `DSK1` leaves H3's designer unresolvable.
                SelfControler<FlexBaseOrganizer>.Unregister("DSK1");
                // The grid is rebuilt so that the missing designer shows.
                Panel(s).InitiateContent();
                Assert.Equal("H3|Workdesk 1|stale", Rows(Grid(Panel(s)))[2]);
                // The designer cell of row 3 now reads `not found` instead of a date.
                Assert.Contains("not found", (string)Grid(Panel(s))[3, 2]);

                Panel(s).ReloadControlsByEntity();
                // A source whose designer is missing does not make the status out of date.
                Assert.Equal("Up to date", Box(s, "txtStatus"));
                Assert.False(Update(s).Action.Enabled);
            }
        }
    }
}
