/*
 * Fills a tree view, docked to fill the control, with the outline that ScriptOutline builds from a
 * script file. ParseScript rebuilds the whole tree on each call: a root node for the class and its
 * parent, then one group node per kind of item. Functions and events get an extra level, with one
 * node per state, sorted by state name. Each item node, and the class root, keeps its outline
 * object in Tag, so the item can be read back from a selected node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace UnrealDebugger.Controls
{
    /// <summary>
    /// The outline of a script as a tree: the class and its parent, then variables, functions
    /// and events grouped by state, states, defaultproperties and replication.
    /// </summary>
    public class OutlineControl : UserControl
    {
        private readonly TreeView _tree = new TreeView();

        public OutlineControl()
        {
            _tree.Dock = DockStyle.Fill;
            Controls.Add(_tree);
        }

        public void ParseScript(string file)
        {
            ScriptOutline outline = ScriptOutline.CreateFromScript(file);

            // BeginUpdate and EndUpdate stop the tree from redrawing for each added node, and
            // Clear drops the nodes of the script shown before.
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            _tree.Nodes.Add(outline.Class + " extends " + outline.Parent).Tag = outline;
            AddGroup("Variables", outline.Variables);
            AddByState("Functions", outline.Functions.Select(f => new KeyValuePair<string, ScriptOutline.ScriptDesc>(f.State, f)));
            AddByState("Events", outline.Events.Select(e => new KeyValuePair<string, ScriptOutline.ScriptDesc>(e.State, e)));
            AddGroup("States", outline.States);
            // Default properties and replication become nodes only when the parsed script has
            // them.
            if (outline.DefaultProperties != null)
                _tree.Nodes.Add(outline.DefaultProperties.ToString()).Tag = outline.DefaultProperties;
            if (outline.Replication != null)
                _tree.Nodes.Add(outline.Replication.ToString()).Tag = outline.Replication;
            _tree.EndUpdate();
        }

        private void AddGroup(string name, IEnumerable<ScriptOutline.ScriptDesc> items)
        {
            TreeNode group = _tree.Nodes.Add(name);
            foreach (ScriptOutline.ScriptDesc item in items)
                group.Nodes.Add(item.Identifier).Tag = item;
        }

        private void AddByState(string name, IEnumerable<KeyValuePair<string, ScriptOutline.ScriptDesc>> items)
        {
            TreeNode group = _tree.Nodes.Add(name);
            // Items are grouped by their raw state key and ordered by it. The key is trimmed only
            // for the label, so two keys that differ only in spaces give two nodes with the same
            // text.
            foreach (var state in items.GroupBy(item => item.Key).OrderBy(g => g.Key))
            {
                TreeNode stateNode = group.Nodes.Add(state.Key.Trim());
                foreach (var item in state)
                    stateNode.Nodes.Add(item.Value.Identifier).Tag = item.Value;
            }
        }
    }
}
