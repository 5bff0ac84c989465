/*
 * Sorts nailboard occurrences into folder nodes. There are five fixed top-level folders, plus one
 * folder per harness with seven sub-folders; each harness folder is created the first time an
 * occurrence derived from that harness is added. CreateSpecialNodes builds the fixed folders and
 * puts the three grid occurrences under the environments folder. Before each occurrence node is
 * added, BeforeAddOccurrenceNode finds the occurrence's harness through its derivation root and
 * ensures that harness's folders exist. GetSpecialNode then turns the occurrence type and harness
 * ID into a folder name and looks it up in _specialNodes, so creation and lookup must build names
 * in the same "Prefix_harnessID" form. The comparison overrides then order siblings: pins first,
 * accessories and connectors last, and wires first inside a channel.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.ProjectObjects;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Primitives.Treeviews;
using System.Linq;

namespace QUADATO.Harness.Nailboard.Controls {
    public class NailboardTreeView : OccurrenceTreeView {

        /// <summary>
        /// Sort priorities for the per-harness sub-folders and the accessories node; only their
        /// relative order matters, and accessories and bundles share the value 10.
        /// </summary>
        private const int ACCESSORIES_NODE_PRIORITY = 10;
        private const int BUNDLES_NODE_PRIORITY = 10;
        private const int CABLES_NODE_PRIORITY = 20;
        private const int WIRES_NODE_PRIORITY = 30;
        private const int PARTS_NODE_PRIORITY = 40;
        private const int SYMBOLS_NODE_PRIORITY = 50;
        private const int IMAGES_NODE_PRIORITY = 60;
        private const int ENTITIES2D_NODE_PRIORITY = 70;

        /// <summary>
        /// Node names (not display text) of the fixed top-level folders; GetSpecialNodeByName
        /// matches them exactly.
        /// </summary>
        private static readonly string ENVIRONMENTS_NAME = "Environments";
        private static readonly string BACKGROUNDS_NAME = "Backgrounds";
        private static readonly string FREE_SYMBOLS_NAME = "Free_symbols";
        private static readonly string FREE_IMAGES_NAME = "Free_images";
        private static readonly string FREE_ENTITIES_NAME = "Free_entities";

        /// <summary>
        /// Prefixes for per-harness folder names; each is joined to a harness ID with an
        /// underscore, e.g. "Cables_H1" for harness ID H1.
        /// </summary>
        private static readonly string HARNESSES_NAME = "Harnesses";
        private static readonly string BUNDLES_NAME = "Bundles";
        private static readonly string CABLES_NAME = "Cables";
        private static readonly string WIRES_NAME = "Wires";
        private static readonly string PARTS_NAME = "Parts";
        private static readonly string SYMBOLS_NAME = "Symbols";
        private static readonly string IMAGES_NAME = "Images";
        private static readonly string ENTITIES_NAME = "Entities";

        /// <summary>
        /// Source of the three grid occurrences; when it is null, CreateSpecialNodes skips the grid
        /// nodes.
        /// </summary>
        private FlexNailboard _nailboard;


        public NailboardTreeView(FlexNailboard nailboard) => _nailboard = nailboard;


        /// <summary>
        /// Adds one grayed node per grid under the environments folder. Each node is registered in
        /// _nodes under the grid ID and subscribed to visibility and anchor changes, so later
        /// lookups and updates by ID reach it. Returns nothing and needs the environments folder to
        /// already be in _specialNodes.
        /// </summary>
        public void InsertSpecialOccurrenceNodes(
            OccNGlobalGrid occGlobalGrid,
            OccNLocalRotateGrid occLocalRotGrid,
            OccNLocalShrinkGrid occLocalShrGrid) {

            var environmentNode = GetSpecialNodeByName(ENVIRONMENTS_NAME);

            var newNode = new DatTreeNodeEx<BaseOccurrence>(occGlobalGrid.Name, occGlobalGrid.Name, occGlobalGrid, false, true);
            newNode.Style = Styles[TreeViewStd.StyleGrayed];
            SetImage(newNode);

            environmentNode.Nodes.Add(newNode);
            // Registering by ID lets later code find this node from the occurrence alone.
            _nodes.AddRelation(occGlobalGrid.ID, newNode);
            occGlobalGrid.VisibleChanged += B_VisibleChanged;
            occGlobalGrid.AnchorChanged += B_AnchorChanged;

            newNode = new DatTreeNodeEx<BaseOccurrence>(occLocalRotGrid.Name, occLocalRotGrid.Name, occLocalRotGrid, false, true);
            newNode.Style = Styles[TreeViewStd.StyleGrayed];
            SetImage(newNode);

            environmentNode.Nodes.Add(newNode);
            _nodes.AddRelation(occLocalRotGrid.ID, newNode);
            occLocalRotGrid.VisibleChanged += B_VisibleChanged;
            occLocalRotGrid.AnchorChanged += B_AnchorChanged;

            newNode = new DatTreeNodeEx<BaseOccurrence>(occLocalShrGrid.Name, occLocalShrGrid.Name, occLocalShrGrid, false, true);
            newNode.Style = Styles[TreeViewStd.StyleGrayed];
            SetImage(newNode);

            environmentNode.Nodes.Add(newNode);
            _nodes.AddRelation(occLocalShrGrid.ID, newNode);
            occLocalShrGrid.VisibleChanged += B_VisibleChanged;
            occLocalShrGrid.AnchorChanged += B_AnchorChanged;
        }

        /// <summary>
        /// Attached parts are always grayed. A wire terminal is grayed unless its first parent of
        /// type OccNNode has, as its first OccNPin parent, a pin with ShowWireTerminal true. For
        /// example, a terminal whose pin has ShowWireTerminal false, or which has no node parent,
        /// is grayed.
        /// </summary>
        protected override ElementStyle GetNodeStyleByOccurrence(BaseOccurrence occ) {

            if (occ is OccNAttachedPart)
                return Styles[TreeViewStd.StyleGrayed];

            if (occ is OccNWireTerminal terminal) {
                var node = terminal.Parents.FirstOrDefault(p => p is OccNNode);
                if (node is null || !(node.Parents.OfType<OccNPin>()
                    .FirstOrDefault()?.ShowWireTerminal == true)) {
                    return Styles[TreeViewStd.StyleGrayed];
                }
                // A shown wire terminal gets null, meaning no style override, instead of the base
                // style.
                return null;
            }
            return base.GetNodeStyleByOccurrence(occ);
        }

        /// <summary>
        /// Only a harness master has its node swapped; every other master keeps its own node as
        /// parent.
        /// </summary>
        protected override bool IsMasterNodeToBeReplaced(BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
            => masterOcc is OccNHarness;

        /// <summary>
        /// For a harness master, the slave goes under an accessories child of the harness node;
        /// CreateOrGetNode reuses that child if it already exists, so repeated calls do not
        /// duplicate it.
        /// </summary>
        protected override DatTreeNodeEx<BaseOccurrence> ReplaceMasterNode(
            DatTreeNodeEx<BaseOccurrence> masterNode, BaseOccurrence masterOcc, BaseOccurrence slaveOcc) {

            if (masterOcc is OccNHarness) {
                var node = CreateOrGetNode(
                    masterNode, 
                    Flex2DDrawing.AccessoriesNodeName, 
                    Flex2DDrawing.AccessoriesNodeText, 
                    33).Item1;
                // Priority is set on every call, so a reused node is also brought back to the
                // accessories priority.
                node.Priority = ACCESSORIES_NODE_PRIORITY;
                return node;
            }

            return masterNode;
        }


        /// <summary>
        /// Builds the five fixed folders with localized captions, then loads them into the tree.
        /// The grid nodes are inserted only after that, because InsertSpecialOccurrenceNodes finds
        /// the environments folder by name in _specialNodes.
        /// </summary>
        protected override void CreateSpecialNodes() {

            _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(
                ENVIRONMENTS_NAME, LRS.Instance["Core", "catEnvironment", "catEnvironment"],
                null, false, true, false, 138));

            _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(
                BACKGROUNDS_NAME, LRS.Instance["Core", "catBackgrounds", "catBackgrounds"],
                null, false, true, false, 139));

            _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(
                FREE_SYMBOLS_NAME, LRS.Instance["Core", "catFreeSymbols", "catFreeSymbols"],
                null, false, true, false, 140));

            _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(
                FREE_IMAGES_NAME, LRS.Instance["Core", "catFreeImages", "catFreeImages"],
                null, false, true, false, 187));

            _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(
                FREE_ENTITIES_NAME, LRS.Instance["Core", "catFreeEntities", "catFreeEntities"],
                null, false, true, false, 141));

            // The harness folders are added later by AddSpecialHarnessNodes, so at this point
            // _specialNodes holds only these five folders.
            LoadSpecialNodes();

            if (_nailboard is not null)
                InsertSpecialOccurrenceNodes(_nailboard.OccGlobalGrid, _nailboard.OccLocalRotateGrid, _nailboard.OccLocalShrinkGrid);
        }

        /// <summary>
        /// Maps an occurrence to its folder. The harness ID is empty when the occurrence is not an
        /// IDrawingOccurrence or has no derivation root. Symbol, image and entity types then fall
        /// back to the matching free folder, e.g. an OCC_SYMBOL with harness H1 goes to
        /// "Symbols_H1" and without one to "Free_symbols".
        /// </summary>
        protected override DatTreeNodeEx<BaseOccurrence> GetSpecialNode(BaseOccurrence occurrence) {

            var harnessID = GetHarnessID(occurrence as IDrawingOccurrence);

            string specialNodeName;
            switch (occurrence.Type) {
                case OCC_TYPE.OCC_ATTACHED_PART:
                case OCC_TYPE.OCC_BUB:
                case OCC_TYPE.OCC_BUB_LABEL:
                case OCC_TYPE.OCC_BUB_LABEL_CONTAINER:
                case OCC_TYPE.OCC_CONNECTOR_SYMBOL:
                case OCC_TYPE.OCC_COMMON_TABLE:
                case OCC_TYPE.OCC_FURTHER_SPECIFICATION_POINT:
                case OCC_TYPE.OCC_N_GLOBAL_GRID:
                case OCC_TYPE.OCC_N_LOCAL_ROTATE_GRID:
                case OCC_TYPE.OCC_N_LOCAL_SHRINK_GRID:
                case OCC_TYPE.OCC_N_WIRE_TERMINAL:
                case OCC_TYPE.OCC_PIN_MARKER:
                case OCC_TYPE.OCC_REVISION_DATA:
                case OCC_TYPE.OCC_SYMBOL:
                    // With an empty harness ID this picks the free folder, whose name has no
                    // harness suffix.
                    specialNodeName = harnessID == string.Empty ? FREE_SYMBOLS_NAME : $"{SYMBOLS_NAME}_{harnessID}";
                    break;
                case OCC_TYPE.OCC_DRAWING:
                    specialNodeName = ENVIRONMENTS_NAME;
                    break;
                case OCC_TYPE.OCC_PLANE:
                case OCC_TYPE.OCC_PLANE_CONTAINER:
                case OCC_TYPE.OCC_PLANE_CONTAINER_CACHE:
                    specialNodeName = BACKGROUNDS_NAME;
                    break;
                case OCC_TYPE.OCC_BMP:
                case OCC_TYPE.OCC_N_BUNDLE:
                case OCC_TYPE.OCC_N_CHANNEL:
                case OCC_TYPE.OCC_N_CHANNEL_TRANSITION:
                case OCC_TYPE.OCC_N_SPLICE:
                case OCC_TYPE.OCC_N_SPLICE_CONTAINER:
                case OCC_TYPE.OCC_N_SPLICE_DERIVATION:
                case OCC_TYPE.OCC_PROTECTIVE_BUSHING:
                case OCC_TYPE.OCC_WIRE_GEOMETRY:
                    // Bundle-like types have no free fallback: with an empty harness ID the name
                    // is "Bundles_", which no folder carries, so the lookup returns null. The same
                    // holds for the cables, wires, parts and harnesses names below.
                    specialNodeName = $"{BUNDLES_NAME}_{harnessID}";
                    break;
                case OCC_TYPE.OCC_N_CABLE:
                case OCC_TYPE.OCC_N_GROUP_CABLE:
                case OCC_TYPE.OCC_OUTLINE:
                    specialNodeName = $"{CABLES_NAME}_{harnessID}";
                    break;
                // A cable fork gets no special folder when it hangs under a cable or another fork;
                // otherwise it goes to the harness Wires folder.
                case OCC_TYPE.OCC_N_CABLE_FORK:
                    if (_nailboard.GetMasterOccsIs<OccNCable>(occurrence).Any()) {
                        // An empty name matches no folder, so GetSpecialNode returns null for a
                        // fork that sits under a cable or another fork.
                        specialNodeName = string.Empty;
                    }
                    else if (_nailboard.GetMasterOccsIs<OccNCableFork>(occurrence).Any()) {
                        specialNodeName = string.Empty;
                    }
                    else {
                        specialNodeName = $"{WIRES_NAME}_{harnessID}";
                    }
                    break;
                case OCC_TYPE.OCC_BEARER_POINT:
                case OCC_TYPE.OCC_COMBINED_BEARER_POINT:
                case OCC_TYPE.OCC_HEATING_POINT:
                case OCC_TYPE.OCC_N_ATTRIBUTE:
                case OCC_TYPE.OCC_N_PART:
                case OCC_TYPE.OCC_ONLY_GEOMETRY_PART:
                case OCC_TYPE.OCC_PLACING_POINT:
                case OCC_TYPE.OCC_PLACING_POINT_AREA:
                case OCC_TYPE.OCC_SPRAY_POINT:
                case OCC_TYPE.OCC_N_UTILIZATION:
                case OCC_TYPE.OCC_N_FIXING_MATERIAL:
                    specialNodeName = $"{PARTS_NAME}_{harnessID}";
                    break;
                // A pin goes to the harness parts folder only when none of its master relations is
                // of type Parts. A pin with no master relations also goes there, because All is
                // true on an empty sequence. A pin related to a part gets an empty name and no
                // folder.
                case OCC_TYPE.OCC_PIN:
                    if (_nailboard.GetMasterRelationsOcc(occurrence).All(rel => rel.Type != RelationType.Parts))
                        specialNodeName = $"{PARTS_NAME}_{harnessID}";
                    else
                        specialNodeName = string.Empty;
                    break;
                case OCC_TYPE.OCC_IMAGE:
                    specialNodeName = harnessID == string.Empty ? FREE_IMAGES_NAME : $"{IMAGES_NAME}_{harnessID}";
                    break;
                case OCC_TYPE.OCC_N_HARNESS:
                    specialNodeName = $"{HARNESSES_NAME}_{harnessID}";
                    break;
                // Actuator labels and their containers share the entities folder rule with the
                // general entity types below.
                case OCC_TYPE.OCC_ACTUATOR_LABEL:
                    specialNodeName = harnessID == string.Empty ? FREE_ENTITIES_NAME : $"{ENTITIES_NAME}_{harnessID}";
                    break;
                case OCC_TYPE.OCC_ACTUATOR_LABEL_CONTAINER:
                    specialNodeName = harnessID == string.Empty ? FREE_ENTITIES_NAME : $"{ENTITIES_NAME}_{harnessID}";
                    break;
                case OCC_TYPE.OCC_AREA_CONTAINER:
                case OCC_TYPE.OCC_AREA_CONTAINER_CACHE:
                case OCC_TYPE.OCC_ARROW:
                case OCC_TYPE.OCC_ATTRIBUTE:
                case OCC_TYPE.OCC_BMP_CANVAS:
                case OCC_TYPE.OCC_BOOKMARK_LINK:
                case OCC_TYPE.OCC_BOOKMARK_LINK_CONTAINER:
                case OCC_TYPE.OCC_CENTER_LINE:
                case OCC_TYPE.OCC_COLLAPSED_OUTLINE:
                case OCC_TYPE.OCC_CONNECTOR_INTERNAL_COVERING:
                case OCC_TYPE.OCC_CROP_SYMBOL_TO_BORDERWAY_CONTAINER:
                case OCC_TYPE.OCC_CROP_SYMBOL_TO_BORDERWAY_CONTAINER_CACHE:
                case OCC_TYPE.OCC_DERIVATION:
                case OCC_TYPE.OCC_DIMENSIONING:
                case OCC_TYPE.OCC_DIMENSIONING_CONTAINER:
                case OCC_TYPE.OCC_DIMENSIONING_CONTAINER_MULTIDIMENSION:
                case OCC_TYPE.OCC_ENDING_POINT:
                case OCC_TYPE.OCC_END_LINE:
                case OCC_TYPE.OCC_END_LINE_CONTAINER:
                case OCC_TYPE.OCC_FURTHER_SPECIFICATION_POINT_CONTAINER:
                case OCC_TYPE.OCC_HAULE_WIRE:
                case OCC_TYPE.OCC_INTERRUPTION_LINE:
                case OCC_TYPE.OCC_LINE:
                case OCC_TYPE.OCC_LINE_FRAME_CONTAINER:
                case OCC_TYPE.OCC_LINE_FRAME_CONTAINER_CACHE:
                case OCC_TYPE.OCC_MANIPULATIONS:
                case OCC_TYPE.OCC_N_FIXED_ITEM:
                case OCC_TYPE.OCC_N_FIXED_POINT:
                case OCC_TYPE.OCC_N_FIXING_CLIP:
                case OCC_TYPE.OCC_N_MEASUREMENT:
                case OCC_TYPE.OCC_N_POINT_SERIES:
                case OCC_TYPE.OCC_N_POLYGON_SERIES:
                case OCC_TYPE.OCC_N_POLYGON_SERIES_HOLE:
                case OCC_TYPE.OCC_N_PROCESSING:
                case OCC_TYPE.OCC_N_PROGRESSIVE_LINE:
                case OCC_TYPE.OCC_N_SHOW_ITEM:
                case OCC_TYPE.OCC_N_SHOW_POINT:
                case OCC_TYPE.OCC_N_SHOW_PROCESSING:
                case OCC_TYPE.OCC_N_TECHNOLOGY:
                case OCC_TYPE.OCC_N_TEXT_LABEL:
                case OCC_TYPE.OCC_N_TEXT_LABEL_CONTAINER:
                case OCC_TYPE.OCC_N_WASTE:
                case OCC_TYPE.OCC_N_WASTE_POINT:
                case OCC_TYPE.OCC_PIECE_PART:
                case OCC_TYPE.OCC_PLACING_POINT_CONTAINER:
                case OCC_TYPE.OCC_RAIL:
                case OCC_TYPE.OCC_RAIL_CONTAINER:
                case OCC_TYPE.OCC_REVISION_DATA_COLUMN:
                case OCC_TYPE.OCC_REVISION_DATA_ROW:
                case OCC_TYPE.OCC_REVISION_DATA_TABLE:
                case OCC_TYPE.OCC_SHIELD_WIRE:
                case OCC_TYPE.OCC_SPLICE_POINT:
                case OCC_TYPE.OCC_STARTING_POINT:
                case OCC_TYPE.OCC_STARTING_POINT_CONTAINER:
                case OCC_TYPE.OCC_SYMBOL_POINT_CLOSED_COVERING_END:
                case OCC_TYPE.OCC_SYMBOL_POINT_CLOSED_COVERING_START:
                case OCC_TYPE.OCC_SYMBOL_POINT_END:
                case OCC_TYPE.OCC_SYMBOL_POINT_START:
                case OCC_TYPE.OCC_TEXT:
                case OCC_TYPE.OCC_VISIBLE_DIMENSIONING_POINT:
                case OCC_TYPE.OCC_WIRE:
                    specialNodeName = harnessID == string.Empty ? FREE_ENTITIES_NAME : $"{ENTITIES_NAME}_{harnessID}";
                    break;
                // Types not listed get an empty name and therefore no folder.
                default:
                    specialNodeName = string.Empty;
                    break;
            }
            // Returns null whenever no folder of that name exists yet, including the empty name.
            return GetSpecialNodeByName(specialNodeName);
        }

        /// <summary>
        /// Creates the harness folders before the base method adds the node, so GetSpecialNode can
        /// find names such as "Cables_H1" during that add.
        /// </summary>
        protected override void BeforeAddOccurrenceNode(BaseOccurrence occurrence) {
            string harnessID = GetHarnessID(occurrence as IDrawingOccurrence);
            if (harnessID != string.Empty)
                AddSpecialHarnessNodes(harnessID);
            base.BeforeAddOccurrenceNode(occurrence);
        }

        /// <summary>
        /// Accepts every non-null occurrence.
        /// </summary>
        protected override bool FilterOccurrence(BaseOccurrence occurrence)
            => occurrence != null;

        /// <summary>
        /// Rules apply in a fixed order, and the first that tells the nodes apart wins. Inside a
        /// channel, wires come before non-wires. Then pins come before non-pins, accessories after
        /// non-accessories, and connectors (connector symbols or common tables) after the rest. Two
        /// accessories that both have an AccessoryMaster go to CompareAccessories, and everything
        /// else goes to the base comparison. With ascend false every result flips its sign.
        /// </summary>
        protected override int CompareNodes(TreeNodeAdv a, TreeNodeAdv b, bool ascend) {

            // Nodes that do not carry occurrence data, such as plain tree nodes, are left to the
            // base comparison.
            if (a is not DatTreeNodeEx<BaseOccurrence> nodeAEntity ||
                b is not DatTreeNodeEx<BaseOccurrence> nodeBEntity)
                return base.CompareNodes(a, b, ascend);

            // With ascend true, -direction is -1 and puts node a first; with ascend false the same
            // case gives 1 and puts it last.
            var direction = ascend ? 1 : -1;

            var nodeATypeIsAccessory = IsNodeAccessory(nodeAEntity);
            var nodeBTypeIsAccessory = IsNodeAccessory(nodeBEntity);
            var nodeATypeIsPin = nodeAEntity.Data is OccNPin;
            var nodeBTypeIsPin = nodeBEntity.Data is OccNPin;
            var nodeATypeIsConnector = nodeAEntity.Data is OccNConnectorSymbol || nodeAEntity.Data is OccNCommonTable;
            var nodeBTypeIsConnector = nodeBEntity.Data is OccNConnectorSymbol || nodeBEntity.Data is OccNCommonTable;

            var nodeAParent = nodeAEntity.Parent as DatTreeNodeEx<BaseOccurrence>;
            var nodeBParent = nodeBEntity.Parent as DatTreeNodeEx<BaseOccurrence>;

            // The wire rule applies only to siblings whose shared parent node carries an
            // OccNChannel; two wires or two non-wires fall through to the rules below.
            if (nodeAParent == nodeBParent && nodeAParent != null && nodeAParent.Data is OccNChannel) {

                if (nodeAEntity.Data is OccNWire && !(nodeBEntity.Data is OccNWire))
                    return -direction;
                if (nodeBEntity.Data is OccNWire && !(nodeAEntity.Data is OccNWire))
                    return direction;

            }

            if (nodeATypeIsPin && !nodeBTypeIsPin)
                return -direction;

            if (nodeBTypeIsPin && !nodeATypeIsPin)
                return direction;

            // Accessories return +direction, so in ascending order they sort after
            // non-accessories.
            if (nodeATypeIsAccessory && !nodeBTypeIsAccessory)
                return direction;

            if (nodeBTypeIsAccessory && !nodeATypeIsAccessory)
                return -direction;

            if (nodeATypeIsConnector && !nodeBTypeIsConnector)
                return direction;

            if (nodeBTypeIsConnector && !nodeATypeIsConnector)
                return -direction;

            // Both nodes need an AccessoryMaster. An OccNAttachedPart without one counts as an
            // accessory above, but does not reach CompareAccessories.
            if (nodeAEntity.Data?.AccessoryMaster is not null &&
                nodeBEntity.Data?.AccessoryMaster is not null)
                return CompareAccessories(nodeAEntity, nodeBEntity);

            return base.CompareNodes(nodeAEntity, nodeBEntity, ascend);
        }

        /// <summary>
        /// Orders two attached parts by IconIndex. When ascend is true the higher index comes
        /// first: for icon indexes 5 and 2, dir is -1 and the result is -3, so node1 comes first.
        /// Equal indexes, or any other pair, go to the base comparison.
        /// </summary>
        protected override int NodeCompSameTypes(DatTreeNodeEx<BaseOccurrence> node1, DatTreeNodeEx<BaseOccurrence> node2, bool ascend) {

            if (node1.Data is OccNAttachedPart occA) {
                if (node2.Data is OccNAttachedPart occB) {
                    if (occA.IconIndex == occB.IconIndex)
                        return base.NodeCompSameTypes(node1, node2, ascend);

                    int dir = ascend ? -1 : 1;
                    return dir * (occA.IconIndex - occB.IconIndex);
                }
            }

            return base.NodeCompSameTypes(node1, node2, ascend);
        }


        /// <summary>
        /// A node counts as an accessory when its data is an attached part or has an
        /// AccessoryMaster; a node with null data is not one.
        /// </summary>
        private bool IsNodeAccessory(DatTreeNodeEx<BaseOccurrence> node) => node.Data is OccNAttachedPart ? true : node.Data?.AccessoryMaster != null;


        /// <summary>
        /// Returns the derivation root's ID, or an empty string for null input or no root. Callers
        /// treat the empty string as "no harness" and use it to pick the free folders.
        /// </summary>
        private string GetHarnessID(IDrawingOccurrence occurrence) {

            if (occurrence is null)
                return string.Empty;

            IDrawingDerivationRoot derRoot = occurrence.GetDerivationRootOccurrence();

            if (derRoot != null)
                return derRoot.ID;

            return string.Empty;
        }


        /// <summary>
        /// Linear search by exact node name; returns the first match or null.
        /// </summary>
        private DatTreeNodeEx<BaseOccurrence> GetSpecialNodeByName(string name) {

            foreach (var node in _specialNodes) {
                if (node.Name == name)
                    return node;
            }
            return null;
        }


        /// <summary>
        /// Creates a harness folder with its seven sub-folders only once per harness ID; a second
        /// call finds the existing folder name and returns at once.
        /// </summary>
        private void AddSpecialHarnessNodes(string harnessId) {
            foreach (var node in _specialNodes) {

                if (node.Name == $"{HARNESSES_NAME}_{harnessId}")
                    return;
            }

            // When no harness instance has this ID, nothing is created. Later lookups for
            // "Bundles_<id>" and the other sub-folder names then return null.
            var harness = SelfControler<BaseOccurrence>.FindInstance(harnessId);
            if (harness != null) {

                // The caption joins the localized harness label with the harness name in brackets,
                // e.g. "<label> [H1]".
                var newNode = new DatTreeNodeEx<BaseOccurrence>($"{HARNESSES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catHarness", "catHarness"]} [{harness.Name}]",
                    harness, false, true, true, BasicImageIndexes.HARNESS_NODE_INDEX);

                _specialNodes.Add(newNode);
                // Places the harness folder three positions before the end of the top-level list,
                // ahead of the last three top-level nodes. This needs at least three top-level
                // nodes to be present.
                Nodes.Insert(Nodes.Count - 3, newNode);
                // The folder is registered under both its folder name and the harness ID, so it
                // can be found either way.
                _nodes.AddRelation(newNode.Name, newNode);
                harness.VisibleChanged += B_VisibleChanged;
                harness.AnchorChanged += B_AnchorChanged;

                _nodes.AddRelation(harness.ID, newNode);

                // Uses the same style rules as occurrence nodes.
                newNode.Style = GetNodeStyleByOccurrence(harness);

                // Each sub-folder gets the priority constant for its category, so entities (70)
                // sort below bundles (10).
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{BUNDLES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catOrganizers", "catOrganizers"]}", null, false, true, false, BasicImageIndexes.NODE_ORGANIZER), BUNDLES_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{CABLES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catCables", "catCables"]}", null, false, true, false, BasicImageIndexes.CABLES_NODE_INDEX), CABLES_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{WIRES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catWires", "catWires"]}", null, false, true, false, BasicImageIndexes.WIRES_NODE_INDEX), WIRES_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{PARTS_NAME}_{harnessId}", $"{LRS.Instance["Core", "catParts", "catParts"]}", null, false, true, false, BasicImageIndexes.NODE_PARTS), PARTS_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{SYMBOLS_NAME}_{harnessId}", $"{LRS.Instance["Core", "catSymbols", "catSymbols"]}", null, false, true, false, BasicImageIndexes.SYMBOLS_NODE_INDEX), SYMBOLS_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{IMAGES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catImages", "catImages"]}", null, false, true, false, BasicImageIndexes.IMAGES_NODE_INDEX), IMAGES_NODE_PRIORITY);
                AddSubHarnessNode(newNode, new DatTreeNodeEx<BaseOccurrence>($"{ENTITIES_NAME}_{harnessId}", $"{LRS.Instance["Core", "catEntities", "catEntities"]}", null, false, true, false, BasicImageIndexes.ENTITIES_NODE_INDEX), ENTITIES2D_NODE_PRIORITY);
            }
        }

        /// <summary>
        /// The order becomes the sub-folder's Priority. Adding the folder to _specialNodes is what
        /// makes GetSpecialNodeByName find it, and the folder is also registered in _nodes by name.
        /// </summary>
        private void AddSubHarnessNode(DatTreeNodeEx<BaseOccurrence> harnessNode, DatTreeNodeEx<BaseOccurrence> specialNode, int order) {

            specialNode.Priority = order;
            _specialNodes.Add(specialNode);
            harnessNode.Nodes.Add(specialNode);
            _nodes.AddRelation(specialNode.Name, specialNode);
        }
    }
}
