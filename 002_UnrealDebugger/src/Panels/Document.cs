/*
 * Shows one source file, read-only, in a dockable text editor tab, with a debugger margin added to
 * the text area for breakpoints. Setting FileName loads the file, converts its tabs to spaces and
 * parses an outline. It also raises the document-closed and then document-opened events on the
 * shared IDE instance. Package, ClassName and FullClassName derive an identity from the path,
 * which breakpoint lookups and commands use. The constructor subscribes to IDE events that refresh
 * the font or margin, and closing the form unsubscribes them. A nested provider serves
 * syntax-highlighting definitions from embedded resources and is registered once by the static
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Document;
using WeifenLuo.WinFormsUI.Docking;
using UnrealDebugger.Panels;
using UnrealDebugger.Controls;

namespace UnrealDebugger.Panels
{
	public class Document : DockContent
	{
		private Controls.OutlineControl _outlineControl;
		private DebuggerMargin _debuggerMargin;
		private System.ComponentModel.IContainer components;
		private TextEditorControl textEditorControlDocument;

		public string FileName
		{
			get { return this.textEditorControlDocument.FileName ?? "Invalid"; }
			set
			{
				try
				{
					// Raised first so listeners drop whatever file this tab held before. If
					// loading then throws, no matching opened event follows and the error is shown
					// in a dialog.
					UnrealDebuggerIDE.Instance.RaiseDocumentClosed(this);

					this.textEditorControlDocument.LoadFile(value, true, true);

					// The editor stays read-only, so it is unlocked only while the tab-conversion
					// action edits the text.
					this.textEditorControlDocument.IsReadOnly = false;
					ConvertTabsToSpaces convertTabsToSpaces = new ConvertTabsToSpaces();
					convertTabsToSpaces.Execute(this.textEditorControlDocument.ActiveTextAreaControl.TextArea);
					this.textEditorControlDocument.IsReadOnly = true;

					this.Name = System.IO.Path.GetFileName(value);
					this.Text = System.IO.Path.GetFileName(value);

					// Each load replaces any earlier outline with a fresh one.
					_outlineControl = new Controls.OutlineControl();
					_outlineControl.ParseScript(value);

					UnrealDebuggerIDE.Instance.RaiseDocumentOpened(this);
				}
				catch (Exception ex)
				{
					ExceptionMessageBox messageBox = new ExceptionMessageBox(ex);
					messageBox.ShowDialog();
				}
			}
		}

		public Controls.OutlineControl OutlineControl
		{
			get { return _outlineControl; }
		}

		public string Package
		{
			get
			{
				// Package is the path segment just before the first "Classes" folder, matched
				// case-insensitively, and is empty if there is none. Example:
				// "C:\Game\Engine\Classes\Actor.uc" splits into C:, Game, Engine, Classes,
				// Actor.uc; i = 3 matches, giving "Engine". The loop starts at 1 so a preceding
				// segment always exists.
				string[] segments = this.FileName.Split(new char[] {'\\', '/'}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 1; i < segments.Length; ++i)
				{
					if (String.Compare(segments[i], "Classes", true) == 0)
					{
						return segments[i - 1];
					}
				}
				return "";
			}
		}

		public string ClassName
		{
			// With no file loaded, FileName yields "Invalid", so this yields "Invalid" too.
			get { return System.IO.Path.GetFileNameWithoutExtension(FileName); }
		}

		public string FullClassName
		{
			get
			{
				// Example: package "Engine" and class "Actor" give "Engine.Actor"; with no
				// package, just "Actor".
				if (this.Package.Length > 0)
					return this.Package + "." + this.ClassName;
				else
					return this.ClassName;
			}
		}

		public bool IsScriptClass
		{
			get
			{
				// Both a package folder and a ".uc" extension, compared case-insensitively, are
				// required.
				return this.Package.Length > 0 && String.Compare(System.IO.Path.GetExtension(textEditorControlDocument.FileName), ".uc", true) == 0;
			}
		}

		public TextEditorControl TextEditor
		{
			get { return textEditorControlDocument; }
		}

		public DebuggerMargin DebuggerMargin
		{
			get { return _debuggerMargin; }
		}

		/// <summary>
		/// Runs once, before the first Document is built, so the highlighting manager can find
		/// these syntax modes.
		/// </summary>
		static Document()
		{
			DocumentSyntaxModeProvider provider = new DocumentSyntaxModeProvider();
			HighlightingManager.Manager.AddSyntaxModeFileProvider(provider);
		}

		public Document()
		{
			// These handlers keep the document reachable from the IDE singleton until
			// Document_FormClosing removes them.
			UnrealDebuggerIDE.Instance.OnProjectLoaded += OnProjectLoaded;
			UnrealDebuggerIDE.Instance.OnEditorPropertiesChanged += OnEditorPropertiesChanged;
			UnrealDebuggerIDE.Instance.OnBreakpointsChanged += OnBreakpointsChanged;
			UnrealDebuggerIDE.Instance.OnDebuggerDetached += OnDebuggerDetached;

			InitializeComponent();

			this.textEditorControlDocument.IsReadOnly = true;
			this.textEditorControlDocument.IsIconBarVisible = true;
			this.textEditorControlDocument.LineViewerStyle = LineViewerStyle.FullRow;
			this.textEditorControlDocument.Font = UnrealDebuggerIDE.Instance.Project.EditorFont;

			TextArea textArea = this.textEditorControlDocument.ActiveTextAreaControl.TextArea;
			_debuggerMargin = new DebuggerMargin(this, textArea);
			// The breakpoint margin goes at position 1 among the text area's left margins.
			textArea.InsertLeftMargin(1, _debuggerMargin);

			this.DockAreas = DockAreas.Document;
		}

		protected override string GetPersistString()
		{
			// Type name and file path joined by a comma, kept by the docking library when it saves
			// the layout.
			return GetType().ToString() + "," + this.FileName;
		}

		public int GetCaretLine()
		{
			return textEditorControlDocument.ActiveTextAreaControl.Caret.Line;
		}

		public void GotoLine(int lineNo, int highlight)
		{
			// lineNo is 1-based while the caret is 0-based; values below 1 clamp to the first
			// line.
			textEditorControlDocument.ActiveTextAreaControl.Caret.Line = Math.Max(lineNo - 1, 0);
			TextArea textArea = this.textEditorControlDocument.ActiveTextAreaControl.TextArea;
			textArea.Refresh(_debuggerMargin);
		}

		public void ToggleBreakpointOnLine(int lineNo, Keys modifierKeys)
		{
			Breakpoint breakpoint = null;
			MultiMap<string,Breakpoint> breakpoints = UnrealDebuggerIDE.Instance.Project.Breakpoints;

			foreach (Breakpoint b in breakpoints[this.FullClassName.ToUpper()])
			{
				if (b.LineNo - 1 == lineNo)
				{
					breakpoint = b;
					break;
				}
			}

			if (breakpoint != null)
			{
				if ((modifierKeys & Keys.Control) == Keys.Control)
				{
					bool result = false;
					if (breakpoint.Enabled)
					{
						result = UnrealDebuggerIDE.Commands.DisconnectBreakpoint(breakpoint.ClassName, breakpoint.LineNo);
					}
					else
					{
						result = UnrealDebuggerIDE.Commands.ConnectBreakpoint(this.FullClassName, lineNo + 1);
					}
					if (result)
					{
						UnrealDebuggerIDE.Actions.EnableBreakpoint(this.FullClassName, lineNo + 1, !breakpoint.Enabled);
					}
				}
				else
				{
					UnrealDebuggerIDE.Commands.DisconnectBreakpoint(breakpoint.ClassName, breakpoint.LineNo);
				}
			}
			else
			{
				UnrealDebuggerIDE.Commands.ConnectBreakpoint(this.FullClassName, lineNo + 1);
			}
		}

		public void OnProjectLoaded(string filename)
		{
			this.textEditorControlDocument.Font = UnrealDebuggerIDE.Instance.Project.EditorFont;
		}

		public void OnEditorPropertiesChanged()
		{
			this.textEditorControlDocument.Font = UnrealDebuggerIDE.Instance.Project.EditorFont;
		}

		public void OnBreakpointsChanged(MultiMap<string, Breakpoint> breakpoints)
		{
			TextArea textArea = this.textEditorControlDocument.ActiveTextAreaControl.TextArea;
			textArea.Refresh(_debuggerMargin);
		}

		private void OnDebuggerDetached()
		{
			TextArea textArea = this.textEditorControlDocument.ActiveTextAreaControl.TextArea;
			textArea.Refresh(_debuggerMargin);
		}

		/// <summary>
		/// Mirrors the constructor's subscriptions so a closed tab no longer receives IDE events.
		/// </summary>
		private void Document_FormClosing(object sender, FormClosingEventArgs e)
		{
			UnrealDebuggerIDE.Instance.RaiseDocumentClosed(this);
		
			UnrealDebuggerIDE.Instance.OnProjectLoaded -= OnProjectLoaded;
			UnrealDebuggerIDE.Instance.OnEditorPropertiesChanged -= OnEditorPropertiesChanged;
			UnrealDebuggerIDE.Instance.OnBreakpointsChanged -= OnBreakpointsChanged;
			UnrealDebuggerIDE.Instance.OnDebuggerDetached -= OnDebuggerDetached;
		}

		private void Document_Activated(object sender, EventArgs e)
		{
			UnrealDebuggerIDE.Instance.RaiseDocumentActivated(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Document));
			this.textEditorControlDocument = new ICSharpCode.TextEditor.TextEditorControl();
			this.SuspendLayout();
			// 
			// textEditorControlDocument
			// 
			this.textEditorControlDocument.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControlDocument.IsReadOnly = false;
			this.textEditorControlDocument.Location = new System.Drawing.Point(0, 0);
			this.textEditorControlDocument.Name = "textEditorControlDocument";
			this.textEditorControlDocument.Size = new System.Drawing.Size(640, 347);
			this.textEditorControlDocument.TabIndex = 0;
			// 
			// Document
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 347);
			this.Controls.Add(this.textEditorControlDocument);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Document";
			this.Text = "Document";
			this.Activated += new System.EventHandler(this.Document_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Document_FormClosing);
			this.ResumeLayout(false);
		}

		public class DocumentSyntaxModeProvider : ISyntaxModeFileProvider
		{
			private List<SyntaxMode> syntaxModes;

			public ICollection<SyntaxMode> SyntaxModes
			{
				get { return syntaxModes; }
			}

			public DocumentSyntaxModeProvider()
			{
				Assembly assembly = typeof(Document).Assembly;

				// Without the embedded list, the provider offers no syntax modes.
				Stream stream = assembly.GetManifestResourceStream("UnrealDebugger.Resources.SyntaxModes.xml");
				if (stream != null)
				{
					syntaxModes = SyntaxMode.GetSyntaxModes(stream);
				}
				else
				{
					syntaxModes = new List<SyntaxMode>();
				}
			}

			public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
			{
				Assembly assembly = typeof(Document).Assembly;
				// The resource name is the namespace prefix plus the mode's FileName from the
				// list.
				return new XmlTextReader(assembly.GetManifestResourceStream(@"UnrealDebugger.Resources." + syntaxMode.FileName));
			}

			public void UpdateSyntaxModeList()
			{
				// resources don't change during runtime
			}
		}
	}
}
