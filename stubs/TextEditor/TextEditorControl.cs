// Stand-in for the ICSharpCode.TextEditor library, which is not served: the editor control.
// It paints the document's visible lines in its font with keywords and markers in colour, the
// left margins through their own Paint, and the caret line; it scrolls, passes margin clicks on,
// and changes nothing while it is read-only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : UserControl
    {
        public TextEditorControl()
        {
            ActiveTextAreaControl = new TextAreaControl(this);
            ActiveTextAreaControl.Dock = DockStyle.Fill;
            Controls.Add(ActiveTextAreaControl);
        }

        public IDocument Document { get; } = new DefaultDocument();

        public TextAreaControl ActiveTextAreaControl { get; private set; }

        public string FileName { get; set; }

        public LineViewerStyle LineViewerStyle { get; set; }

        public bool IsReadOnly
        {
            get { return Document.ReadOnly; }
            set { Document.ReadOnly = value; }
        }

        public bool IsIconBarVisible
        {
            get { return ActiveTextAreaControl.TextArea.TextEditorProperties.IsIconBarVisible; }
            set { ActiveTextAreaControl.TextArea.TextEditorProperties.IsIconBarVisible = value; }
        }

        public void LoadFile(string fileName, bool autoLoadHighlighting, bool autodetectEncoding)
        {
            bool readOnly = IsReadOnly;
            using (StreamReader reader = new StreamReader(fileName, System.Text.Encoding.Default, autodetectEncoding))
            {
                IsReadOnly = false;
                Document.TextContent = reader.ReadToEnd();
                IsReadOnly = readOnly;
            }
            FileName = fileName;
            Document.HighlightingStrategy = autoLoadHighlighting ? HighlightingManager.Manager.FindHighlighterForFile(fileName) : null;
            ActiveTextAreaControl.Caret.Line = 0;
            ActiveTextAreaControl.ScrollToCaret();
            Refresh();
        }

        // Mono's Invalidate(true) reaches the direct children only; the text is painted a level below them.
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            ActiveTextAreaControl.TextArea.Invalidate();
        }
    }

    public class TextAreaControl : Panel
    {
        /// <summary>
        /// Only a vertical scroll bar, so long lines run past the right edge, where the library's
        /// text area also scrolls sideways.
        /// </summary>
        private readonly VScrollBar _scrollBar = new VScrollBar();

        internal TextAreaControl(TextEditorControl editor)
        {
            TextArea = new TextArea(editor, this);
            TextArea.Dock = DockStyle.Fill;
            _scrollBar.Dock = DockStyle.Right;
            _scrollBar.Scroll += delegate { TextArea.VirtualTop = new Point(0, _scrollBar.Value * TextArea.TextView.FontHeight); };
            Controls.Add(TextArea);
            Controls.Add(_scrollBar);
        }

        public TextArea TextArea { get; private set; }

        public Caret Caret { get { return TextArea.Caret; } }

        internal int FirstVisibleLine { get { return _scrollBar.Value; } }

        internal void ScrollToLine(int line)
        {
            _scrollBar.Maximum = Math.Max(0, TextArea.Document.TotalNumberOfLines - 1);
            _scrollBar.Value = Math.Max(0, Math.Min(line, _scrollBar.Maximum));
            TextArea.VirtualTop = new Point(0, _scrollBar.Value * TextArea.TextView.FontHeight);
        }

        /// <summary>Scrolls the least that brings the caret line into view.</summary>
        public void ScrollToCaret()
        {
            int visibleLines = Math.Max(1, TextArea.Height / TextArea.TextView.FontHeight);
            int line = Caret.Line;
            if (line < FirstVisibleLine)
                ScrollToLine(line);
            else if (line >= FirstVisibleLine + visibleLines)
                ScrollToLine(line - visibleLines + 1);
            else
                ScrollToLine(FirstVisibleLine);
        }
    }

    public class TextEditorProperties
    {
        public bool IsIconBarVisible { get; set; }
    }

    public class TextView
    {
        private readonly Control _owner;

        internal TextView(Control owner) { _owner = owner; }

        public int FontHeight { get { return _owner.Font.Height; } }
    }

    public class Caret
    {
        private readonly TextArea _textArea;
        private int _line;

        internal Caret(TextArea textArea) { _textArea = textArea; }

        /// <summary>Zero-based, kept inside the document.</summary>
        public int Line
        {
            get { return _line; }
            set
            {
                _line = Math.Max(0, Math.Min(value, _textArea.Document.TotalNumberOfLines - 1));
                _textArea.Invalidate();
            }
        }

        public int Column { get; set; }

        public int Offset { get { return _textArea.Document.PositionToOffset(new TextLocation(Column, Line)); } }
    }

    /// <summary>
    /// No keys or typed characters are handled and no caret is drawn, so the text can't be edited
    /// by hand; the library's text area types into the document and shows a blinking caret.
    /// </summary>
    public class TextArea : Control
    {
        private static readonly StringFormat _format = CreateFormat();
        private readonly TextEditorControl _editor;
        private readonly TextAreaControl _control;
        private readonly List<AbstractMargin> _leftMargins = new List<AbstractMargin>();
        private Point _virtualTop;

        internal TextArea(TextEditorControl editor, TextAreaControl control)
        {
            _editor = editor;
            _control = control;
            Caret = new Caret(this);
            TextView = new TextView(this);
            _leftMargins.Add(new GutterMargin(this));
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
        }

        private static StringFormat CreateFormat()
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            return format;
        }

        public IDocument Document { get { return _editor.Document; } }

        public Caret Caret { get; private set; }

        public TextView TextView { get; private set; }

        public TextEditorProperties TextEditorProperties { get; } = new TextEditorProperties();

        public Point VirtualTop
        {
            get { return _virtualTop; }
            set
            {
                _virtualTop = value;
                Invalidate();
            }
        }

        public void InsertLeftMargin(int index, AbstractMargin margin)
        {
            _leftMargins.Insert(index, margin);
            Invalidate();
        }

        public void Refresh(AbstractMargin margin)
        {
            Invalidate(margin.DrawingPosition);
            Update();
        }

        /// <summary>Inserts at the caret and puts the caret after the text; nothing while read-only.</summary>
        public void InsertString(string text)
        {
            if (Document.ReadOnly)
                return;
            int offset = Caret.Offset + text.Length;
            Document.Insert(Caret.Offset, text);
            TextLocation location = Document.OffsetToPosition(offset);
            Caret.Column = location.Column;
            Caret.Line = location.Line;
        }

        /// <summary>Places the visible margins side by side from the left; gives where the text starts.</summary>
        private int LayOutMargins()
        {
            int x = 0;
            foreach (AbstractMargin margin in _leftMargins)
            {
                if (margin.IsVisible)
                {
                    margin.DrawingPosition = new Rectangle(x, 0, margin.Size.Width, Height);
                    x += margin.Size.Width;
                }
            }
            return x + 2;
        }

        private float Measure(Graphics g, string text)
        {
            return text.Length == 0 ? 0 : g.MeasureString(text, Font, int.MaxValue, _format).Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int left = LayOutMargins();
            int fontHeight = TextView.FontHeight;
            for (int line = VirtualTop.Y / fontHeight; line < Document.TotalNumberOfLines; ++line)
            {
                int y = line * fontHeight - VirtualTop.Y;
                if (y > Height)
                    break;
                LineSegment segment = Document.GetLineSegment(line);
                string text = Document.TextContent.Substring(segment.Offset, segment.Length);
                if (line == Caret.Line && _editor.LineViewerStyle == LineViewerStyle.FullRow)
                    g.FillRectangle(Brushes.AliceBlue, left, y, Width - left, fontHeight);
                foreach (TextMarker marker in Document.MarkerStrategy.TextMarkers)
                {
                    int start = Math.Max(marker.Offset, segment.Offset) - segment.Offset;
                    int end = Math.Min(marker.Offset + marker.Length, segment.Offset + segment.Length) - segment.Offset;
                    if (end > start)
                    {
                        float x = left + Measure(g, text.Substring(0, start));
                        using (Brush brush = new SolidBrush(marker.Color))
                            g.FillRectangle(brush, x, y, Measure(g, text.Substring(start, end - start)), fontHeight);
                    }
                }
                DrawLine(g, text, left, y);
            }
            foreach (AbstractMargin margin in _leftMargins)
                if (margin.IsVisible)
                    margin.Paint(g, Rectangle.Intersect(margin.DrawingPosition, e.ClipRectangle));
        }

        // Words in the colour the highlighting gives them, the rest in the text colour.
        private void DrawLine(Graphics g, string text, float x, int y)
        {
            int start = 0;
            while (start < text.Length)
            {
                bool word = char.IsLetterOrDigit(text[start]) || text[start] == '_';
                int end = start;
                while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_') == word)
                    end++;
                string token = text.Substring(start, end - start);
                Color? color = word && Document.HighlightingStrategy != null ? Document.HighlightingStrategy.GetColor(token) : null;
                using (Brush brush = new SolidBrush(color ?? ForeColor))
                    g.DrawString(token, Font, brush, x, y, _format);
                x += Measure(g, token);
                start = end;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // Only a press on a visible margin is passed on; a click in the text itself moves no
            // caret and selects nothing, unlike the library, where it places the caret.
            foreach (AbstractMargin margin in _leftMargins)
            {
                if (margin.IsVisible && margin.DrawingPosition.Contains(e.Location))
                {
                    margin.HandleMouseDown(e.Location, e.Button);
                    return;
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            _control.ScrollToLine(_control.FirstVisibleLine - e.Delta / 40);
        }
    }

    public abstract class AbstractMargin
    {
        protected TextArea textArea;
        protected Rectangle drawingPosition;

        protected AbstractMargin(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public Rectangle DrawingPosition
        {
            get { return drawingPosition; }
            set { drawingPosition = value; }
        }

        public virtual Size Size { get { return new Size(-1, -1); } }

        public virtual bool IsVisible { get { return true; } }

        public virtual void Paint(Graphics g, Rectangle rect) { }

        public virtual void HandleMouseDown(Point mousePos, MouseButtons mouseButtons) { }
    }

    /// <summary>The line numbers, the first left margin.</summary>
    public class GutterMargin : AbstractMargin
    {
        public GutterMargin(TextArea textArea) : base(textArea) { }

        public override Size Size
        {
            get { return new Size(TextRenderer.MeasureText("00000", textArea.Font).Width, -1); }
        }

        public override void Paint(Graphics g, Rectangle rect)
        {
            g.FillRectangle(SystemBrushes.Control, drawingPosition);
            int fontHeight = textArea.TextView.FontHeight;
            for (int line = textArea.VirtualTop.Y / fontHeight; line < textArea.Document.TotalNumberOfLines; ++line)
            {
                int y = line * fontHeight - textArea.VirtualTop.Y;
                if (y > drawingPosition.Bottom)
                    break;
                TextRenderer.DrawText(g, (line + 1).ToString(), textArea.Font, new Rectangle(drawingPosition.X, y, drawingPosition.Width, fontHeight),
                    SystemColors.GrayText, TextFormatFlags.Right);
            }
        }
    }
}

namespace ICSharpCode.TextEditor.Actions
{
    public class ConvertTabsToSpaces
    {
        /// <summary>Each tab becomes the spaces up to the next stop of four columns.</summary>
        public void Execute(TextArea textArea)
        {
            // Always the whole document, with stops fixed at four columns, where the library
            // converts the selection when there is one and takes the width from the editor's
            // properties.
            IDocument document = textArea.Document;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            int column = 0;
            foreach (char c in document.TextContent)
            {
                if (c == '\t')
                {
                    text.Append(' ', 4 - column % 4);
                    column += 4 - column % 4;
                }
                else
                {
                    text.Append(c);
                    column = c == '\n' ? 0 : column + 1;
                }
            }
            document.TextContent = text.ToString();
            textArea.Invalidate();
        }
    }
}
