// Stand-in for the studio's tree base (host, not here): styled nodes, the entity and occurrence trees on
// WinForms' TreeView, loading an organizer's occurrences into folders, sorting and selecting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.Common.Interfaces
{
    /// <summary>A tree that shows an organizer's content.</summary>
    public interface IEntityTreeView
    {
        FlexBaseOrganizer Organizer { get; set; }
        void Attach();
    }
}

namespace QUADATO.Harness.AppCore.ProjectObjects
{
    /// <summary>Indexes of the studio's tree images.</summary>
    public static class BasicImageIndexes
    {
        public const int HARNESS_NODE_INDEX = 30;
        public const int NODE_ORGANIZER = 31;
        public const int CABLES_NODE_INDEX = 32;
        public const int WIRES_NODE_INDEX = 34;
        public const int NODE_PARTS = 35;
        public const int SYMBOLS_NODE_INDEX = 36;
        public const int IMAGES_NODE_INDEX = 37;
        public const int ENTITIES_NODE_INDEX = 38;
    }
}

namespace QUADATO.Harness.Primitives.Treeviews
{
    /// <summary>A tree node with a sort priority and a style whose text colour it shows.</summary>
    public class TreeNodeAdv : TreeNode
    {
        private ElementStyle _style;

        /// <summary>Siblings with a lower priority come first.</summary>
        public int Priority { get; set; }

