using System;
using ICSharpCode.TextEditor.Document;

namespace UnrealDebugger.Panels
{
    /// <summary>
    /// Finds LookFor in a document, from an offset on (or back), wrapping around the document's
    /// end once.
    /// </summary>
    public class TextEditorSearcher
    {
        public IDocument Document { get; set; }
        public string LookFor { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWordOnly { get; set; }

        /// <summary>
        /// The next match, or null when there is none; loopedAround tells that the search passed
        /// the end (or the start, searching backward) to find it.
        /// </summary>
        public TextRange FindNext(int offset, bool searchBackward, out bool loopedAround)
        {
            loopedAround = false;
            TextRange range = Find(offset, searchBackward);
            if (range == null)
            {
                loopedAround = true;
                range = Find(searchBackward ? Document.TextLength : 0, searchBackward);
            }
            return range;
        }

        private TextRange Find(int offset, bool searchBackward)
        {
            string text = Document.TextContent;
            if (string.IsNullOrEmpty(LookFor))
                return null;
            StringComparison comparison = MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int step = searchBackward ? -1 : 1;
            for (int i = searchBackward ? offset - LookFor.Length : offset; i >= 0 && i + LookFor.Length <= text.Length; i += step)
            {
                if (string.Compare(text, i, LookFor, 0, LookFor.Length, comparison) == 0
                    && (!MatchWholeWordOnly || (!IsWordChar(text, i - 1) && !IsWordChar(text, i + LookFor.Length))))
                {
                    return new TextRange(Document, i, LookFor.Length);
                }
            }
            return null;
        }

        private static bool IsWordChar(string text, int index)
        {
            return index >= 0 && index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_');
        }
    }
}
