/*
 * Drives the nailboard property bar. Occurrences are selected in a `Studio`, the single editor in
 * its `PropEditGrp` is read, and its buttons are clicked. Each case then checks the last command
 * in the control's history and what it changed on the occurrences. `Ctrl`, `Bar` and `Click` reach
 * the selected control, its one property group, and a named button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Drawing.Commands;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// The cast throws if the document's selected control is any other kind.
        /// </summary>
        static CtrlNailboard Ctrl(Studio s) => (CtrlNailboard)s.Doc.SelectedControl;
        /// <summary>
        /// `Single` fails unless exactly one `PropEditGrp` sits anywhere among the control's nested
        /// children.
        /// </summary>
        static PropEditGrp Bar(Studio s) => Dialogs.AllControls(Ctrl(s)).OfType<PropEditGrp>().Single();
        /// <summary>
        /// `Dialogs.Find` yields null for an unknown name, so a missing button fails here at the
        /// cast rather than silently.
        /// </summary>
        static void Click(Control editor, string name) => ((Button)Dialogs.Find(editor, name)).PerformClick();

        [Fact]
        public void ADrawingHeaderShowsFillWithTheFirstHeadersChoiceAndFillRunsItsCommand()
        {
            using (Studio studio = new Studio())
            {
                OccNDrawingHeader first = studio.Board.Occurrences.OfType<OccNDrawingHeader>().First();
                // The flag is set before selecting, so the editor built for the selection can show
                // it.
                first.DHFullDate = true;
                OccNDrawingHeader second = studio.Board.Add(new OccNDrawingHeader(studio.Board.ID + "/DH2", "Second header"));
                studio.Board.SelectSet.Add(new BaseOccurrence[] { first, second });

                // Two headers selected together still give exactly one editor, and it must be a
                // `DHEditor`.
                DHEditor editor = Assert.IsType<DHEditor>(Assert.Single(Bar(studio).Editors));
                Assert.True(((CheckBox)Dialogs.Find(editor, "chkFullDate")).Checked);
                Click(editor, "btnFill");
                Assert.IsType<CmdN2DFillDH>(Ctrl(studio).CommandInvoker.History.Last());
                // The second header is checked too, so Fill acts on every selected header, not
                // only the one whose choice the editor shows.
                Assert.All(new[] { first, second }, h => { Assert.True(h.DHFullDate); Assert.Contains(":", h.DHDate); });
            }
        }

        [Fact]
        public void WireTablesShowUpdateWhichRunsTheRasterUpdateAndOtherKindsDisableIt()
        {
            using (Studio studio = new Studio())
            {
                FlexNailboard board = studio.Board;
                // Both kinds are typed as `OccNContentTable` so one lambda can check them alike.
                OccNContentTable wrt = board.Occurrences.OfType<OccNWireRunTable>().First();
                OccNContentTable spt = board.Occurrences.OfType<OccNSurfProtectionTable>().First();
                board.SelectSet.Add(new BaseOccurrence[] { wrt, spt });
                var editor = Assert.IsType<UpdateWireTableEditor>(Assert.Single(Bar(studio).Editors));
                Assert.True(editor.Enabled);

                // Counters are taken before the click, so the asserts measure increments: one
                // rebind per table but one render for the whole update.
                int renders = Ctrl(studio).GraphicsControl.RenderCount, rebinds = wrt.RebindCount;
                Click(editor, "btnUpdateRaster");
                Assert.IsType<CmdN2DUpdateWireTableRaster>(Ctrl(studio).CommandInvoker.History.Last());
                Assert.All(new[] { wrt, spt }, t =>
                {
                    // Both tables are compared with `wrt`'s earlier count, so their counts must
                    // start equal. Height is 17 per content row plus one more row, e.g. 3 rows
                    // give 68.
                    Assert.Equal(rebinds + 1, t.RebindCount);
                    Assert.NotEmpty(t.Content);
                    Assert.Equal(17 * (t.Content.Count + 1), t.TableSize.Height);
                });
                Assert.Equal(renders + 1, Ctrl(studio).GraphicsControl.RenderCount);

                // Adding a pin to the two tables still yields a single editor, but a disabled one.
                board.SelectSet.Add(board.Occurrences.OfType<OccNPin>().First());
                Assert.False(((Control)Assert.Single(Bar(studio).Editors)).Enabled);
            }
        }

        [Fact]
        public void UpdateWireTableEditorTakesTheBoardOfTheSurfaceProtectionTable()
        {
            using (Studio studio = new Studio())
            {
                // `Nailboards[1]` is a second board, so the two tables live on different boards.
                FlexNailboard other = studio.Project.Nailboards[1];
                other.BackgroundColor = new FlexColor(Color.Black);
                OccNWireRunTable wrt = other.Occurrences.OfType<OccNWireRunTable>().First();
                OccNSurfProtectionTable spt = studio.Board.Occurrences.OfType<OccNSurfProtectionTable>().First();
                int renders = Ctrl(studio).GraphicsControl.RenderCount;

                // The command is built straight from the editor with a null second argument,
                // bypassing the property bar, and run at once.
                new UpdateWireTableEditor().PrepareCommand(new object[] { wrt, spt }, null).Execute();
                // Both tables take the white board's colours, and that board's view renders.
                Assert.Equal(Color.Black.ToArgb(), wrt.Color.Color.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), spt.Color.Color.ToArgb());
                Assert.Equal(renders + 1, Ctrl(studio).GraphicsControl.RenderCount);
            }
        }

        [Theory]
        [InlineData(typeof(DHEditor), false)]
        [InlineData(typeof(UpdateWireTableEditor), true)]
        public void ClearingReadOnlyEnablesTheHeaderEditorAgainButNotTheTableEditor(Type type, bool staysReadOnly)
        {
            // Each editor type needs a public parameterless constructor for `Activator`.
            var editor = (IPropertyBarControlCMD)Activator.CreateInstance(type);
            editor.ReadOnly = false;
            Assert.False(editor.ReadOnly);
            editor.ReadOnly = true;
            Assert.True(editor.ReadOnly);
            // Only this third assignment differs between the kinds; once set, the table editor's
            // read-only state does not clear.
            editor.ReadOnly = false;
            Assert.Equal(staysReadOnly, editor.ReadOnly);
        }

        [Fact]
        public void UpdateTablesRebindsResizesAndRecoloursEveryTableKind()
        {
            using (Studio studio = new Studio())
            {
                studio.Board.BackgroundColor = new FlexColor(Color.Black);
                // `Cast` throws if any of the three kinds is not an `OccNContentTable`.
                var tables = studio.Board.Occurrences.Where(o => o is OccNBOMTable || o is OccNWireRunTable || o is OccNSurfProtectionTable)
                    .Cast<OccNContentTable>().ToList();
                var before = tables.Select(t => t.RebindCount).ToList();
                Ctrl(studio).UpdateTables();
                // Sequences compare in order, so each table must be rebound exactly once.
                Assert.Equal(before.Select(c => c + 1), tables.Select(t => t.RebindCount));
                Assert.All(tables, t =>
                {
                    Assert.Equal(17 * (t.Content.Count + 1), t.TableSize.Height);
                    // With the board background set to black, every table is expected to end up
                    // white.
                    Assert.Equal(Color.White.ToArgb(), t.Color.Color.ToArgb());
                });
            }
        }
    }
}
