/*
 * Tests that drive a nailboard document's exposed actions through a Studio fixture and check what
 * each action does to commands, settings, selection and highlighting. Each test builds a fresh
 * Studio in a using block and finds actions by name among the document's ExposedActions. It runs
 * them through Action.DoExecute or by clicking their menu or toolbar items. It then asserts on the
 * board's SelectSet, HighlightSet and Settings and on the nailboard control's CommandInvoker. A
 * form an action opens is answered by a callback registered with Dialogs.Answer before the call
 * that opens it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.FormsDebug;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Settings.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    public class ActionTests
    {
        /// <summary>
        /// Single makes the test fail when no action, or more than one, carries the name.
        /// </summary>
        static ActionControlBase Act(Studio s, string name) => s.Doc.ExposedActions.Single(a => a.Name == name);
        /// <summary>
        /// The cast throws when the document's selected control is not a CtrlNailboard.
        /// </summary>
        static CtrlNailboard Ctrl(Studio s) => (CtrlNailboard)s.Doc.SelectedControl;

        /// <summary>
        /// Each row pairs a tool's action name with the command type that must become current;
        /// names and types do not match word for word, e.g. "MoveHSegments" gives
        /// CmdN2DRotateHSegments.
        /// </summary>
        [Theory]
        [InlineData("2DTranslate", typeof(CmdN2DTranslate))]
        [InlineData("2DRotate", typeof(CmdN2DRotate))]
        [InlineData("2DScale", typeof(CmdN2DScale))]
        [InlineData("MoveHSegments", typeof(CmdN2DRotateHSegments))]
        [InlineData("SelectSubHrns", typeof(CmdN2DSelectSubHarness))]
        [InlineData("ShrinkCPath", typeof(CmdN2DShrinkHSegments))]
        [InlineData("InsertControlPoint", typeof(CmdN2DInsertCustomPoint))]
        [InlineData("InsertNail", typeof(CmdN2DInsertNail))]
        [InlineData("InsertInnerDimension", typeof(CmdN2DInsertInnerDimension))]
        [InlineData("AddToHarness", typeof(CmdN2DChangeHarness))]
        [InlineData("RemoveFromHarness", typeof(CmdN2DRemoveHarness))]
        public void EachToolMakesItsCommandCurrentAndChecksItsRadio(string name, Type command)
        {
            using (Studio studio = new Studio())
            {
                var ctrl = Ctrl(studio);
                // A bundle is selected first; the next test shows that the manipulator tools are
                // disabled while the selection is empty.
                studio.Board.SelectSet.Add(studio.Board.Occurrences.OfType<OccNBundle>().First());
                // The command current before the tool runs is kept, so the test can show it
                // stopped running once the tool took over.
                var select = ctrl.CommandInvoker.CurrentCommand;
                Act(studio, name).Action.DoExecute();
                Assert.IsType(command, ctrl.CommandInvoker.CurrentCommand);
                Assert.True(ctrl.CommandInvoker.CurrentCommand.IsRunning);
                Assert.False(select.IsRunning);
                Assert.True(Act(studio, name).Checked);
                // The radios behave as one group: exactly one radio, the chosen tool's, is
                // checked.
                Assert.Equal(new[] { name }, studio.Doc.ExposedActions.OfType<ActionControlRadio>().Where(r => r.Checked).Select(r => r.Name));
                // "2DBasic" brings back the selection command and must uncheck the tool's radio.
                Act(studio, "2DBasic").Action.DoExecute();
                Assert.IsType<CmdN2DSelect>(ctrl.CommandInvoker.CurrentCommand);
                Assert.False(Act(studio, name).Checked);
            }
        }

        [Fact]
        public void ToolsFollowSelectionNailPlacementAndClusterArrangement()
        {
            using (Studio studio = new Studio())
            {
                // The three manipulators follow the selection both ways: disabled on an empty set,
                // enabled with one pin selected, disabled again after Clear.
                string[] manipulators = { "2DTranslate", "2DRotate", "2DScale" };
                Assert.All(manipulators, n => Assert.False(Act(studio, n).Action.Enabled));
                studio.Board.SelectSet.Add(studio.Board.Occurrences.OfType<OccNPin>().First());
                Assert.All(manipulators, n => Assert.True(Act(studio, n).Action.Enabled));
                studio.Board.SelectSet.Clear();
                Assert.All(manipulators, n => Assert.False(Act(studio, n).Action.Enabled));

                // InsertNail is enabled while the board has a harness; the last block shows it
                // disabled without one.
                Assert.True(Act(studio, "InsertNail").Action.Enabled);
                OccNHarness harness = studio.Board.Occurrences.OfType<OccNHarness>().First();
                harness.ArrangeHarnessType = ArrangeType.Cluster;
                // UpdateArrangeType is called after each change of ArrangeHarnessType and before
                // the check; Cluster disables MoveHSegments, Imposed enables it again.
                Ctrl(studio).UpdateArrangeType();
                Assert.False(Act(studio, "MoveHSegments").Action.Enabled);
                harness.ArrangeHarnessType = ArrangeType.Imposed;
                Ctrl(studio).UpdateArrangeType();
                Assert.True(Act(studio, "MoveHSegments").Action.Enabled);

                // A board without harnesses offers no nail placement.
                studio.Board.Occurrences.RemoveAll(o => o is OccNHarness);
                // The board is reopened after its harnesses are removed, and the assertion reads
                // the returned document's actions rather than studio.Doc's.
                var doc = studio.Window.Open(studio.Board);
                Assert.False(doc.ExposedActions.Single(a => a.Name == "InsertNail").Action.Enabled);
            }
        }

        [Fact]
        public void WirePathHighlightsTheMastersOfHighlightedWiresOnlyWhileOn()
        {
            using (Studio studio = new Studio())
            {
                FlexNailboard board = studio.Board;
                OccNWire wire = board.Occurrences.OfType<OccNWire>().First();
                // A node with at least one parent is picked, so the second half can show that a
                // node's masters are not added.
                OccNNode node = board.Occurrences.OfType<OccNNode>().First(n => n.Parents.Any());
                int raised = 0;
                // Counts AfterSelectionChanged events; the counter is reset just before the wire
                // is added with WirePath on.
                board.HighlightSet.AfterSelectionChanged += (s, e) => raised++;

                board.HighlightSet.Add(wire);
                // With WirePath off, highlighting a wire adds the wire alone.
                Assert.Equal(new BaseOccurrence[] { wire }, board.HighlightSet);

                // "showFullPath" toggles Settings.WirePath; this first run turns it on.
                Act(studio, "showFullPath").Action.DoExecute();
                Assert.True(board.Settings.WirePath);
                board.HighlightSet.Clear();
                raised = 0;
                board.HighlightSet.Add(wire);
                // Assert.Equal compares in order: the wire comes first, then its masters in
                // GetWireMasters order.
                Assert.Equal(new BaseOccurrence[] { wire }.Concat(wire.GetWireMasters()), board.HighlightSet);
                // Adding the wire and all its masters raises one event, not one per item.
                Assert.Equal(1, raised);
                Assert.True(board.HighlightSet.RaiseSelChanged);

                // A node is no wire: its masters stay out.
                board.HighlightSet.Clear();
                board.HighlightSet.Add(node);
                Assert.Equal(new BaseOccurrence[] { node }, board.HighlightSet);

                // The second run turns WirePath off again, and the wire is once more highlighted
                // alone.
                Act(studio, "showFullPath").Action.DoExecute();
                board.HighlightSet.Clear();
                board.HighlightSet.Add(wire);
                Assert.Equal(new BaseOccurrence[] { wire }, board.HighlightSet);
            }
        }

        [Fact]
        public void ACheckItemsTickFollowsEachClick()
        {
            using (Studio studio = new Studio())
            {
                // The menu item and the toolbar button share the name "showFullPath"; clicking
                // either flips the setting, and both checks must follow it.
                ToolStripMenuItem item = studio.Menu("showFullPath");
                ToolStripButton button = studio.Window.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Name == "showFullPath");
                item.PerformClick();
                Assert.True(studio.Board.Settings.WirePath);
                Assert.True(item.Checked && button.Checked);
                button.PerformClick();
                Assert.False(studio.Board.Settings.WirePath);
                Assert.False(item.Checked || button.Checked);
            }
        }

        [Fact]
        public void DebugModeAloneAddsTheDebugMenuWhoseOccTreeListsTheBoard()
        {
            // Without debug mode, no exposed action belongs to the "DEBUG" group.
            using (Studio plain = new Studio())
                Assert.DoesNotContain(plain.Doc.ExposedActions, a => a.Group == "DEBUG");
            // RedPillMod.IsActive is static, so the finally block resets it even when an assertion
            // fails, and later Studios start in plain mode.
            RedPillMod.IsActive = true;
            try
            {
                using (Studio studio = new Studio())
                {
                    var debug = studio.Window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "DEBUG");
                    // The eight entry texts are compared in this exact order.
                    Assert.Equal(new[] { "CAMERA", "HOOPS", "OCCTree", "FPS", "RendHash", "HoopsStat", "RelGraph", "Test" },
                        debug.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    studio.Menu("relationviewer").PerformClick();
                    // The viewer form is disposed by the using; its single ListBox has one item
                    // per organizer occurrence of the board.
                    using (RelationViewer viewer = Application.OpenForms.OfType<RelationViewer>().Single())
                        Assert.Equal(studio.Board.GetOrganizerOccurrences().Count(), viewer.Controls.OfType<ListBox>().Single().Items.Count);
                }
            }
            finally
            {
                RedPillMod.IsActive = false;
            }
        }

        [Fact]
        public void BendRadiusTogglesTheSettingRunsItsCheckAndHighlightsAgainOnReopen()
        {
            using (Studio studio = new Studio())
            {
                FlexNailboard board = studio.Board;
                // Every bundle and cable, in board order; the bend radius check highlights exactly
                // these, in the same order.
                var expected = board.Occurrences.Where(o => o is OccNBundle || o is OccNCable).ToList();
                Act(studio, "bendRadiusCheck").Action.DoExecute();
                Assert.True(board.Settings.BendRadius);
                // The action runs its check as a command through the invoker, so that command is
                // the last History entry.
                Assert.IsType<CmdN2DBendRadiusCheck>(Ctrl(studio).CommandInvoker.History.Last());
                Assert.Equal(expected, board.HighlightSet);

                // The highlight is cleared before reopening, so the equality after Open shows that
                // the reopened document runs the check again from the stored BendRadius.
                board.HighlightSet.Clear();
                var doc = studio.Window.Open(board);
                Assert.True(doc.ExposedActions.Single(a => a.Name == "bendRadiusCheck").Checked);
                Assert.Equal(expected, board.HighlightSet);

                // A third run turns the setting off and leaves nothing highlighted.
                doc.ExposedActions.Single(a => a.Name == "bendRadiusCheck").Action.DoExecute();
                Assert.False(board.Settings.BendRadius);
                Assert.Empty(board.HighlightSet);
            }
        }

        /// <summary>
        /// Columns: translation enabled, language, OK pressed, expected Modified. Only the first
        /// row (enabled, "de", OK) retranslates, e.g. a pin named "P1" becomes "P1@de"; Cancel, a
        /// disabled dictionary or a null language leave names and Modified unchanged.
        /// </summary>
        [Theory]
        [InlineData(true, "de", true, true)]
        [InlineData(true, "de", false, false)]
        [InlineData(false, "de", true, false)]
        [InlineData(false, null, true, false)]
        public void TheSettingsDialogStoresItsCopyOnOkAndMarksModifiedOnlyWhenRetranslationChangedSomething(bool enabled, string language, bool ok, bool modified)
        {
            using (Studio studio = new Studio())
            {
                OccNPin pin = studio.Board.Occurrences.OfType<OccNPin>().First();
                string name = pin.Name;
                NailboardSettings before = studio.Board.Settings, copy = null;
                // Modified is cleared first, so a true value afterwards can only come from the
                // dialog.
                studio.Doc.Modified = false;
                Dialogs.Answer(form =>
                {
                    // The grid edits a separate settings object, not board.Settings, and the test
                    // changes that object.
                    copy = (NailboardSettings)Dialogs.AllControls(form).OfType<PropertyGrid>().Single().SelectedObject;
                    copy.TranslationDictionary.Enabled = enabled;
                    copy.TranslationDictionary.LanguageShortCut = language;
                    Dialogs.Click(form, ok ? "OK" : "Cancel");
                });
                studio.Window.EditSettings();
                // OK installs that very object as the board's settings; Cancel keeps the previous
                // instance.
                Assert.Same(ok ? copy : before, studio.Board.Settings);
                Assert.Equal(modified, studio.Doc.Modified);
                Assert.Equal(modified ? name + "@de" : name, pin.Name);
                Act(studio, "mnSave").Action.DoExecute();
                // The save result follows Modified: a modified document gives
                // SkippedNonCommercial, an unmodified one SkippedNotModified.
                Assert.Equal(modified ? SaveResult.SkippedNonCommercial : SaveResult.SkippedNotModified, studio.Doc.LastSaveResult);
            }
        }

        [Fact]
        public void ASettingsChangeRecoloursOnlyOnANewBackground()
        {
            using (Studio studio = new Studio())
            {
                var graphics = Ctrl(studio).GraphicsControl;
                OccNBundle bundle = studio.Board.Occurrences.OfType<OccNBundle>().First();
                StudioSettings.Instance.ActualDocument = studio.Board.Settings.Clone();
                // The settings change event is raised twice. While the background colour is
                // unchanged, nothing is rendered and the bundle stays black. After the background
                // becomes black, exactly one render follows and the bundle turns white.
                int renders = graphics.RenderCount;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.StudioSettingsChangeEvent, this);
                Assert.Equal(renders, graphics.RenderCount);
                Assert.Equal(Color.Black.ToArgb(), bundle.Color.Color.ToArgb());

                studio.Board.BackgroundColor = new FlexColor(Color.Black);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.StudioSettingsChangeEvent, this);
                Assert.Equal(renders + 1, graphics.RenderCount);
                Assert.Equal(Color.White.ToArgb(), bundle.Color.Color.ToArgb());
            }
        }

        [Fact]
        public void HideKeepsNodesWithAWireNodeAndAllOtherKinds()
        {
            using (Studio studio = new Studio())
            {
                var nodes = studio.Board.Occurrences.OfType<OccNNode>().ToList();
                // Two nodes are picked, one with a WireNode and one without; Hide must hide the
                // first and keep the bare one visible.
                OccNNode withWireNode = nodes.First(n => n.WireNode != null), bare = nodes.First(n => n.WireNode == null);
                OccNPin pin = studio.Board.Occurrences.OfType<OccNPin>().First();
                OccNBundle bundle = studio.Board.Occurrences.OfType<OccNBundle>().First();
                // All four are selected in one call, so a single Hide run covers every kind.
                studio.Board.SelectSet.Add(new BaseOccurrence[] { withWireNode, bare, pin, bundle });
                Act(studio, "Hide").Action.DoExecute();
                Assert.False(withWireNode.Visible);
                Assert.True(bare.Visible);
                Assert.False(pin.Visible);
                Assert.False(bundle.Visible);
            }
        }

        [Fact]
        public void HelpTopicAnswersTheThirdSideItemWithoutASideAndTheSelectedSideOtherwise()
        {
            using (Studio studio = new Studio())
            {
                var items = studio.Doc.SideBarItems;
                // Selecting side item 1 gives that item's help topic.
                studio.Doc.SelectSide(items[1].Id);
                Assert.Equal(items[1].HelpTopic, studio.Doc.HelpTopic);
                // The two topics must differ, or the null case below could not show which item
                // answered.
                Assert.NotEqual(items[2].HelpTopic, items[1].HelpTopic);
                // With no side selected, the third side item (index 2) gives the topic.
                studio.Doc.SelectSide(null);
                Assert.Equal(items[2].HelpTopic, studio.Doc.HelpTopic);
            }
        }
    }
}
