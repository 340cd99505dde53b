/*
 * Keeps its own list of the markers it added, beside the editor document's marker strategy. That
 * way ClearMarkers removes exactly this group's markers and leaves the others in place. Adding or
 * clearing repaints the editor.
 */
using System.Collections.Generic;
using System.Drawing;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace UnrealDebugger.Panels
{
    /// <summary>
    /// The markers that one search put into one editor, recoloured or removed together.
    /// </summary>
    public class HighlightGroup
    {
        private readonly List<TextMarker> _markers = new List<TextMarker>();
        private readonly TextEditorControl _editor;

        public HighlightGroup(TextEditorControl editor)
        {
            _editor = editor;
        }

        public void AddMarker(TextMarker marker)
        {
            _markers.Add(marker);
            _editor.Document.MarkerStrategy.AddMarker(marker);
            _editor.Invalidate(true);
        }

        public void ChangeColor(Color color)
        {
            // No repaint happens here, so the new colour shows at the editor's next redraw.
            foreach (TextMarker marker in _markers)
                marker.Color = color;
        }

        public void ClearMarkers()
        {
            foreach (TextMarker marker in _markers)
                _editor.Document.MarkerStrategy.RemoveMarker(marker);
            _markers.Clear();
            _editor.Invalidate(true);
        }
    }
}
