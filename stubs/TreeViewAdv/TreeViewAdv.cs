// Stand-in for the Aga.Controls tree library (TreeViewAdv), which is not served: the control,
// built on a Windows Forms TreeView. Rows come from the model (children asked for when a node
// expands); each column shows the property of the node object that its node control names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    public class TreeColumn
    {
        public string Header { get; set; }
        public int MinColumnWidth { get; set; }
        public SortOrder SortOrder { get; set; }
        public string TooltipText { get; set; }
        public int Width { get; set; } = 50;
    }

    public class TreeNodeAdv
    {
        private readonly TreeViewAdv _tree;
        internal readonly List<TreeNodeAdv> children = new List<TreeNodeAdv>();
        internal bool loaded;

        internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag, TreeNode treeNode)
        {
            _tree = tree;
            Parent = parent;
            Tag = tag;
            TreeNode = treeNode;
        }

        public object Tag { get; private set; }

        public TreeNodeAdv Parent { get; private set; }

        internal TreeNode TreeNode { get; private set; }

        internal TreeNodeCollection TreeNodes { get { return TreeNode != null ? TreeNode.Nodes : _tree.InnerTree.Nodes; } }

        public ReadOnlyCollection<TreeNodeAdv> Children { get { return children.AsReadOnly(); } }

        public bool IsExpanded { get { return TreeNode == null || TreeNode.IsExpanded; } }

        internal TreePath Path
        {
            get
            {
                List<object> path = new List<object>();
                for (TreeNodeAdv node = this; node.Parent != null; node = node.Parent)
                    path.Insert(0, node.Tag);
                return new TreePath(path.ToArray());
            }
        }

        public void Expand()
        {
            Expand(false);
        }

        public void Expand(bool ignoreChildren)
        {
            _tree.LoadChildren(this);
            if (TreeNode != null)
                TreeNode.Expand();
        }
    }

    public class TreeViewAdv : UserControl
    {
        private readonly TreeView _tree = new TreeView();
        private readonly Dictionary<Image, int> _imageIndices = new Dictionary<Image, int>();
        private ITreeModel _model;

        public TreeViewAdv()
        {
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            _tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            _tree.ImageList = new ImageList();
            _tree.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e) { LoadChildren((TreeNodeAdv)e.Node.Tag); };
            _tree.AfterSelect += delegate { OnSelectionChanged(); };
            _tree.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            _tree.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            _tree.DrawNode += DrawNode;
            Controls.Add(_tree);
            Root = new TreeNodeAdv(this, null, null, null);
        }

        internal TreeView InnerTree { get { return _tree; } }

        public Collection<TreeColumn> Columns { get; } = new Collection<TreeColumn>();

        public Collection<NodeControl> NodeControls { get; } = new Collection<NodeControl>();

        /// <summary>
        /// These three are only stored here, and nothing shows tooltips, grid lines or a drop mark,
        /// unlike the library's control, which draws and shows them.
        /// </summary>
        public object DefaultToolTipProvider { get; set; }
        public Color DragDropMarkColor { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public bool UseColumns { get; set; }
        /// <summary>
        /// LoadOnDemand is only stored. Children are always read when a node first expands, unlike
        /// the library's control, which reads the whole model at once when LoadOnDemand is false.
        /// </summary>
        public bool LoadOnDemand { get; set; }

        public Color LineColor
        {
            get { return _tree.LineColor; }
            set { _tree.LineColor = value; }
        }

        public bool FullRowSelect
        {
            get { return _tree.FullRowSelect; }
            set { _tree.FullRowSelect = value; }
        }

        public TreeNodeAdv Root { get; private set; }

        public event EventHandler SelectionChanged;

        public ITreeModel Model
        {
            get { return _model; }
            set
            {
                if (_model == value)
                    return;
                if (_model != null)
                {
                    _model.NodesInserted -= OnNodesInserted;
                    _model.NodesRemoved -= OnNodesRemoved;
                }
                _model = value;
                _tree.Nodes.Clear();
                Root = new TreeNodeAdv(this, null, null, null);
                if (_model != null)
                {
                    _model.NodesInserted += OnNodesInserted;
                    _model.NodesRemoved += OnNodesRemoved;
                    LoadChildren(Root);
                }
            }
        }

        public TreeNodeAdv SelectedNode
        {
            get { return _tree.SelectedNode != null ? (TreeNodeAdv)_tree.SelectedNode.Tag : null; }
            set { _tree.SelectedNode = value != null ? value.TreeNode : null; }
        }

        /// <summary>
        /// Holds at most the one selected node, since the inner TreeView selects one node at a
        /// time. The library's control can select several nodes and lists them all here.
        /// </summary>
        public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
        {
            get
            {
                TreeNodeAdv selected = SelectedNode;
                return Array.AsReadOnly(selected != null ? new[] { selected } : new TreeNodeAdv[0]);
            }
        }

        public void BeginUpdate() { _tree.BeginUpdate(); }

        public void EndUpdate() { _tree.EndUpdate(); }

        public void ScrollTo(TreeNodeAdv node) { node.TreeNode.EnsureVisible(); }

        public void ExpandAll()
        {
            Stack<TreeNodeAdv> nodes = new Stack<TreeNodeAdv>();
            nodes.Push(Root);
            while (nodes.Count > 0)
            {
                TreeNodeAdv node = nodes.Pop();
                node.Expand();
                foreach (TreeNodeAdv child in node.children)
                    nodes.Push(child);
            }
        }

        protected virtual void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        internal void LoadChildren(TreeNodeAdv node)
        {
            if (node.loaded || _model == null)
                return;
            node.loaded = true;
            node.TreeNodes.Clear();
            foreach (object child in _model.GetChildren(node.Path))
                AddChild(node, node.children.Count, child);
        }

        // Not yet loaded, a node that may have children holds one empty row so that it can expand.
        private void AddChild(TreeNodeAdv parent, int index, object tag)
        {
            TreeNode treeNode = new TreeNode(Convert.ToString(GetValue<NodeTextBox>(tag)));
            TreeNodeAdv node = new TreeNodeAdv(this, parent, tag, treeNode);
            treeNode.Tag = node;
            Image icon = GetValue<NodeIcon>(tag) as Image;
            if (icon != null)
            {
                int imageIndex;
                if (!_imageIndices.TryGetValue(icon, out imageIndex))
                {
                    imageIndex = _tree.ImageList.Images.Count;
                    _tree.ImageList.Images.Add(icon);
                    _imageIndices[icon] = imageIndex;
                }
                treeNode.ImageIndex = treeNode.SelectedImageIndex = imageIndex;
            }
            if (!_model.IsLeaf(node.Path))
                treeNode.Nodes.Add(new TreeNode());
            parent.children.Insert(index, node);
            parent.TreeNodes.Insert(index, treeNode);
        }

        private object GetValue<T>(object tag) where T : BindableControl
        {
            foreach (NodeControl control in NodeControls)
                if (control is T)
                    return ((T)control).GetValue(tag);
            return null;
        }

        private TreeNodeAdv FindNode(TreePath path)
        {
            TreeNodeAdv node = Root;
            foreach (object tag in path.FullPath)
            {
                node = node.children.Find(child => child.Tag == tag);
                if (node == null)
                    break;
            }
            return node;
        }

        private void OnNodesInserted(object sender, TreeModelEventArgs e)
        {
            TreeNodeAdv parent = FindNode(e.Path);
            if (parent == null || !parent.loaded)
                return;
            for (int i = 0; i < e.Children.Length; ++i)
                AddChild(parent, e.Indices != null ? e.Indices[i] : parent.children.Count, e.Children[i]);
        }

        private void OnNodesRemoved(object sender, TreeModelEventArgs e)
        {
            TreeNodeAdv parent = FindNode(e.Path);
            if (parent == null)
                return;
            foreach (object tag in e.Children)
            {
                TreeNodeAdv node = parent.children.Find(child => child.Tag == tag);
                if (node != null)
                {
                    parent.children.Remove(node);
                    parent.TreeNodes.Remove(node.TreeNode);
                }
            }
        }

        // The first column's text in the row's own place; the other text columns at their column.
        private void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeNodeAdv node = e.Node.Tag as TreeNodeAdv;
            if (node == null || e.Bounds.IsEmpty)
                return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color color = selected ? SystemColors.HighlightText : _tree.ForeColor;
            if (selected)
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            int columnLeft = 0;
            bool first = true;
            // No column header row is drawn, unlike the library's control, which shows headers
            // when UseColumns is set.
            foreach (TreeColumn column in Columns)
            {
                foreach (NodeControl control in NodeControls)
                {
                    NodeTextBox textBox = control as NodeTextBox;
                    if (textBox == null || (UseColumns && control.ParentColumn != column))
                        continue;
                    string text = Convert.ToString(textBox.GetValue(node.Tag));
                    int x = first ? e.Bounds.X : columnLeft;
                    TextRenderer.DrawText(e.Graphics, text, _tree.Font, new Point(x + control.LeftMargin, e.Bounds.Y), first ? color : _tree.ForeColor);
                    first = false;
                }
                columnLeft += column.Width;
                if (!UseColumns)
                    break;
            }
        }
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl
    {
        public TreeColumn ParentColumn { get; set; }
        public int LeftMargin { get; set; }
    }

    /// <summary>Shows the property of the node object named by DataPropertyName.</summary>
    public abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }

        public bool IncrementalSearchEnabled { get; set; }

        /// <summary>
        /// Takes the model object itself and reads the named property by reflection. The library's
        /// GetValue takes a TreeNodeAdv instead.
        /// </summary>
        public object GetValue(object node)
        {
            System.Reflection.PropertyInfo property = node != null && DataPropertyName != null ? node.GetType().GetProperty(DataPropertyName) : null;
            return property != null ? property.GetValue(node, null) : null;
        }
    }

    public class NodeTextBox : BindableControl { }

    public class NodeIntegerTextBox : NodeTextBox { }

    public class NodeIcon : BindableControl
    {
        /// <summary>
        /// ScaleMode is only stored. Icons go into the inner tree's ImageList at that list's own
        /// image size, unlike the library's NodeIcon, which scales by this mode.
        /// </summary>
        public ImageScaleMode ScaleMode { get; set; }
    }
}
