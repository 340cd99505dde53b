/*
 * Shows a docked panel that lists the matches of one search as a tree, with one branch per open
 * document, and marks each match in the editor with a coloured block. The constructor builds a row
 * of colour buttons and picks a start colour from a static counter. It also subscribes to the
 * IDE's document open and close events. On Load the panel creates a SearchTreeModel. When a
 * document node is expanded, the model runs a TextEditorSearcher and yields one LineNode per match
 * while adding markers to that document's HighlightGroup. Selecting, double-clicking or pressing
 * Enter on a line jumps the editor there, and closing the panel clears the markers and
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using Aga.Controls.Tree;

namespace UnrealDebugger.Panels
{
	public class FindResults : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		#region Member Variables

		/// <summary>
		/// Shared by every panel and raised in OnLoad, so each new panel starts on the next colour.
		/// With seven buttons, the eighth panel sees 7 and picks 7 % 7 = 0, the first button again.
		/// </summary>
		private static int _searchCount = 0;

		private string _text = "";
		private bool _matchCase = false;
		private bool _matchWholeWordOnly = false;

		/// <summary>
		/// Kept in the order added, so an index into this list matches the colour order in the
		/// constructor.
		/// </summary>
		private List<ToolStripButton> _highlightButtons = new List<ToolStripButton>();

		/// <summary>
		/// Created in OnLoad, not in the constructor, so it stays null until the panel has loaded.
		/// </summary>
		private SearchTreeModel _model;
		#endregion

		#region Constructor

		public FindResults(string text, bool matchCase, bool matchWholeWordOnly)
		{
			InitializeComponent ();

			// Both handlers are removed again in FindResults_FormClosed, so the IDE stops calling
			// a closed panel.
			UnrealDebuggerIDE.Instance.OnDocumentOpened += OnDocumentOpened;
			UnrealDebuggerIDE.Instance.OnDocumentClosed += OnDocumentClosed;

			this.Text = text;

			// Add highlight buttons
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type11, Color.LightCoral);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type13, Color.LightGreen);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type14, Color.SkyBlue);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type12, Color.SandyBrown);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type8, Color.Khaki);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type1, Color.Pink);
			AddHighlightButton(UnrealDebugger.Properties.Resources.Type2, Color.Orchid);

			// Toggle a button based on count
			ToolStripButton button = _highlightButtons[_searchCount % _highlightButtons.Count];
			button.Checked = true;

			// The panel's icon shows the image of the selected colour button, and the click
			// handler updates it the same way.
			Icon = Icon.FromHandle(((Bitmap)button.Image).GetHicon());

			_text = text;
			_matchCase = matchCase;
			_matchWholeWordOnly = matchWholeWordOnly;

			this.Load += new EventHandler(OnLoad);
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// The colour is kept in the button's Tag, where GetHighlightColor and the click handler
		/// cast it back to Color.
		/// </summary>
		public void AddHighlightButton(Bitmap image, Color color)
		{
			ToolStripButton button = new ToolStripButton();
			button.DisplayStyle = ToolStripItemDisplayStyle.Image;
			button.Image = image;
			button.Size = new Size(23, 22);
			button.Text = color.ToString();
			button.Tag = color;
			button.Click += toolStripButtonHighlight_Click;

			_highlightButtons.Add(button);

			toolStripHighlightColor.Items.Add(button);
		}

		/// <summary>
		/// Returns the colour of the first checked button, or LightCoral if none is checked.
		/// </summary>
		public Color GetHighlightColor()
		{
			foreach(ToolStripButton button in _highlightButtons)
			{
				if (button.Checked)
					return (Color)button.Tag;
			}
			return Color.LightCoral;
		}
		#endregion

		#region Events

		public delegate void HighlightColorChangedDelegate(Color color);

		public event HighlightColorChangedDelegate OnHighlightColorChanged;
		#endregion

		#region Operations

		private void OnDocumentOpened(Document document)
		{
			_model.AddDocument(document);
		}

		private void OnDocumentClosed(Document document)
		{
			_model.RemoveDocument(document);
		}

		/// <summary>
		/// The search runs here rather than in the constructor, so it uses the colour checked there
		/// and the counter moves on only once a panel has loaded.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			// Initialize tree
			_model = new SearchTreeModel(_text, _matchCase, _matchWholeWordOnly, GetHighlightColor());
			_searchCount++;

			treeViewFindResults.BeginUpdate();
			treeViewFindResults.Model = _model;
			treeViewFindResults.EndUpdate();

			// Expand the current document first
			if (treeViewFindResults.Root.Children.Count > 0)
			{
				// Only the first root node whose document has focus is opened; the break stops the
				// scan there. If no document matches, the tree just takes focus.
				foreach(TreeNodeAdv node in treeViewFindResults.Root.Children)
				{
					DocumentNode d = node.Tag as DocumentNode;
					if (d != null && d.Document == UnrealDebuggerIDE.Instance.GetDocumentWithFocus())
					{
						// LoadOnDemand is set on the tree, so expanding the node asks the model's
						// GetChildren for its children, which runs the search and adds the
						// markers.
						node.Expand(true);
						if (node.Children.Count > 0)
						{
							LineNode l = node.Children[0].Tag as LineNode;

							treeViewFindResults.SelectedNode = node.Children[0];
							treeViewFindResults.ScrollTo(treeViewFindResults.SelectedNode);

							if (l != null)
								l.GotoLine();

							FocusResults();
						}
						break;
					}
				}
				FocusResults();
			}
		}

		internal void ExpandAll()
		{
			treeViewFindResults.ExpandAll();
		}

		/// <summary>
		/// Each selected node that is a LineNode jumps its document to its line in turn; document
		/// nodes are skipped.
		/// </summary>
		internal void GotoLine()
		{
			foreach (TreeNodeAdv node in treeViewFindResults.SelectedNodes)
			{
				LineNode line = node.Tag as LineNode;
				if (line != null)
				{
					line.GotoLine();
				}
			}
		}

		internal void FocusResults()
		{
			treeViewFindResults.Focus();
		}
		#endregion

		#region Components and Designer generated code

		private System.ComponentModel.IContainer components = null;
		private Aga.Controls.Tree.TreeViewAdv treeViewFindResults;
		private Aga.Controls.Tree.TreeColumn treeColumnResult;
		private Aga.Controls.Tree.TreeColumn treeColumnLine;
		private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxText;
		private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxLine;
		private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon;
		private System.Windows.Forms.ToolStrip toolStripHighlightColor;
		private System.Windows.Forms.ToolStripLabel toolStripLabelHighlightColor;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.treeViewFindResults = new Aga.Controls.Tree.TreeViewAdv();
			this.treeColumnResult = new Aga.Controls.Tree.TreeColumn();
			this.treeColumnLine = new Aga.Controls.Tree.TreeColumn();
			this.nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.nodeTextBoxText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeIntegerTextBoxLine = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
			this.toolStripHighlightColor = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelHighlightColor = new System.Windows.Forms.ToolStripLabel();
			this.toolStripHighlightColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewFindResults
			// 
			this.treeViewFindResults.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewFindResults.Columns.Add(this.treeColumnResult);
			this.treeViewFindResults.Columns.Add(this.treeColumnLine);
			this.treeViewFindResults.DefaultToolTipProvider = null;
			this.treeViewFindResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFindResults.DragDropMarkColor = System.Drawing.Color.Black;
			this.treeViewFindResults.FullRowSelect = true;
			this.treeViewFindResults.LineColor = System.Drawing.SystemColors.ControlDark;
			this.treeViewFindResults.LoadOnDemand = true;
			this.treeViewFindResults.Location = new System.Drawing.Point(0, 25);
			this.treeViewFindResults.Model = null;
			this.treeViewFindResults.Name = "treeViewFindResults";
			this.treeViewFindResults.NodeControls.Add(this.nodeIcon);
			this.treeViewFindResults.NodeControls.Add(this.nodeTextBoxText);
			this.treeViewFindResults.NodeControls.Add(this.nodeIntegerTextBoxLine);
			this.treeViewFindResults.SelectedNode = null;
			this.treeViewFindResults.Size = new System.Drawing.Size(605, 280);
			this.treeViewFindResults.TabIndex = 0;
			this.treeViewFindResults.UseColumns = true;
			this.treeViewFindResults.SelectionChanged += new System.EventHandler(this.treeViewFindResults_SelectionChanged);
			this.treeViewFindResults.DoubleClick += new System.EventHandler(this.treeViewFindResults_DoubleClick);
			this.treeViewFindResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewFindResults_KeyDown);
			// 
			// treeColumnResult
			// 
			this.treeColumnResult.Header = "";
			this.treeColumnResult.MinColumnWidth = 200;
			this.treeColumnResult.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColumnResult.TooltipText = null;
			this.treeColumnResult.Width = 400;
			// 
			// treeColumnLine
			// 
			this.treeColumnLine.Header = "Line";
			this.treeColumnLine.MinColumnWidth = 50;
			this.treeColumnLine.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColumnLine.TooltipText = null;
			// 
			// nodeIcon
			// 
			this.nodeIcon.DataPropertyName = "Icon";
			this.nodeIcon.LeftMargin = 1;
			this.nodeIcon.ParentColumn = this.treeColumnResult;
			this.nodeIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBoxText
			// 
			this.nodeTextBoxText.DataPropertyName = "Text";
			this.nodeTextBoxText.IncrementalSearchEnabled = true;
			this.nodeTextBoxText.LeftMargin = 3;
			this.nodeTextBoxText.ParentColumn = this.treeColumnResult;
			// 
			// nodeIntegerTextBoxLine
			// 
			this.nodeIntegerTextBoxLine.DataPropertyName = "Line";
			this.nodeIntegerTextBoxLine.IncrementalSearchEnabled = true;
			this.nodeIntegerTextBoxLine.LeftMargin = 3;
			this.nodeIntegerTextBoxLine.ParentColumn = this.treeColumnLine;
			// 
			// toolStripHighlightColor
			// 
			this.toolStripHighlightColor.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripHighlightColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelHighlightColor});
			this.toolStripHighlightColor.Location = new System.Drawing.Point(0, 0);
			this.toolStripHighlightColor.Name = "toolStripHighlightColor";
			this.toolStripHighlightColor.Size = new System.Drawing.Size(605, 25);
			this.toolStripHighlightColor.TabIndex = 1;
			// 
			// toolStripLabelHighlightColor
			// 
			this.toolStripLabelHighlightColor.Name = "toolStripLabelHighlightColor";
			this.toolStripLabelHighlightColor.Size = new System.Drawing.Size(92, 22);
			this.toolStripLabelHighlightColor.Text = "Highlight Color:";
			// 
			// FindResults
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(605, 305);
			this.Controls.Add(this.treeViewFindResults);
			this.Controls.Add(this.toolStripHighlightColor);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FindResults";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindResults_FormClosed);
			this.toolStripHighlightColor.ResumeLayout(false);
			this.toolStripHighlightColor.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Enter jumps to the selected lines, as a double-click does.
		/// </summary>
		private void treeViewFindResults_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				GotoLine();
			}
		}

		private void treeViewFindResults_DoubleClick(object sender, EventArgs e)
		{
			GotoLine();
		}

		/// <summary>
		/// After the jump the tree takes focus back, so arrow keys keep moving through the results.
		/// </summary>
		private void treeViewFindResults_SelectionChanged(object sender, EventArgs e)
		{
			GotoLine();
			FocusResults();
		}

		/// <summary>
		/// The model recolours all existing markers and stores the colour for later searches, then
		/// OnHighlightColorChanged passes the colour on.
		/// </summary>
		private void toolStripButtonHighlight_Click(object sender, EventArgs e)
		{
			ToolStripButton button = sender as ToolStripButton;
			if (button != null)
			{
				Icon = Icon.FromHandle(((Bitmap)button.Image).GetHicon());
				_model.ChangeHighlightColor((Color)button.Tag);
				OnHighlightColorChanged((Color)button.Tag);
			
			}
			// Only the clicked button stays checked; the label item is not a ToolStripButton and
			// is skipped.
			foreach (ToolStripItem item in toolStripHighlightColor.Items)
			{
				ToolStripButton otherButton = item as ToolStripButton;
				if (otherButton != null)
				{
					otherButton.Checked = item == button;
				}
			}
		}

		/// <summary>
		/// Markers are cleared before unsubscribing, so the editors keep no highlights from this
		/// search.
		/// </summary>
		private void FindResults_FormClosed(object sender, FormClosedEventArgs e)
		{
			_model.ClearHighlights();
			UnrealDebuggerIDE.Instance.OnDocumentOpened -= OnDocumentOpened;
			UnrealDebuggerIDE.Instance.OnDocumentClosed -= OnDocumentClosed;
		}
		#endregion

		#region DocumentNode

		/// <summary>
		/// Root-level tree node for one open document; the tree's node controls read its Icon and
		/// Text properties by name.
		/// </summary>
		public class DocumentNode
		{
			#region Member Variables

			private Document _document;
			#endregion

			#region Constructor

			public DocumentNode()
			{
			}

			public DocumentNode(Document document)
			{
				_document = document;
			}
			#endregion

			#region Icons

			static protected Image _file;
			static protected Image _script;

			/// <summary>
			/// Loads the two embedded images once, and every DocumentNode shares them.
			/// </summary>
			static DocumentNode()
			{
				Stream myStream = null;
				System.Reflection.Assembly myAssembly = typeof(DocumentNode).Assembly;

				myStream = myAssembly.GetManifestResourceStream("UnrealDebugger.Resources.File.png");
				_file = Image.FromStream(myStream);

				myStream = myAssembly.GetManifestResourceStream("UnrealDebugger.Resources.Script.png");
				_script = Image.FromStream(myStream);
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Compares the extension ignoring case, so "Pawn.UC" and "Macros.uci" both count. A
			/// node with no document returns false.
			/// </summary>
			public bool IsUnrealFile()
			{
				if (Document != null)
				{
					string extension = Path.GetExtension(Document.FileName);
					return string.Compare(extension, ".uc", true) == 0 || string.Compare(extension, ".uci", true) == 0;
				}
				return false;
			}
			#endregion

			#region Properties

			public Document Document
			{
				get { return _document; }
			}

			public Image Icon
			{
				get
				{
					if (IsUnrealFile())
						return _script;
					else
						return _file;
				}
			}

			/// <summary>
			/// Holds the markers added for this document's matches, so they can be recoloured or
			/// cleared together.
			/// </summary>
			public HighlightGroup HighlightGroup { get; set;}

			public string Text
			{
				get
				{
					if (_document == null)
						return "Error";
					return Path.GetFileName(_document.FileName);
				}
			}
			#endregion
		}
		#endregion

		#region LineNode

		/// <summary>
		/// Stores only the character offset of a match; Line and Text are worked out from the
		/// editor's document each time they are read.
		/// </summary>
		public class LineNode
		{
			#region Member Variables

			private Document _document;
			private int _offset;
			#endregion

			#region Constructor

			public LineNode()
			{
			}

			public LineNode(Document document, int offset)
			{
				_document = document;
				_offset = offset;
			}
			#endregion

			#region Public Methods

			public void GotoLine()
			{
				if (_document != null)
				{
					_document.Show();
					_document.GotoLine(Line, 0);
				}
			}
			#endregion

			#region Properties

			public string Text
			{
				get
				{
					IDocument document = _document.TextEditor.Document;
					if (document != null)
					{
						// Line is 1-based, so Line - 1 turns it back into the zero-based index
						// GetLineAsString takes. Leading spaces and tabs are trimmed for display.
						return TextUtilities.GetLineAsString(document, Line - 1).TrimStart(new char[] { ' ', '\t' });
					}
					return "Error";
				}
			}

			public int Line
			{
				get
				{
					IDocument document = _document.TextEditor.Document;
					if (document != null)
					{
						// OffsetToPosition gives a zero-based line, so a match on the third line
						// yields 2 + 1 = 3.
						return document.OffsetToPosition(_offset).Line + 1;
					}
					return 0;
				}
			}
			#endregion
		}
		#endregion

		#region DocumentNodeComparer

		/// <summary>
		/// Orders by displayed file name, ignoring case; AddDocument uses it for its binary search.
		/// </summary>
		public class DocumentNodeComparer : IComparer<DocumentNode>
		{
			public int Compare(DocumentNode a, DocumentNode b)
			{
                return string.Compare(a.Text, b.Text, true);
			}
		}
		#endregion

		#region SearchTreeModel

		/// <summary>
		/// Supplies the tree's contents. _nodes collects the document nodes so that colour changes
		/// and clearing reach every document's markers.
		/// </summary>
		public class SearchTreeModel : TreeModelBase
		{
			#region Member Variables

			private string _text = "";
			private bool _matchCase = false;
			private bool _matchWholeWordOnly = false;

			private Color _color = Color.LemonChiffon;
			private List<DocumentNode> _nodes = new List<DocumentNode>();
			#endregion

			#region Constructor

			public SearchTreeModel(string text, bool matchCase, bool matchWholeWordOnly, Color color)
			{
				_text = text;
				_matchCase = matchCase;
				_matchWholeWordOnly = matchWholeWordOnly;

				_color = color;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// An empty path means the root, whose children are the open documents. The children of
			/// a document node are its matches.
			/// </summary>
			public override System.Collections.IEnumerable GetChildren(TreePath treePath)
			{
				if (treePath.FullPath.Length == 0)
				{
					List<Document> documents = UnrealDebuggerIDE.Instance.GetOpenDocuments();
					// Sorted by full file name, ignoring case.
					documents.Sort(delegate(Document a, Document b)
					{
						return string.Compare(a.FileName, b.FileName, true);
					});
					foreach (Document document in documents)
					{
						DocumentNode node = new DocumentNode(document);
						// Each document gets its own HighlightGroup over its editor, and the
						// search below fills it.
						node.HighlightGroup = new HighlightGroup(node.Document.TextEditor);
						_nodes.Add(node);

						yield return node;
					}
				}
				else if (treePath.LastNode is DocumentNode)
				{
					DocumentNode node = treePath.LastNode as DocumentNode;

					IDocument document = node.Document.TextEditor.Document;
					TextEditorSearcher searcher = new TextEditorSearcher();
					searcher.Document = document;
					searcher.LookFor = _text;
					searcher.MatchCase = _matchCase;
					searcher.MatchWholeWordOnly = _matchWholeWordOnly;

					bool restart = false;
					int startIndex = 0;
					int matchCount = 0;

					TextRange range = searcher.FindNext(startIndex, false, out restart);
					// The loop ends when FindNext finds nothing or reports that it wrapped to the
					// start, so each match is yielded once. With "foo" at offsets 10 and 40, the
					// search restarts from 13, then from 43, and then wraps.
					while (range != null && restart == false)
					{
						startIndex = range.Offset + range.Length;

						matchCount++;

						// Uses the model's current colour with black text.
						TextMarker highlighter = new TextMarker(range.Offset, range.Length, TextMarkerType.SolidBlock, _color, Color.Black);
						node.HighlightGroup.AddMarker(highlighter);

						// GetChildren is an iterator, so each marker is added only as the tree
						// takes the next result.
						yield return new LineNode(node.Document, range.Offset);

						range = searcher.FindNext(startIndex, false, out restart);
					}
				}
			}

			/// <summary>
			/// Only match lines are leaves; document nodes can be expanded.
			/// </summary>
			public override bool IsLeaf(TreePath treePath)
			{
				return treePath.LastNode is LineNode;
			}

			// Add documents sorted
			public void AddDocument(Document document)
			{
				DocumentNode node = new DocumentNode(document);
				node.HighlightGroup = new HighlightGroup(node.Document.TextEditor);

				// BinarySearch needs _nodes kept sorted by this comparer. A negative result is the
				// complement of the insertion point, e.g. -3 means index 2. An equal name is
				// inserted at the place of the one found, so the list stays sorted.
				int index = _nodes.BinarySearch(node, new DocumentNodeComparer());
				if (index < 0)
				{
					index = ~index;
				}
				// The existing comment above covers the search; this insert keeps _nodes sorted by
				// that comparer.
				_nodes.Insert(index, node);

				// An empty path with one index tells the tree that the new node sits at that
				// position under the root.
				TreePath path = TreePath.Empty;
				int[] indices = new int[] { index };

				OnNodesInserted(new TreeModelEventArgs(path, indices, new object[]{ node }));
			}

			/// <summary>
			/// Rebuilds the list without the nodes for this document, then reports the removed ones
			/// to the tree as children of the root.
			/// </summary>
			public void RemoveDocument(Document document)
			{
				List<DocumentNode> nodes = new List<DocumentNode>();
				List<object> removedNodes = new List<object>();
				foreach (DocumentNode node in _nodes)
				{
					if (node.Document == document)
					{
						removedNodes.Add(node);
					}
					else
					{
						nodes.Add(node);
					}
				}
				_nodes = nodes;

				OnNodesRemoved(new TreeModelEventArgs(TreePath.Empty, removedNodes.ToArray()));
			}

			/// <summary>
			/// Stores the colour for matches found later and recolours the markers already placed.
			/// </summary>
			public void ChangeHighlightColor(Color color)
			{
				_color = color;

				foreach (DocumentNode node in _nodes)
				{
					node.HighlightGroup.ChangeColor(color);
				}
			}
			public void ClearHighlights()
			{
				foreach (DocumentNode node in _nodes)
				{
					node.HighlightGroup.ClearMarkers();
				}
			}
			#endregion
		}
		#endregion
	}

	#region TextRange (backport C# 3.0 Segment to C#2.0)

	/// <summary>
	/// Segment type returned by TextEditorSearcher.FindNext. The constructor sets the protected
	/// offset and length fields of AbstractSegment, which GetChildren reads back through Offset and
	/// Length.
	/// </summary>
	public class TextRange : AbstractSegment
	{
		private IDocument _document;

		public TextRange(IDocument document, int offset, int length)
		{
			_document = document;

			this.offset = offset;
			this.length = length;
		}
	}
	#endregion
}
