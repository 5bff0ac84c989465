/*
 * Covers the nailboard global search panel: text search results and selecting a result, the kind
 * dialog's OK and Cancel, and the kind filter on its own. `Probe` subclasses the panel to set its
 * chosen kinds and call its filter directly. The theory builds one occurrence per class by
 * reflection for that filter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    public class SearchTests
    {
        /// <summary>The module's panel with its kind filter in reach.</summary>
        private sealed class Probe : NvgGlobalSearchNailboard
        {
            /// <summary>
            /// The comma list is parsed into enum values; empty entries are dropped, so `""` gives
            /// an empty list, and an unknown name throws from `Enum.Parse`.
            /// </summary>
            public bool Takes(BaseOccurrence occ, string kinds)
            {
                SelectedTypes = kinds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(k => (NailboardSearchType)Enum.Parse(typeof(NailboardSearchType), k)).ToList();
                return UseByType(occ);
            }
        }

        /// <summary>
        /// The panel is found among the document's side bar items; `First` throws if none holds it.
        /// </summary>
        private static NvgGlobalSearchNailboard Panel(Studio studio)
            => (NvgGlobalSearchNailboard)studio.Doc.SideBarItems.First(i => i.Control is NvgGlobalSearchNailboard).Control;

        [Fact]
        public void SearchingListsTheFreeObjectsOfTheTextSelectsTheChosenOneAndPutsTheEditorBackOnPointer()
        {
            using (Studio studio = new Studio())
            {
                var ctrl = (CtrlNailboard)studio.Doc.SelectedControl;
                studio.Doc.ExposedActions.First(a => a.Name == "InsertNail").Action.DoExecute();
                Assert.IsNotType<CmdN2DSelect>(ctrl.CommandInvoker.CurrentCommand);
                var panel = Panel(studio);

                panel.SearchText = "free";
                panel.RunSearch();

                // `OrderBy` makes the comparison independent of result order; `free` matches
                // exactly these three names.
                Assert.Equal(new[] { "Free image", "Free symbol", "Free text" }, panel.Results.Select(o => o.Name).OrderBy(n => n));
                // Running a search checks the `2DBasic` action and makes select the current
                // command again.
                Assert.True(studio.Doc.ExposedActions.First(a => a.Name == "2DBasic").Checked);
                Assert.IsType<CmdN2DSelect>(ctrl.CommandInvoker.CurrentCommand);

                // Index 1 is the second result, and it becomes the whole selection.
                panel.SelectResult(1);
                Assert.Same(panel.Results[1], Assert.Single(studio.Board.SelectSet));
            }
        }

        [Fact]
        public void TheTypeDialogsOkSetsTheKindsAndCancelKeepsThem()
        {
            using (Studio studio = new Studio())
            {
                var panel = Panel(studio);
                string[] chosen = { "NWIRE", "NBUNDLE", "NPIN" };
                // Ticks each list item whose `Tag` is one of the chosen kinds, then confirms.
                Dialogs.Answer(form =>
                {
                    foreach (ListViewItem item in Dialogs.AllControls(form).OfType<ListView>().Single().Items)
                        item.Checked = chosen.Contains(item.Tag.ToString());
                    Dialogs.Click(form, "OK");
                });
                panel.OpenTypes();
                // The second dialog ticks everything but cancels, so the kinds chosen first should
                // survive.
                Dialogs.Answer(form =>
                {
                    foreach (ListViewItem item in Dialogs.AllControls(form).OfType<ListView>().Single().Items) item.Checked = true;
                    Dialogs.Click(form, "Cancel");
                });
                panel.OpenTypes();

                panel.SearchText = "H1-";
                panel.RunSearch();

                // Only wires, bundles and pins under `H1-` come back, which shows Cancel kept the
                // first choice.
                Assert.Equal(new[] { "H1-B1", "H1-P1", "H1-P2", "H1-W1", "H1-W2" }, panel.Results.Select(o => o.Name).OrderBy(n => n));
            }
        }

        /// <summary>
        /// `ANY` covers some classes but not others. A kind does not cover a subclass with its own
        /// kind (`NANNOTE` rejects `OccNBOMAnnotation`, `NBUNDLE` rejects `OccNTwist`). A list
        /// takes an occurrence if any entry covers it, and an empty list takes nothing.
        /// </summary>
        [Theory]
        [InlineData("OccNSymbol", "ANY", true)]
        [InlineData("OccNAnnotation", "ANY", false)]
        [InlineData("OccNPrintFrame", "ANY", false)]
        [InlineData("OccNWire", "ANY", false)]
        [InlineData("OccNAnnotation", "NANNOTE", true)]
        [InlineData("OccNBOMAnnotation", "NANNOTE", false)]
        [InlineData("OccNBOMAnnotation", "NBOMANNOTE", true)]
        [InlineData("OccNBundle", "NBUNDLE", true)]
        [InlineData("OccNTwist", "NBUNDLE", false)]
        [InlineData("OccNTwist", "NTWIST", true)]
        [InlineData("OccNBundle", "NTWIST", false)]
        [InlineData("OccNAccessoryListTable", "NACCESSORY_LIST_TABLE", true)]
        [InlineData("OccNPartAccessoryTable", "NPART_ACCESSORY_TABLE", true)]
        [InlineData("OccNPartAccessoryTable", "NACCESSORY_LIST_TABLE", false)]
        [InlineData("OccNSymbol", "NVIEW", false)]
        [InlineData("OccNWire", "NVIEW,NPIN,NWIRE", true)]
        [InlineData("OccNBundle", "NPIN,NWIRE", false)]
        [InlineData("OccNSymbol", "", false)]
        public void UseByTypeTakesAnOccurrenceWhenOneChosenKindCoversIt(string occClass, string kinds, bool taken)
        {
            // The class is resolved by name in `OccNWire`'s assembly and namespace.
            Type type = typeof(OccNWire).Assembly.GetType(typeof(OccNWire).Namespace + "." + occClass);
            var ctor = type.GetConstructors().First();
            // Arguments for the first constructor: a fresh GUID first, the class name second, and
            // each further parameter's default value.
            object[] args = ctor.GetParameters().Select((p, i) => i == 0 ? Guid.NewGuid().ToString() : i == 1 ? occClass : p.DefaultValue).ToArray();

            Assert.Equal(taken, new Probe().Takes((BaseOccurrence)ctor.Invoke(args), kinds));
        }
    }
}
