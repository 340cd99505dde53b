/*
 * Shows each watch list as a root node of one tree, with entries nested by parent index. LockList
 * suspends drawing of the tree, and UnlockList rebuilds one list and resumes drawing. Each
 * LockList is meant to be followed by an UnlockList.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace UnrealDebugger.Panels
{
    /// <summary>
    /// The three watch lists (0 local, 1 global, 2 watches), each entry as name = value with its
    /// children under it.
    /// </summary>
    public class WatchPanel : DockContent
    {
        private readonly TreeView _tree = new TreeView();
        private readonly TreeNode[] _lists;

        public WatchPanel()
        {
            _tree.Dock = DockStyle.Fill;
            Controls.Add(_tree);
            // The list type is used as an index into this array, so only 0, 1 and 2 are valid; any
            // other value throws IndexOutOfRangeException.
            _lists = new TreeNode[] { _tree.Nodes.Add("Local"), _tree.Nodes.Add("Global"), _tree.Nodes.Add("Watches") };
            Text = "Watches";
            ShowHint = DockState.DockRight;
        }

        public void ClearAWatch(int type)
        {
            _lists[type].Nodes.Clear();
        }

        public void LockList(int list)
        {
            _tree.BeginUpdate();
        }

        /// <summary>Replaces the list's entries with the watches of the filled buffer.</summary>
        public void UnlockList(int list, UnlockListAction.WatchList watches)
        {
            Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();
            _lists[list].Nodes.Clear();
            foreach (UnlockListAction.Watch watch in watches)
            {
                TreeNode parent;
                // A parent must come before its children in the buffer. An index not seen yet,
                // such as 0, places the watch under the list's root. Example: watch 1 "a" with
                // parent 0 goes under the root, and watch 2 "x" with parent 1 nests under "a".
                if (!nodes.TryGetValue(watch.ParentIndex, out parent))
                    parent = _lists[list];
                nodes[watch.Index] = parent.Nodes.Add(watch.VarName + " = " + watch.VarValue);
            }
            _lists[list].Expand();
            _tree.EndUpdate();
        }
    }
}
