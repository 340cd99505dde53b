/*
 * Exercises the debugger window through DebuggerInterface's static calls and the Engine test
 * helper, then checks the panels, the log, the documents, the watches, the call stack, the
 * breakpoints and the saved project. xUnit makes a fresh instance for each test, and its
 * constructor calls Engine.Start first. Most control reads and changes are wrapped in Engine.Ui,
 * and commands meant for the engine are checked through Engine.LastReceived. A class name such as
 * Engine.Actor maps to Engine.Source/Engine/Classes/Actor.uc. Editor caret lines are zero-based
 * and engine lines are one-based, as the go-to-line, margin and find tests show.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ICSharpCode.TextEditor;
using UnrealDebugger.Panels;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace UnrealDebugger.Tests
{
    /// <summary>What the debugger offers, driven through the calls of the engine and the window they start.</summary>
    public class DebuggerJobTests
    {
        public DebuggerJobTests() { Engine.Start(); }

        [Fact]
        public void ShowDllFormOpensTheWindowWithItsPanelsDocked()
        {
            // Hidden first, so the assertion shows that ShowDllForm brings the window back rather
            // than just finding it already open.
            Engine.Ui(() => Engine.IDE.Hide());
            DebuggerInterface.ShowDllForm();

            Assert.True(Engine.Ui(() => Engine.IDE.Visible));
            Assert.Equal(DockState.DockLeft, Engine.Ui(() => Engine.Panel<ExplorerPanel>().DockState));
            Assert.Equal(DockState.DockBottom, Engine.Ui(() => Engine.Panel<CommandPanel>().DockState));
        }

        [Fact]
        public void AddLineToLogWritesATimestampedLine()
        {
            // The log is the text editor inside the command panel.
            TextEditorControl log = Engine.Ui(() => Engine.Find<TextEditorControl>(Engine.Panel<CommandPanel>()));
            DebuggerInterface.AddLineToLog("first line");
            // As a click on the log's first line does; the next line still goes at the end.
            Engine.Ui(() => log.ActiveTextAreaControl.Caret.Line = 0);
            DebuggerInterface.AddLineToLog("hello engine");

            // Each line is the time in brackets (a one- or two-digit hour), two spaces, the text
            // and a newline. The pattern is anchored at $, so "hello engine" must come last, right
            // after "first line", even though the caret was moved.
            Assert.Matches(new Regex(@"(^|\n)\[\d{1,2}:\d\d:\d\d\]  first line\n\[\d{1,2}:\d\d:\d\d\]  hello engine\n$"), Engine.Ui(() => log.Document.TextContent));
        }

        [Fact]
        public void ACommandTypedWithEnterReachesTheEngine()
        {
            // The command box is the only TextBox in the command panel's only Panel; Single throws
            // if that layout gains another one.
            TextBox box = Engine.Panel<CommandPanel>().Controls.OfType<Panel>().Single().Controls.OfType<TextBox>().Single();
            Engine.Ui(() =>
            {
                box.Text = "stepover";
                Engine.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
            });

            Assert.Equal("stepover", Engine.LastReceived);
            Assert.Equal("", Engine.Ui(() => box.Text));
        }

        [Fact]
        public void EditorLoadClassOpensTheClassAsAReadOnlyDocument()
        {
            Document document = Engine.LoadClass("Engine.Actor");

            // The dotted name splits into package and class: Engine.Actor goes to
            // Engine.Source/Engine/Classes/Actor.uc.
            Assert.Equal(Path.Combine(Engine.Source, "Engine", "Classes", "Actor.uc"), Engine.Ui(() => document.FileName));
            Assert.True(Engine.Ui(() => document.TextEditor.IsReadOnly));
            Assert.Contains(document, Engine.Ui(() => Engine.IDE.GetOpenDocuments()));
            string text = Engine.Ui(() => document.TextEditor.Document.TextContent);
            // The loaded text holds no tab characters, and the native line is indented with four
            // spaces.
            Assert.DoesNotContain("\t", text);
            Assert.Contains("\n    native;\n", text);
            TreeView outline = Engine.Ui(() => document.OutlineControl.Controls.OfType<TreeView>().Single());
            // The outline's first node names the class and its parent class.
            Assert.Equal("Actor extends Object", Engine.Ui(() => outline.Nodes[0].Text));
        }

        [Fact]
        public void EditorGotoLineMovesTheCaretAndSetsTheActiveLine()
        {
            Document document = Engine.LoadClass("Engine.Actor");

            DebuggerInterface.EditorGotoLine(12, 1);

            Assert.Equal(11, Engine.Ui(() => document.GetCaretLine()));
            Assert.Equal(12, Engine.Ui(() => Engine.IDE.ActiveLine));
            Assert.Same(document, Engine.Ui(() => Engine.IDE.ActiveDocument));
        }

        [Fact]
        public void ExplorerShowsTheSourceFolderAndOpensAFileOnDoubleClick()
        {
            ExplorerPanel explorer = Engine.Panel<ExplorerPanel>();
            TreeViewAdv tree = Engine.Find<TreeViewAdv>(explorer);
            // The explorer tree has a single top node, whose children are the package folders.
            // They are sorted before the comparison, so the tree's own order is not checked.
            TreeNodeAdv udk = Engine.Ui(() => tree.Root.Children.Single());
            Assert.Equal(new[] { "Core", "Engine", "Other" }, Engine.Ui(() => udk.Children.Select(n => ((ExplorerPanel.BaseNode)n.Tag).Text).OrderBy(t => t).ToArray()));
            TreeNodeAdv engine = Engine.Ui(() => udk.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Engine"));
            Assert.True(Engine.Ui(() => ((ExplorerPanel.FolderNode)engine.Tag).IsUnrealPackage()));

            TreeNodeAdv pawn = Engine.Ui(() =>
            {
                // In the tree stub, Expand reads a node's children from the model the first time,
                // so Children is empty until each level is expanded.
                engine.Expand();
                TreeNodeAdv classes = engine.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Classes");
                classes.Expand();
                return classes.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Pawn.uc");
            });
            Assert.Equal("1K", Engine.Ui(() => ((ExplorerPanel.FileNode)pawn.Tag).Size));

            Engine.Ui(() =>
            {
                tree.SelectedNode = pawn;
                // Double-clicking the selected file opens it and puts its path first in
                // RecentFiles.
                Engine.Raise(tree, "OnDoubleClick", EventArgs.Empty);
            });

            string file = Path.Combine(Engine.Source, "Engine", "Classes", "Pawn.uc");
            Assert.Contains(Engine.Ui(() => Engine.IDE.GetOpenDocuments().Select(d => d.FileName).ToList()), f => f == file);
            Assert.Equal(file, Engine.Ui(() => explorer.RecentFiles[0]));
        }

        [Fact]
        public void AClassWhoseFileCannotBeReadShowsTheError()
        {
            // The class file is deleted first, so loading the class fails. The text that
            // Engine.CloseExceptionMessageBox returns must name the file, and no document opens
            // for the class.
            File.Delete(Path.Combine(Engine.Source, "Engine", "Classes", "Gone.uc"));

            DebuggerInterface.EditorLoadClass("Engine.Gone");

            Assert.Contains("Gone.uc", Engine.CloseExceptionMessageBox());
            Assert.DoesNotContain(Engine.Ui(() => Engine.IDE.GetOpenDocuments()), d => d.ClassName == "Gone");
        }
    
        public static void ClickMargin(Document document, int line)
        {
            TextArea textArea = document.TextEditor.ActiveTextAreaControl.TextArea;
            int y = line * textArea.TextView.FontHeight - textArea.VirtualTop.Y + 1;
            document.DebuggerMargin.HandleMouseDown(new Point(5, y), MouseButtons.Left);
        }

        [Fact]
        public void AMarginClickSetsABreakpointAndAnotherRemovesIt()
        {
            Document document = Engine.LoadClass("Engine.Pawn");
            // Breakpoints are keyed by the upper-cased class name. Clearing them first lets Single
            // below find only this test's breakpoint.
            Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.PAWN"].Clear());

            Engine.Ui(() => ClickMargin(document, 2));

            Assert.Equal("addbreakpoint Engine.Pawn 3", Engine.LastReceived);
            Breakpoint breakpoint = Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.PAWN"].Single());
            Assert.Equal(3, breakpoint.LineNo);
            Assert.True(breakpoint.Enabled && breakpoint.Healthy);

            // A click on a line that already holds a breakpoint removes it and tells the engine
            // so.
            Engine.Ui(() => ClickMargin(document, 2));

            Assert.Equal("removebreakpoint Engine.Pawn 3", Engine.LastReceived);
            Assert.Empty(Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.PAWN"]));
        }

        [Fact]
        public void TheCallStackShowsTheEnginesEntriesFirstOnTop()
        {
            // The entry added before CallStackClear must be gone. The later entries keep the order
            // they were added in, the first one on top.
            DebuggerInterface.CallStackAdd("Old.Entry");
            DebuggerInterface.CallStackClear();
            DebuggerInterface.CallStackAdd("Engine.Pawn.Tick");
            DebuggerInterface.CallStackAdd("Engine.Actor.TakeDamage");

            ListBox entries = Engine.Find<ListBox>(Engine.Panel<CallStackPanel>());
            Assert.Equal(new[] { "Engine.Pawn.Tick", "Engine.Actor.TakeDamage" }, Engine.Ui(() => entries.Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void WatchesShowEachListWithChildrenUnderTheirParent()
        {
            // LockList and UnlockList bracket the additions to list 1. AddAWatch returns an id
            // that a later call passes as its parent, and parent 0 adds the watch at the top of
            // the list.
            DebuggerInterface.LockList(1);
            int self = DebuggerInterface.AddAWatch(1, 0, "Self", "Pawn_0");
            DebuggerInterface.AddAWatch(1, self, "Health", "100");
            DebuggerInterface.AddAWatch(1, 0, "Level", "None");
            DebuggerInterface.UnlockList(1);

            TreeView tree = Engine.Find<TreeView>(Engine.Panel<WatchPanel>());
            // List 1 is the tree's second top node, and each watch shows as "name = value".
            TreeNode global = Engine.Ui(() => tree.Nodes[1]);
            Assert.Equal(new[] { "Self = Pawn_0", "Level = None" }, Engine.Ui(() => global.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            Assert.Equal("Health = 100", Engine.Ui(() => global.Nodes[0].Nodes.Cast<TreeNode>().Single().Text));

            DebuggerInterface.ClearAWatch(1);
            // ClearAWatch empties the list's children while the list's own node stays in the tree.
            Assert.Equal(0, Engine.Ui(() => global.Nodes.Count));
        }

        [Fact]
        public void FindInDocumentsListsAndHighlightsMatchesAndGoesToALine()
        {
            Document document = Engine.LoadClass("Engine.Actor");
            // The find box is the only TextBox in the window's only FlowLayoutPanel.
            TextBox text = Engine.Ui(() => Engine.IDE.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().Single());
            Engine.Ui(() =>
            {
                text.Text = "health";
                Engine.Raise(text, "OnKeyDown", new KeyEventArgs(Keys.Return));
            });

            // The newest FindResults content is taken, in case an earlier search left another one
            // docked.
            FindResults results = Engine.Ui(() => Engine.DockPanel.Contents.OfType<FindResults>().Last());
            TreeViewAdv tree = Engine.Find<TreeViewAdv>(results);
            TreeNodeAdv node = Engine.Ui(() => tree.Root.Children.Single(n => ((FindResults.DocumentNode)n.Tag).Document == document));
            int[] lines = Engine.Ui(() =>
            {
                node.Expand();
                return node.Children.Select(n => ((FindResults.LineNode)n.Tag).Line).ToArray();
            });
            // Four matches give four highlight markers in the document. The listed lines are
            // one-based, as the double-click below shows.
            Assert.Equal(new[] { 7, 12, 17, 22 }, lines);
            Assert.Equal(4, Engine.Ui(() => document.TextEditor.Document.MarkerStrategy.TextMarkers.Count()));

            Engine.Ui(() =>
            {
                tree.SelectedNode = node.Children[2];
                Engine.Raise(tree, "OnDoubleClick", EventArgs.Empty);
            });
            Assert.Equal(16, Engine.Ui(() => document.GetCaretLine()));
            Engine.Ui(() => results.Close());
        }

        [Fact]
        public void TheProjectAndRecentFilesAreBackAfterARestart()
        {
            Document document = Engine.Open(Path.Combine("Engine", "Classes", "Actor.uc"));
            DebuggerInterface.AddBreakpoint("Engine.Actor", 9);
            Engine.Ui(() => Engine.IDE.Project.EditorFont = new Font(FontFamily.GenericMonospace, 11.0f));
            UnrealDebuggerIDE closed = Engine.IDE;

            // Close runs through Invoke on the thread that owns the window. ShowDllForm then
            // builds a new window, which must restore the saved state.
            closed.Invoke(new MethodInvoker(closed.Close));
            DebuggerInterface.ShowDllForm();

            Assert.NotSame(closed, Engine.IDE);
            Assert.True(File.Exists(Path.Combine(Engine.Data, "Project.xml")));
            Assert.Contains(Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.ACTOR"]), b => b.LineNo == 9);
            Assert.Equal(11.0f, Engine.Ui(() => Engine.IDE.Project.EditorFont.Size));
            Assert.Equal(Engine.Source, Engine.Ui(() => Engine.IDE.Project.SourcePath));
            Assert.Equal(document.FileName, Engine.Ui(() => Engine.Panel<ExplorerPanel>().RecentFiles[0]));
        }
    }
}