        public ElementStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                ForeColor = value?.TextColor ?? Color.Empty;
            }
        }
    }

    /// <summary>A tree with named node styles.</summary>
    public class TreeViewStd : System.Windows.Forms.TreeView
    {
        public const string StyleDefault = "Default";
        public const string StyleGrayed = "Grayed";

        public TreeViewStd()
        {
            HideSelection = false;
            Styles[StyleDefault] = new ElementStyle();
            Styles[StyleGrayed] = new ElementStyle { TextColor = Color.Gray };
        }

        public Dictionary<string, ElementStyle> Styles { get; } = new Dictionary<string, ElementStyle>();
    }
}

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
    using QUADATO.Harness.Common.Interfaces;

    /// <summary>A node that carries data.</summary>
    public class DatTreeNodeEx<T> : TreeNodeAdv
    {
        /// <param name="checkable">The node offers a check box (recorded; WinForms sets check boxes per tree).</param>
        /// <param name="expandOnLoad">The node is expanded once the tree is loaded.</param>
        /// <param name="selectable">Selecting the node selects its data on the organizer.</param>
        public DatTreeNodeEx(string name, string text, T data, bool checkable, bool expandOnLoad)
            : this(name, text, data, checkable, expandOnLoad, data != null, -1) { }

        public DatTreeNodeEx(string name, string text, T data, bool checkable, bool expandOnLoad, bool selectable, int imageIndex)
        {
            Name = name;
            Text = text;
            Data = data;
            Checkable = checkable;
            ExpandOnLoad = expandOnLoad;
            Selectable = selectable;
            ImageIndex = imageIndex;
        }

        public T Data { get; set; }
        public bool Checkable { get; }
        public bool ExpandOnLoad { get; }
        public bool Selectable { get; }
    }

    /// <summary>Nodes by key; a later key overwrites.</summary>
    public class TreeNodeRelations
    {
        private readonly Dictionary<string, DatTreeNodeEx<BaseOccurrence>> _byKey = new Dictionary<string, DatTreeNodeEx<BaseOccurrence>>();

        public void AddRelation(string key, DatTreeNodeEx<BaseOccurrence> node)
        {
            if (key != null) _byKey[key] = node;
        }

        public DatTreeNodeEx<BaseOccurrence> Find(string key)
            => key != null && _byKey.TryGetValue(key, out var node) ? node : null;

        public IEnumerable<DatTreeNodeEx<BaseOccurrence>> Nodes => _byKey.Values.Distinct();

        public void Clear() => _byKey.Clear();
    }

    /// <summary>A tree that shows an organizer.</summary>
    public class EntityTreeViewEx : TreeViewStd, IEntityTreeView
    {
        public FlexBaseOrganizer Organizer { get; set; }

        /// <summary>Clears the tree and loads it from the organizer.</summary>
        public virtual void Attach() => Nodes.Clear();
    }

    /// <summary>
    /// A tree of an organizer's occurrences: special folders first, then every occurrence under its
    /// master's node, else its special folder, else the root; each level below the root sorted.
    /// </summary>
    public class OccurrenceTreeView : EntityTreeViewEx
    {
        protected readonly List<DatTreeNodeEx<BaseOccurrence>> _specialNodes = new List<DatTreeNodeEx<BaseOccurrence>>();
        protected readonly TreeNodeRelations _nodes = new TreeNodeRelations();
        private readonly List<TreeNode> _rootOccurrenceNodes = new List<TreeNode>();

        public DatTreeNodeEx<BaseOccurrence> FindNode(string key) => _nodes.Find(key);

        public override void Attach()
        {
            BeginUpdate();
            try
            {
                Clear();
                CreateSpecialNodes();
                if (Organizer != null)
                {
                    foreach (var occ in Organizer.GetOrganizerOccurrences())
                    {
                        if (FilterOccurrence(occ)) AddOccurrenceNode(occ, new HashSet<BaseOccurrence>());
                    }
                }
                // Occurrences without a folder join the root after the folders, so folders the module
                // inserts relative to the root's end (harness folders) keep their place while loading.
                Nodes.AddRange(_rootOccurrenceNodes.ToArray());
                _rootOccurrenceNodes.Clear();
                foreach (TreeNode node in Nodes) SortChildren(node);
                ExpandLoaded(Nodes);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>The occurrence's node, made under its master's node (made first), its special folder or the root.</summary>
        private DatTreeNodeEx<BaseOccurrence> AddOccurrenceNode(BaseOccurrence occ, HashSet<BaseOccurrence> path)
        {
            var node = _nodes.Find(occ.ID);
            if (node != null || !path.Add(occ)) return node;

            BeforeAddOccurrenceNode(occ);
            // The module may already have made a node that stands for the occurrence (a folder, a grid).
            node = _nodes.Find(occ.ID);
            if (node != null) return node;

            TreeNode parent = null;
            var master = occ.Parents.FirstOrDefault();
            if (master != null && FilterOccurrence(master))
            {
                var masterNode = AddOccurrenceNode(master, path);
                if (masterNode != null)
                    parent = IsMasterNodeToBeReplaced(master, occ) ? ReplaceMasterNode(masterNode, master, occ) : masterNode;
            }
            parent = parent ?? GetSpecialNode(occ);

            node = new DatTreeNodeEx<BaseOccurrence>(occ.Name, occ.Name, occ, false, false);
            node.Style = GetNodeStyleByOccurrence(occ) ?? Styles[StyleDefault];
            SetImage(node);
            if (parent != null) parent.Nodes.Add(node);
            else _rootOccurrenceNodes.Add(node);
            _nodes.AddRelation(occ.ID, node);
            occ.VisibleChanged += B_VisibleChanged;
            occ.AnchorChanged += B_AnchorChanged;
            UpdateOccurrenceNode(occ);
            return node;
        }

        private void Clear()
        {
            foreach (var occ in _nodes.Nodes.Select(n => n.Data).Where(o => o != null).Distinct())
            {
                occ.VisibleChanged -= B_VisibleChanged;
                occ.AnchorChanged -= B_AnchorChanged;
            }
            _nodes.Clear();
            _specialNodes.Clear();
            _rootOccurrenceNodes.Clear();
            Nodes.Clear();
        }

        private void SortChildren(TreeNode parent)
        {
            var children = parent.Nodes.Cast<TreeNode>().ToList();
            if (children.Count > 1 && children.All(n => n is TreeNodeAdv))
            {
                // Sorted while still attached: the comparison may look at the parent.
                var sorted = children.Cast<TreeNodeAdv>()
                    .OrderBy(n => n, Comparer<TreeNodeAdv>.Create((a, b) => CompareNodes(a, b, true))).ToArray();
                parent.Nodes.Clear();
                parent.Nodes.AddRange(sorted);
            }
            foreach (var child in children) SortChildren(child);
        }

        private void ExpandLoaded(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node is DatTreeNodeEx<BaseOccurrence> dat && dat.ExpandOnLoad && node.Nodes.Count > 0) node.Expand();
                ExpandLoaded(node.Nodes);
            }
        }

        /// <summary>A hidden occurrence's node is greyed; a shown one takes its style's colour.</summary>
        private void UpdateOccurrenceNode(BaseOccurrence occ)
        {
            var node = _nodes.Find(occ?.ID);
            if (node == null) return;
            node.ForeColor = occ.Visible ? node.Style?.TextColor ?? Color.Empty : Styles[StyleGrayed].TextColor;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (Organizer == null || !(e.Node is DatTreeNodeEx<BaseOccurrence> node) || !node.Selectable || node.Data == null) return;
            Organizer.SelectSet.Clear();
            Organizer.SelectSet.Add(node.Data);
            Organizer.HighlightSet.SelectedItem = node.Data;
        }

        protected void B_VisibleChanged(object sender, EventArgs e) => UpdateOccurrenceNode(sender as BaseOccurrence);

        protected void B_AnchorChanged(object sender, EventArgs e) => UpdateOccurrenceNode(sender as BaseOccurrence);

        /// <summary>Puts the special nodes not yet in the tree at the root.</summary>
        protected void LoadSpecialNodes()
        {
            foreach (var node in _specialNodes.Where(n => n.TreeView == null && n.Parent == null)) Nodes.Add(node);
        }

        /// <summary>The image shown when the node is selected is the node's own.</summary>
        protected void SetImage(DatTreeNodeEx<BaseOccurrence> node) => node.SelectedImageIndex = node.ImageIndex;

        /// <summary>The child of the parent (the root when null) with the name, made when missing; Item2 tells whether it was made.</summary>
        protected (DatTreeNodeEx<BaseOccurrence> Node, bool Created) CreateOrGetNode(TreeNode parent, string name, string text, int imageIndex)
        {
            var nodes = parent?.Nodes ?? Nodes;
            var found = nodes.OfType<DatTreeNodeEx<BaseOccurrence>>().FirstOrDefault(n => n.Name == name);
            if (found != null) return (found, false);
            var node = new DatTreeNodeEx<BaseOccurrence>(name, text, null, false, true, false, imageIndex);
            SetImage(node);
            nodes.Add(node);
            return (node, true);
        }

        protected virtual void CreateSpecialNodes() { }

        protected virtual DatTreeNodeEx<BaseOccurrence> GetSpecialNode(BaseOccurrence occurrence) => null;

        protected virtual void BeforeAddOccurrenceNode(BaseOccurrence occurrence) { }

        protected virtual bool FilterOccurrence(BaseOccurrence occurrence) => occurrence != null;

        protected virtual ElementStyle GetNodeStyleByOccurrence(BaseOccurrence occ) => Styles[StyleDefault];

        protected virtual bool IsMasterNodeToBeReplaced(BaseOccurrence masterOcc, BaseOccurrence slaveOcc) => false;

        protected virtual DatTreeNodeEx<BaseOccurrence> ReplaceMasterNode(DatTreeNodeEx<BaseOccurrence> masterNode, BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
            => masterNode;

        /// <summary>By priority, then two occurrences of one type by NodeCompSameTypes, else by text.</summary>
        protected virtual int CompareNodes(TreeNodeAdv a, TreeNodeAdv b, bool ascend)
        {
            int result = a.Priority.CompareTo(b.Priority);
            if (result == 0 && a is DatTreeNodeEx<BaseOccurrence> da && b is DatTreeNodeEx<BaseOccurrence> db
                && da.Data != null && db.Data != null && da.Data.Type == db.Data.Type)
                return NodeCompSameTypes(da, db, ascend);
            if (result == 0) result = CompareText(a, b);
            return ascend ? result : -result;
        }

        protected virtual int NodeCompSameTypes(DatTreeNodeEx<BaseOccurrence> node1, DatTreeNodeEx<BaseOccurrence> node2, bool ascend)
            => ascend ? CompareText(node1, node2) : -CompareText(node1, node2);

        /// <summary>Two accessories: by their masters' names, then as CompareNodes would (ascending).</summary>
        protected int CompareAccessories(DatTreeNodeEx<BaseOccurrence> a, DatTreeNodeEx<BaseOccurrence> b)
        {
            int result = string.Compare(a.Data?.AccessoryMaster?.Name, b.Data?.AccessoryMaster?.Name, StringComparison.OrdinalIgnoreCase);
            if (result != 0) return result;
            return a.Data != null && b.Data != null && a.Data.Type == b.Data.Type ? NodeCompSameTypes(a, b, true) : CompareText(a, b);
        }

        private static int CompareText(TreeNode a, TreeNode b)
        {
            int result = string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase);
            return result != 0 ? result : string.CompareOrdinal(a.Text, b.Text);
        }
    }
}
