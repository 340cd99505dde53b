// Stand-in for the Aga.Controls tree library (TreeViewAdv), which is not served: the model side.
// A model gives the children of a path; TreeModel and Node make a plain tree of nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
    [Flags]
    public enum GridLineStyle { None = 0, Horizontal = 1, Vertical = 2 }

    public enum ImageScaleMode { Clip, Fit, ScaleDown, ScaleUp, AlwaysScale }

    /// <summary>The model objects from the root down to a node; empty for the root.</summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        public TreePath(object[] path) { FullPath = path; }

        public object[] FullPath { get; private set; }

        public object LastNode { get { return FullPath.Length > 0 ? FullPath[FullPath.Length - 1] : null; } }
    }

    public class TreeModelEventArgs : EventArgs
    {
        public TreeModelEventArgs(TreePath parent, object[] children) : this(parent, null, children) { }

        public TreeModelEventArgs(TreePath parent, int[] indices, object[] children)
        {
            Path = parent;
            Indices = indices;
            Children = children;
        }

        public TreePath Path { get; private set; }
        public int[] Indices { get; private set; }
        public object[] Children { get; private set; }
    }

    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);
        bool IsLeaf(TreePath treePath);
        event EventHandler<TreeModelEventArgs> NodesInserted;
        event EventHandler<TreeModelEventArgs> NodesRemoved;
    }

    public abstract class TreeModelBase : ITreeModel
    {
        public abstract IEnumerable GetChildren(TreePath treePath);

        public abstract bool IsLeaf(TreePath treePath);

        public event EventHandler<TreeModelEventArgs> NodesInserted;

        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        protected void OnNodesInserted(TreeModelEventArgs args)
        {
            if (NodesInserted != null)
                NodesInserted(this, args);
        }

        protected void OnNodesRemoved(TreeModelEventArgs args)
        {
            if (NodesRemoved != null)
                NodesRemoved(this, args);
        }
    }

    public class Node
    {
        public Node() : this("") { }

        public Node(string text)
        {
            Text = text;
            Nodes = new Collection<Node>();
        }

        public string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// Adding to or removing from Nodes raises no NodesInserted or NodesRemoved event in this
        /// stub, unlike the library's Node, whose node collection tells its TreeModel of each
        /// insert and removal.
        /// </summary>
        public Collection<Node> Nodes { get; private set; }
    }

    /// <summary>A plain tree: the children of a path are the Nodes of its last node.</summary>
    public class TreeModel : TreeModelBase
    {
        private readonly Node _root = new Node();

        public Node Root { get { return _root; } }

        public Collection<Node> Nodes { get { return _root.Nodes; } }

        private Node GetNode(TreePath treePath)
        {
            return treePath.FullPath.Length == 0 ? _root : treePath.LastNode as Node;
        }

        public override IEnumerable GetChildren(TreePath treePath)
        {
            Node node = GetNode(treePath);
            return node != null ? node.Nodes : (IEnumerable)new object[0];
        }

        public override bool IsLeaf(TreePath treePath)
        {
            Node node = GetNode(treePath);
            return node == null || node.Nodes.Count == 0;
        }
    }
}
