/*
 * Shows call stack entries in the order they were added, in a panel docked at the right by
 * default; Clear empties it before a new stack is added.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace UnrealDebugger.Panels
{
    /// <summary>The engine's call stack, first entry on top.</summary>
    public class CallStackPanel : DockContent
    {
        private readonly ListBox _entries = new ListBox();

        public CallStackPanel()
        {
            _entries.Dock = DockStyle.Fill;
            // With IntegralHeight off, the list fills the docked area exactly instead of shrinking
            // to whole rows.
            _entries.IntegralHeight = false;
            Controls.Add(_entries);
            Text = "Call Stack";
            ShowHint = DockState.DockRight;
        }

        public void Clear()
        {
            _entries.Items.Clear();
        }

        public void Add(string entry)
        {
            _entries.Items.Add(entry);
        }
    }
}
