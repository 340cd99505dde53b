using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ICSharpCode.TextEditor;
using UnrealDebugger.Panels;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace UnrealDebugger.Tests
{
    /// <summary>One test a job, driven through the calls of the engine and the window they start.</summary>
    public class DebuggerJobTests
    {
        [Fact]
        public void ShowDllFormOpensTheWindowWithItsPanelsDocked()
        {
            DebuggerInterface.ShowDllForm();

            Assert.True(Engine.Ui(() => Engine.IDE.Visible));
            Assert.Equal(DockState.DockLeft, Engine.Ui(() => Engine.Panel<ExplorerPanel>().DockState));
            Assert.Equal(DockState.DockBottom, Engine.Ui(() => Engine.Panel<CommandPanel>().DockState));
        }

        [Fact]
        public void AddLineToLogWritesATimestampedLine()
        {
            DebuggerInterface.AddLineToLog("hello engine");

            string log = Engine.Ui(() => Engine.Find<TextEditorControl>(Engine.Panel<CommandPanel>()).Document.TextContent);
            Assert.Matches(new Regex(@"(^|\n)\[\d{1,2}:\d\d:\d\d\]  hello engine\n"), log);
        }

        [Fact]
        public void ACommandTypedWithEnterReachesTheEngine()
        {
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

            Assert.Equal(Path.Combine(Engine.Source, "Engine", "Classes", "Actor.uc"), Engine.Ui(() => document.FileName));
            Assert.True(Engine.Ui(() => document.TextEditor.IsReadOnly));
            Assert.Contains(document, Engine.Ui(() => Engine.IDE.GetOpenDocuments()));
            string text = Engine.Ui(() => document.TextEditor.Document.TextContent);
            Assert.DoesNotContain("\t", text);
            Assert.Contains("\n    native;\n", text);
            TreeView outline = Engine.Ui(() => document.OutlineControl.Controls.OfType<TreeView>().Single());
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
            TreeNodeAdv udk = Engine.Ui(() => tree.Root.Children.Single());
            Assert.Equal(new[] { "Core", "Engine", "Other" }, Engine.Ui(() => udk.Children.Select(n => ((ExplorerPanel.BaseNode)n.Tag).Text).OrderBy(t => t).ToArray()));
            TreeNodeAdv engine = Engine.Ui(() => udk.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Engine"));
            Assert.True(Engine.Ui(() => ((ExplorerPanel.FolderNode)engine.Tag).IsUnrealPackage()));

            TreeNodeAdv pawn = Engine.Ui(() =>
            {
                engine.Expand();
                TreeNodeAdv classes = engine.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Classes");
                classes.Expand();
                return classes.Children.Single(n => ((ExplorerPanel.BaseNode)n.Tag).Text == "Pawn.uc");
            });
            Assert.Equal("1K", Engine.Ui(() => ((ExplorerPanel.FileNode)pawn.Tag).Size));

            Engine.Ui(() =>
            {
                tree.SelectedNode = pawn;
                Engine.Raise(tree, "OnDoubleClick", EventArgs.Empty);
            });

            string file = Path.Combine(Engine.Source, "Engine", "Classes", "Pawn.uc");
            Assert.Contains(Engine.Ui(() => Engine.IDE.GetOpenDocuments().Select(d => d.FileName).ToList()), f => f == file);
            Assert.Equal(file, Engine.Ui(() => explorer.RecentFiles[0]));
        }

        [Fact]
        public void AClassWhoseFileCannotBeReadShowsTheError()
        {
            File.Delete(Path.Combine(Engine.Source, "Engine", "Classes", "Gone.uc"));

            DebuggerInterface.EditorLoadClass("Engine.Gone");

            Assert.Contains("Gone.uc", Engine.CloseExceptionMessageBox());
            Assert.DoesNotContain(Engine.Ui(() => Engine.IDE.GetOpenDocuments()), d => d.ClassName == "Gone");
        }
    }
}
