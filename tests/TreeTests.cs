/*
 * Tests the nailboard tree view on the first board of the example project. One test loads a whole
 * studio and checks the folder layout, the node colours and how selection passes to the board. The
 * theories use Probe to call the tree's protected rules directly on occurrences they build
 * themselves. Each of these occurrences gets a fresh GUID ID and is linked with AddSlave or
 * DerivationRoot before its folder, sort sign or style is compared with the expected value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Example;
using QUADATO.Harness.Nailboard.Controls;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Xunit;

namespace QUADATO.Harness.Tests
{
    /// <summary>
    /// Every test builds its own board or studio, so no state carries over between cases.
    /// </summary>
    public class TreeTests
    {
        /// <summary>The module's tree with its protected rules in reach, loaded with the example board's folders.</summary>
        private sealed class Probe : NailboardTreeView
        {
            /// <summary>
            /// Attach runs in the constructor, so a test can use a Probe straight after
            /// constructing it.
            /// </summary>
            public Probe(FlexNailboard board) : base(board) { Attach(); }

            /// <summary>
            /// Runs the pre-add step before the lookup, so GetSpecialNode sees whatever that step
            /// prepares. A null result means there is no folder, which the theory expects for a
            /// fork under a fork, a pin of a part and the ghost harness.
            /// </summary>
            public TreeNode Folder(BaseOccurrence occ)
            {
                BeforeAddOccurrenceNode(occ);
                return GetSpecialNode(occ);
            }

            /// <summary>
            /// The theories compare only the sign of the result, so the size of the returned number
            /// does not matter.
            /// </summary>
            public int Compare(TreeNodeAdv a, TreeNodeAdv b, bool ascend) => CompareNodes(a, b, ascend);

            public ElementStyle Style(BaseOccurrence occ) => GetNodeStyleByOccurrence(occ);
        }

        /// <summary>
        /// This is a property, not a field: each read calls SampleProject.Create again, so no two
        /// probes share a board.
        /// </summary>
        private static FlexNailboard Board => SampleProject.Create().Nailboards[0];

        /// <summary>
        /// The same text serves as both the node's name and its label. The comparison theories rely
        /// on the label "B" sorting after "A".
        /// </summary>
        private static DatTreeNodeEx<BaseOccurrence> Node(BaseOccurrence occ, string text)
            => new DatTreeNodeEx<BaseOccurrence>(text, text, occ, false, false);

        [Fact]
        public void LoadingTheBoardPutsEachOccurrenceInItsFolderWithHarnessFoldersAboveTheFreeOnes()
        {
            using (Studio studio = new Studio())
            {
                var tree = (NailboardTreeView)((CtrlNailboard)studio.Doc.SelectedControl).TreeView;
                // Node names are paths under the board ID, so the first harness's node is
                // "<boardId>/H1" and its items are "<boardId>/H1/<item>".
                string h = studio.Board.ID + "/H1";
                // The expected root order is two fixed folders, then exactly three "Harnesses_"
                // folders, then three free folders. That is why the free folders are read from
                // index 5 onward.
                string[] root = tree.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                Assert.Equal(new[] { "Environments", "Backgrounds" }, root.Take(2));
                Assert.Equal(3, root.Skip(2).TakeWhile(n => n.StartsWith("Harnesses_")).Count());
                Assert.Equal(new[] { "Free_symbols", "Free_images", "Free_entities" }, root.Skip(5).Take(3));
                // Each folder under a harness is named "<Kind>_<harness node name>", so keeping
                // the names that end in "_" + h and splitting at the first '_' gives the kinds in
                // display order. For example, "Bundles_<boardId>/H1" gives "Bundles".
                Assert.Equal(new[] { "Bundles", "Cables", "Wires", "Parts", "Symbols", "Images", "Entities" },
                    tree.FindNode(h).Nodes.Cast<TreeNode>().Select(n => n.Name).Where(n => n.EndsWith("_" + h)).Select(n => n.Split('_')[0]));
                // The plain symbol comes before the tables and the connector.
                Assert.Equal(new[] { "H1-Symbol", "H1-BOM", "H1-Surface protection", "H1-Wire run", "H1-X1" },
                    tree.FindNode("Symbols_" + h).Nodes.Cast<TreeNode>().Select(n => n.Name));
                // Board-level occurrences such as the shrink grid sit in the fixed Environments
                // folder, not in a harness folder.
                Assert.Equal("Environments", tree.FindNode(studio.Board.OccLocalShrinkGrid.ID).Parent.Name);
                Assert.Equal("Bundles_" + h, tree.FindNode(h + "/B1").Parent.Name);
                Assert.Equal("Wires_" + h, tree.FindNode(h + "/F1").Parent.Name);
                Assert.Equal("Free_images", tree.FindNode(studio.Board.ID + "/FI1").Parent.Name);
                Assert.Equal("Free_entities", tree.FindNode(studio.Board.ID + "/FA1").Parent.Name);
                // A1 and T2 are shown greyed while T1 is not, so the grey colour depends on the
                // item and not only on its kind.
                Assert.Equal(System.Drawing.Color.Gray, tree.FindNode(h + "/A1").ForeColor);
                Assert.Equal(System.Drawing.Color.Gray, tree.FindNode(h + "/T2").ForeColor);
                Assert.NotEqual(System.Drawing.Color.Gray, tree.FindNode(h + "/T1").ForeColor);

                // Setting SelectedNode on the tree must update both the board's SelectSet, which
                // then holds exactly one item, and its HighlightSet.
                tree.SelectedNode = tree.FindNode(h + "/W1");
                Assert.Equal(h + "/W1", Assert.Single(studio.Board.SelectSet).ID);
                Assert.Equal(h + "/W1", studio.Board.HighlightSet.SelectedItem.ID);
            }
        }

        /// <summary>
        /// The folder column holds the bare kind prefix. The test appends "_" plus the harness ID
        /// when the occurrence has a harness, and null means no folder is expected.
        /// </summary>
        [Theory]
        [InlineData("Symbol", false, "Free_symbols")]
        [InlineData("Symbol", true, "Symbols")]
        [InlineData("Bundle", true, "Bundles")]
        [InlineData("Cable", true, "Cables")]
        [InlineData("Fork", true, "Wires")]
        [InlineData("ForkUnderFork", true, null)]
        [InlineData("Pin", true, "Parts")]
        [InlineData("PinOfPart", true, null)]
        [InlineData("Image", false, "Free_images")]
        [InlineData("Text", true, "Entities")]
        [InlineData("Ghost", true, null)]
        public void GetSpecialNodeNamesTheFolderOfTheOccurrenceKind(string kind, bool ofHarness, string folder)
        {
            FlexNailboard board = Board;
            // The first OccNHarness in the board's organizer occurrences is the harness the
            // expected folder name is built from.
            OccNHarness harness = board.GetOrganizerOccurrences().OfType<OccNHarness>().First();
            // The "N" format gives 32 hex digits with no hyphens, and suffixes such as "f" or "p"
            // keep the related IDs distinct.
            string id = Guid.NewGuid().ToString("N");
            OccBaseNailWork occ;
            switch (kind)
            {
                case "Symbol": occ = new OccNSymbol(id, kind); break;
                case "Bundle": occ = new OccNBundle(id, kind); break;
                case "Cable": occ = new OccNCable(id, kind); break;
                case "Fork": occ = new OccNCableFork(id, kind); break;
                // The value AddSlave returns becomes the occurrence under test, so the fork under
                // test has another fork as its master.
                case "ForkUnderFork": occ = new OccNCableFork(id + "f", "f").AddSlave(new OccNCableFork(id, kind)); break;
                case "Pin": occ = new OccNLeadingElement(id + "p", "p").AddSlave(new OccNPin(id, kind)); break;
                // This differs from the "Pin" case only in the RelationType.Parts relation, and
                // the theory expects that relation to give no folder.
                case "PinOfPart": occ = new OccNLeadingElement(id + "p", "p").AddSlave(new OccNPin(id, kind), RelationType.Parts); break;
                case "Image": occ = new OccNImage(id, kind); break;
                case "Text": occ = new OccNText(id, kind); break;
                default:
                    // A harness whose ID no instance answers: no harness folder, so no folder at all.
                    harness = new OccNHarness(id + "h", "Ghost");
                    SelfControler<BaseOccurrence>.Unregister(harness.ID);
                    occ = new OccNSymbol(id, kind);
                    break;
            }
            // Only the harness cases set DerivationRoot. The free cases leave it unset and expect
            // a "Free_" folder name with no harness suffix.
            if (ofHarness) occ.DerivationRoot = harness;

            TreeNode found = new Probe(board).Folder(occ);

            // For example, kind "Bundle" with ofHarness true expects "Bundles_" + harness.ID,
            // "Image" without a harness expects "Free_images", and a null folder matches the null
            // from found?.Name.
            Assert.Equal(folder == null ? null : ofHarness ? folder + "_" + harness.ID : folder, found?.Name);
        }

        /// <summary>
        /// Each row names the kinds of nodes a and b, whether their parent is a channel, the sort
        /// direction, and the expected sign. Descending rows flip the sign, which shows that the
        /// rule follows the direction.
        /// </summary>
        [Theory]
        [InlineData("Wire", "Bundle", true, true, -1)]
        [InlineData("Wire", "Bundle", false, true, 1)]
        [InlineData("Pin", "Symbol", false, true, -1)]
        [InlineData("Pin", "Symbol", false, false, 1)]
        [InlineData("Symbol", "Attached", false, true, -1)]
        [InlineData("Symbol", "Accessory", false, true, -1)]
        [InlineData("Symbol", "Connector", false, true, -1)]
        [InlineData("Symbol", "CommonTable", false, true, -1)]
        [InlineData("Symbol", "Connector", false, false, 1)]
        public void CompareNodesPutsWiresUnderAChannelAndPinsFirstAccessoriesAndConnectorsLast(string kindA, string kindB, bool underChannel, bool ascend, int sign)
        {
            // "B" before "A" by text, so a sign against the text order comes from the rule.
            var parent = Node(underChannel ? new OccNChannel("ch" + Guid.NewGuid(), "ch") : (BaseOccurrence)new OccNBundle("bu" + Guid.NewGuid(), "bu"), "parent");
            // Node a gets the label "B" and node b the label "A". By label alone a would come
            // after b, so a sign of -1 can only come from the kind rule.
            var a = Node(Make(kindA), "B");
            var b = Node(Make(kindB), "A");
            // The nodes are added to a parent because the wire-before-bundle rule depends on
            // whether that parent holds an OccNChannel or an OccNBundle.
            parent.Nodes.Add(a);
            parent.Nodes.Add(b);

            Assert.Equal(sign, Math.Sign(new Probe(Board).Compare(a, b, ascend)));
        }

        /// <summary>
        /// For example, icons 5 and 3 in ascending order give -1, so the higher icon comes first.
        /// Equal icons of 4 give 1, which matches the label order of "B" after "A".
        /// </summary>
        [Theory]
        [InlineData(5, 3, true, -1)]
        [InlineData(5, 3, false, 1)]
        [InlineData(4, 4, true, 1)]
        public void AttachedPartsSortByIconIndexHigherFirst(int iconA, int iconB, bool ascend, int sign)
        {
            var a = Node(new OccNAttachedPart(Guid.NewGuid().ToString(), "a", iconA), "B");
            var b = Node(new OccNAttachedPart(Guid.NewGuid().ToString(), "b", iconB), "A");

            Assert.Equal(sign, Math.Sign(new Probe(Board).Compare(a, b, ascend)));
        }

        /// <summary>
        /// Each row sets whether the terminal hangs under a node, whether that node hangs under a
        /// pin, and the pin's ShowWireTerminal flag. Only the last row, with all three true,
        /// expects a style other than grey.
        /// </summary>
        [Theory]
        [InlineData(false, false, false, true)]
        [InlineData(true, false, false, true)]
        [InlineData(true, true, false, true)]
        [InlineData(true, true, true, false)]
        public void AWireTerminalIsGreyedUnlessItsNodeHangsUnderAPinShowingTerminals(bool underNode, bool nodeUnderPin, bool show, bool greyed)
        {
            string id = Guid.NewGuid().ToString("N");
            var terminal = new OccNWireTerminal(id, "T");
            var node = new OccNNode(id + "n", "N");
            if (underNode) node.AddSlave(terminal);
            // The pin is built inline and kept only through its AddSlave link to the node, which
            // is where the terminal's style lookup can reach it.
            if (nodeUnderPin) new OccNPin(id + "p", "P") { ShowWireTerminal = show }.AddSlave(node);
            var probe = new Probe(Board);

            // The result is compared with the style stored in Styles under
            // TreeViewStd.StyleGrayed, not with a colour.
            Assert.Equal(greyed, probe.Style(terminal) == probe.Styles[TreeViewStd.StyleGrayed]);
        }

        /// <summary>
        /// Any unlisted kind, "Symbol" included, becomes a plain OccNSymbol. "Accessory" is a
        /// bundle whose AccessoryMaster is set, which the comparison places after a symbol.
        /// </summary>
        private static BaseOccurrence Make(string kind)
        {
            string id = Guid.NewGuid().ToString("N");
            switch (kind)
            {
                case "Wire": return new OccNWire(id, kind);
                case "Bundle": return new OccNBundle(id, kind);
                case "Pin": return new OccNPin(id, kind);
                case "Attached": return new OccNAttachedPart(id, kind, 1);
                case "Accessory": return new OccNBundle(id, kind) { AccessoryMaster = new OccNHarness(id + "m", "m") };
                case "Connector": return new OccNConnectorSymbol(id, kind);
                case "CommonTable": return new OccNCommonTable(id, kind);
                default: return new OccNSymbol(id, kind);
            }
        }
    }
}
