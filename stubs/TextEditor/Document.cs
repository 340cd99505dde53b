// Stand-in for the ICSharpCode.TextEditor library, which is not served: the document side.
// A document of text with line offsets, text markers, and keyword highlighting read from the
// syntax files that registered providers give.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    public enum LineViewerStyle { None, FullRow }

    public enum TextMarkerType { SolidBlock }

    public struct TextLocation
    {
        public TextLocation(int column, int line) { Column = column; Line = line; }

        public int Column { get; private set; }
        public int Line { get; private set; }
    }

    public abstract class AbstractSegment
    {
        protected int offset;
        protected int length;

        public int Offset { get { return offset; } }
        public int Length { get { return length; } }
    }

    public class LineSegment : AbstractSegment
    {
        public LineSegment(int offset, int length)
        {
            this.offset = offset;
            this.length = length;
        }
    }

    public class TextMarker : AbstractSegment
    {
        /// <summary>
        /// The marker type and foreColor are dropped; the library's TextMarker keeps both as
        /// properties.
        /// </summary>
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color, Color foreColor)
        {
            this.offset = offset;
            this.length = length;
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class MarkerStrategy
    {
        private readonly List<TextMarker> _markers = new List<TextMarker>();

        public IEnumerable<TextMarker> TextMarkers { get { return _markers; } }

        public void AddMarker(TextMarker marker) { _markers.Add(marker); }

        public void RemoveMarker(TextMarker marker) { _markers.Remove(marker); }
    }

    public interface IDocument
    {
        bool ReadOnly { get; set; }
        string TextContent { get; set; }
        int TextLength { get; }
        int TotalNumberOfLines { get; }
        MarkerStrategy MarkerStrategy { get; }
        HighlightingStrategy HighlightingStrategy { get; set; }
        void Insert(int offset, string text);
        LineSegment GetLineSegment(int line);
        TextLocation OffsetToPosition(int offset);
        int PositionToOffset(TextLocation location);
        int GetVisibleLine(int lineNumber);
        int GetFirstLogicalLine(int lineNumber);
    }

    /// <summary>
    /// Text kept whole with the start of every line; a line ends at "\n", and a "\r" before it is
    /// not part of the line.
    /// </summary>
    public class DefaultDocument : IDocument
    {
        private string _text = "";
        private List<int> _lineStarts = new List<int> { 0 };

        public bool ReadOnly { get; set; }
        public MarkerStrategy MarkerStrategy { get; private set; } = new MarkerStrategy();
        public HighlightingStrategy HighlightingStrategy { get; set; }

        public string TextContent
        {
            get { return _text; }
            set
            {
                if (ReadOnly)
                    return;
                _text = value ?? "";
                _lineStarts = new List<int> { 0 };
                for (int i = 0; i < _text.Length; ++i)
                    if (_text[i] == '\n')
                        _lineStarts.Add(i + 1);
            }
        }

        public int TextLength { get { return _text.Length; } }

        public int TotalNumberOfLines { get { return _lineStarts.Count; } }

        public void Insert(int offset, string text)
        {
            TextContent = _text.Insert(offset, text);
        }

        public LineSegment GetLineSegment(int line)
        {
            int start = _lineStarts[line];
            int end = line + 1 < _lineStarts.Count ? _lineStarts[line + 1] - 1 : _text.Length;
            if (end > start && _text[end - 1] == '\r')
                end--;
            return new LineSegment(start, end - start);
        }

        public TextLocation OffsetToPosition(int offset)
        {
            int line = _lineStarts.BinarySearch(offset);
            if (line < 0)
                line = ~line - 1;
            return new TextLocation(offset - _lineStarts[line], line);
        }

        public int PositionToOffset(TextLocation location)
        {
            LineSegment segment = GetLineSegment(location.Line);
            return segment.Offset + Math.Min(location.Column, segment.Length);
        }

        // There is no folding: every line is visible as itself.
        public int GetVisibleLine(int lineNumber) { return lineNumber; }

        public int GetFirstLogicalLine(int lineNumber) { return lineNumber; }
    }

    public static class TextUtilities
    {
        public static string GetLineAsString(IDocument document, int lineNumber)
        {
            LineSegment line = document.GetLineSegment(lineNumber);
            return document.TextContent.Substring(line.Offset, line.Length);
        }
    }

    public class SyntaxMode
    {
        public SyntaxMode(string fileName, string name, string[] extensions)
        {
            FileName = fileName;
            Name = name;
            Extensions = extensions;
        }

        public string FileName { get; private set; }
        public string Name { get; private set; }
        public string[] Extensions { get; private set; }

        /// <summary>
        /// Reads the Mode elements of a syntax mode list: file, name, and extensions separated by
        /// ';'.
        /// </summary>
        public static List<SyntaxMode> GetSyntaxModes(Stream stream)
        {
            List<SyntaxMode> modes = new List<SyntaxMode>();
            XmlDocument xml = new XmlDocument();
            xml.Load(stream);
            foreach (XmlElement mode in xml.GetElementsByTagName("Mode"))
            {
                modes.Add(new SyntaxMode(mode.GetAttribute("file"), mode.GetAttribute("name"),
                    mode.GetAttribute("extensions").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
            }
            return modes;
        }
    }

    public interface ISyntaxModeFileProvider
    {
        ICollection<SyntaxMode> SyntaxModes { get; }
        XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);
        void UpdateSyntaxModeList();
    }

    /// <summary>
    /// The colour of each keyword, from the KeyWords groups of a syntax file: a color attribute
    /// and Key elements with a word attribute.
    /// </summary>
    public class HighlightingStrategy
    {
        private readonly Dictionary<string, Color> _keywords;

        /// <summary>
        /// Only the KeyWords groups are read, and from them only the colour; the library's
        /// highlighting also colours spans such as comments and strings, and digits, and reads bold
        /// and italic for its words.
        /// </summary>
        public HighlightingStrategy(XmlReader reader)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(reader);
            bool ignoreCase = string.Compare(xml.DocumentElement.GetAttribute("ignorecase"), "true", true) == 0;
            _keywords = new Dictionary<string, Color>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            foreach (XmlElement group in xml.GetElementsByTagName("KeyWords"))
            {
                Color color = ColorTranslator.FromHtml(group.GetAttribute("color"));
                foreach (XmlElement key in group.GetElementsByTagName("Key"))
                    _keywords[key.GetAttribute("word")] = color;
            }
        }

        /// <summary>The keyword's colour, or null for a word that is no keyword.</summary>
        public Color? GetColor(string word)
        {
            Color color;
            return _keywords.TryGetValue(word, out color) ? color : (Color?)null;
        }
    }

    public class HighlightingManager
    {
        public static HighlightingManager Manager { get; } = new HighlightingManager();

        private readonly Dictionary<string, KeyValuePair<ISyntaxModeFileProvider, SyntaxMode>> _byExtension =
            new Dictionary<string, KeyValuePair<ISyntaxModeFileProvider, SyntaxMode>>(StringComparer.OrdinalIgnoreCase);

        public void AddSyntaxModeFileProvider(ISyntaxModeFileProvider provider)
        {
            foreach (SyntaxMode mode in provider.SyntaxModes)
                foreach (string extension in mode.Extensions)
                    _byExtension[extension] = new KeyValuePair<ISyntaxModeFileProvider, SyntaxMode>(provider, mode);
        }

        /// <summary>The highlighting for the file's extension, or null where no provider has one.</summary>
        public HighlightingStrategy FindHighlighterForFile(string fileName)
        {
            KeyValuePair<ISyntaxModeFileProvider, SyntaxMode> entry;
            // Where the library falls back to its default highlighting, this gives null, and a
            // match is read and parsed from the provider's file anew on every call, with nothing
            // kept between calls.
            if (!_byExtension.TryGetValue(Path.GetExtension(fileName), out entry))
                return null;
            using (XmlTextReader reader = entry.Key.GetSyntaxModeFile(entry.Value))
                return new HighlightingStrategy(reader);
        }
    }
}
