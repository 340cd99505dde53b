/*
 * Tests of the rules the debugger's features rest on, each driving the debugger window through
 * Engine and checking what it shows, keeps or sends. Every call that touches the window goes
 * through Engine.Ui, so it runs on the window's thread after the queued calls and the engine's
 * queued answers. All tests share one debugger instance, its project, its open documents and
 * Engine.Received, so a test clears the state it reads and puts back the callback it removes.
 * Scripts are written into Engine.Source, and the expected line numbers are traced from those
 * texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ICSharpCode.TextEditor.Document;
using UnrealDebugger.Panels;
using Xunit;

namespace UnrealDebugger.Tests
{
    /// <summary>The rules that the debugger's features rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Runs Engine's static setup before the first test of this class, whichever test that is.
        /// </summary>
        public RuleTests() { Engine.Start(); }

        /// <summary>
        /// The key is the class name in upper case; gives null when no breakpoint is listed, and
        /// throws if more than one is.
        /// </summary>
        private static Breakpoint PawnBreakpoint()
        {
            return Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.PAWN"].SingleOrDefault());
        }

        [Fact]
        public void ToggleBreakpointOnLineWithTheEnginesAnswers()
        {
            Document document = Engine.LoadClass("Engine.Pawn");
            // Clears what earlier tests left on Pawn, so the single-breakpoint checks below start
            // from an empty list.
            Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.PAWN"].Clear());

            Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.None));
            Assert.True(PawnBreakpoint().Enabled && PawnBreakpoint().Healthy);

            // Ctrl-click disables at once; the engine's removal then leaves it, not held.
            Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.Control));
            // The Ctrl-click sends removebreakpoint, and the engine's answer keeps the breakpoint
            // listed, both disabled and unhealthy.
            Assert.Equal("removebreakpoint Engine.Pawn 4", Engine.LastReceived);
            Assert.False(PawnBreakpoint().Enabled);
            Assert.False(PawnBreakpoint().Healthy);

            // A second Ctrl-click re-enables the breakpoint, which sends addbreakpoint again for
            // the same line.
            Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.Control));
            Assert.Equal("addbreakpoint Engine.Pawn 4", Engine.LastReceived);
            Assert.True(PawnBreakpoint().Enabled && PawnBreakpoint().Healthy);

            // A plain click on a disabled breakpoint removes it.
            Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.Control));
            // The Ctrl-click before this line disables the breakpoint. This plain click then drops
            // it from the list.
            Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.None));
            Assert.Null(PawnBreakpoint());

            // Without an engine nothing is sent and nothing changes.
            DebuggerInterface.SetCallback(null);
            try
            {
                // The count is taken before the toggle, so any command recorded during it would
                // show as a difference.
                int received = Engine.Received.Count;
                Engine.Ui(() => document.ToggleBreakpointOnLine(3, Keys.None));
                Assert.Null(PawnBreakpoint());
                Assert.Equal(received, Engine.Received.Count);
            }
            finally
            {
                // Puts the engine back even when an assertion fails, because every later test
                // relies on the callback.
                DebuggerInterface.SetCallback(Engine.Callback);
            }
        }

        [Fact]
        public void DetachingLeavesNothingPausedAndNoBreakpointHeld()
        {
            Engine.LoadClass("Engine.Actor");
            DebuggerInterface.EditorGotoLine(5, 1);
            DebuggerInterface.AddBreakpoint("Engine.Actor", 12);

            DebuggerInterface.SetCallback(null);
            try
            {
                // After the callback is removed, no line is active and the breakpoint is still
                // listed but no longer healthy.
                Assert.Equal(0, Engine.Ui(() => Engine.IDE.ActiveLine));
                Assert.False(Engine.Ui(() => Engine.IDE.Project.Breakpoints["ENGINE.ACTOR"].Single(b => b.LineNo == 12).Healthy));
            }
            finally
            {
                DebuggerInterface.SetCallback(Engine.Callback);
            }
        }

        [Fact]
        public void DocumentNamesItsPackageAndClass()
        {
            // Actor.uc lies under Engine/Classes, and the package Engine is expected from that
            // path.
            Document actor = Engine.LoadClass("Engine.Actor");
            Document include = Engine.Open(Path.Combine("Engine", "Inc", "Globals.uci"));

            Assert.Equal(new object[] { "Engine", "Actor", "Engine.Actor", true },
                Engine.Ui(() => new object[] { actor.Package, actor.ClassName, actor.FullClassName, actor.IsScriptClass }));
            // The .uci include under Engine/Inc gives an empty package, a full name with no dot,
            // and no script class.
            Assert.Equal(new object[] { "", "Globals", false },
                Engine.Ui(() => new object[] { include.Package, include.FullClassName, include.IsScriptClass }));
        }

        [Fact]
        public void ScriptOutlineReadsAScriptAndRoundTripsThroughXml()
        {
            string script = Engine.Write("Outline.uc",
                "/* class Hidden extends Nothing; */\n" +
                "class Pawn extends Actor\n    native;\n\n" +
                "var int Health; // var int Commented;\n" +
                "var string Title; \n\n" +
                "replication\n{\n    if (Role == ROLE_Authority)\n        Health;\n}\n\n" +
                "function Tick(float Delta)\n{\n    local string s;\n    s = \"function Quoted()\";\n}\n\n" +
                "event Touch(Actor Other)\n{\n}\n\n" +
                "state Dying\n{\n    function Tick(float Delta)\n    {\n    }\n    event Bump(Actor Other)\n    {\n    }\n}\n\n" +
                "defaultproperties\n{\n    Health=100\n}\n");

            ScriptOutline outline = ScriptOutline.CreateFromScript(script);

            Assert.Equal("Pawn", outline.Class);
            Assert.Equal("Actor", outline.Parent);
            Assert.Equal(new[] { "Health@5", "Title@6" }, outline.Variables.Select(v => v.ToString()));
            // Functions outside a state read "\tGlobal:"; they are sorted before comparing, while
            // events are compared in the outline's own order.
            Assert.Equal(new[] { "\tGlobal:Tick@14", "Dying:Tick@26" }, outline.Functions.Select(f => f.ToString()).OrderBy(f => f));
            Assert.Equal(new[] { "Dying:Bump@29", "\tGlobal:Touch@20" }, outline.Events.Select(e => e.ToString()));
            Assert.Equal("Dying@24", outline.States.Single().ToString());
            Assert.Equal("replication@8", outline.Replication.ToString());
            Assert.Equal("defaultproperties@34", outline.DefaultProperties.ToString());

            string xml = Path.Combine(Engine.Source, "Outline.xml");
            Assert.True(outline.SaveToXml(xml));
            ScriptOutline read = ScriptOutline.LoadFromXml(xml);
            Assert.Equal(outline.Class + outline.Parent, read.Class + read.Parent);
            // The round trip is checked on each function's statement as well as its name and line.
            Assert.Equal(outline.Functions.Select(f => f.ToString() + f.Statement), read.Functions.Select(f => f.ToString() + f.Statement));
            Assert.Equal(outline.DefaultProperties.ToString(), read.DefaultProperties.ToString());

            // The class statement first in the file, an array of ten, a string with a brace and a keyword.
            ScriptOutline first = ScriptOutline.CreateFromScript(Engine.Write("First.uc",
                "class First extends Actor;\nvar int Slots[10];\n\n" +
                "state Idle\n{\n    function Tick(float Delta)\n    {\n        Log(\"} function Fake()\");\n    }\n" +
                "    function Touch(Actor Other)\n    {\n    }\n}\n"));

            Assert.Equal("First", first.Class);
            Assert.Equal("Actor", first.Parent);
            Assert.Equal("Slots@2", first.Variables.Single().ToString());
            Assert.Equal(new[] { "Idle:Tick@6", "Idle:Touch@10" }, first.Functions.Select(f => f.ToString()));
        }

        [Fact]
        public void RecentFilesPutTheLatestFirstOnceAndKeepTen()
        {
            ExplorerPanel explorer = Engine.Panel<ExplorerPanel>();
            // Twelve fresh names fill the ten places and push out anything earlier tests left.
            // Adding file5 again moves it to the front, so the expected list is file5, then file11
            // down to file6, then file4 down to file2, with file1 and file0 dropped.
            List<string> files = Engine.Ui(() =>
            {
                for (int i = 0; i < 12; ++i)
                    explorer.AddToRecentFiles("file" + i);
                explorer.AddToRecentFiles("file5");
                return new List<string>(explorer.RecentFiles);
            });

            Assert.Equal(new[] { "file5", "file11", "file10", "file9", "file8", "file7", "file6", "file4", "file3", "file2" }, files);
        }

        [Fact]
        public void ProjectKeepsBreakpointsAndFontThroughItsXml()
        {
            Project project = new Project();
            project.SourcePath = "Src";
            project.EditorFont = new Font(FontFamily.GenericMonospace, 12.0f);
            project.Breakpoints.Add("ENGINE.ACTOR", new Breakpoint { ClassName = "Engine.Actor", LineNo = 3, Enabled = true });
            // This breakpoint never sets Enabled, so it is saved as false; it is saved as Healthy,
            // and that value is checked after the load.
            project.Breakpoints.Add("ENGINE.ACTOR", new Breakpoint { ClassName = "Engine.Actor", LineNo = 8, Healthy = true });
            project.Breakpoints.Add("CORE.OBJECT", new Breakpoint { ClassName = "Core.Object", LineNo = 1 });
            string file = Path.Combine(Engine.Source, "Project.xml");

            project.Save(file);
            Project read = Project.Load(file);

            Assert.Equal("Src", read.SourcePath);
            Assert.Equal(12.0f, read.EditorFont.Size);
            // Keys come back in the order they were added.
            Assert.Equal(new[] { "ENGINE.ACTOR", "CORE.OBJECT" }, read.Breakpoints.Keys);
            Assert.Equal(new[] { "Engine.Actor3True", "Engine.Actor8False" },
                read.Breakpoints["ENGINE.ACTOR"].Select(b => b.ClassName + b.LineNo + b.Enabled));
            Assert.True(read.Breakpoints["ENGINE.ACTOR"][1].Healthy);
            // An unknown key is expected to give an empty list rather than throw.
            Assert.Empty(read.Breakpoints["MISSING"]);
        }

        private static FindResults Search(string text, bool matchCase, bool wholeWord)
        {
            // Searches the open documents on the window's thread and gives the results panel.
            return Engine.Ui(() => Engine.IDE.FindInDocuments(text, matchCase, wholeWord));
        }

        private static int[] MatchedLines(FindResults results, Document document)
        {
            TreeViewAdv tree = Engine.Find<TreeViewAdv>(results);
            return Engine.Ui(() =>
            {
                // Picks the results node of one document, since other open documents match too.
                // Expands it before reading the line of each child.
                TreeNodeAdv node = tree.Root.Children.Single(n => ((FindResults.DocumentNode)n.Tag).Document == document);
                node.Expand();
                return node.Children.Select(n => ((FindResults.LineNode)n.Tag).Line).ToArray();
            });
        }

        [Fact]
        public void FindResultsHonourMatchCaseAndWholeWord()
        {
            Document pawn = Engine.LoadClass("Engine.Pawn");

            FindResults anyCase = Search("health", false, false);
            FindResults exactCase = Search("Health", true, false);
            FindResults wholeWord = Search("health", false, true);

            Assert.Equal(new[] { 3, 4 }, MatchedLines(anyCase, pawn));
            Assert.Equal(new[] { 4 }, MatchedLines(exactCase, pawn));
            Assert.Equal(new[] { 3 }, MatchedLines(wholeWord, pawn));
            Engine.Ui(() => { anyCase.Close(); exactCase.Close(); wholeWord.Close(); });
        }

        [Fact]
        public void FindResultsRecolourTheirMarkersAndClearThemOnClose()
        {
            Document actor = Engine.LoadClass("Engine.Actor");
            FindResults results = Search("Damage", true, true);
            MatchedLines(results, actor);
            MarkerStrategy markers = actor.TextEditor.Document.MarkerStrategy;
            Assert.Equal(2, Engine.Ui(() => markers.TextMarkers.Count()));

            // The colour buttons are told apart by the Color kept in their Tag.
            ToolStripButton pink = Engine.Ui(() => Engine.Find<ToolStrip>(results).Items.OfType<ToolStripButton>().Single(b => (Color)b.Tag == Color.Pink));
            Engine.Ui(() => pink.PerformClick());

            Assert.True(Engine.Ui(() => pink.Checked));
            Assert.All(Engine.Ui(() => markers.TextMarkers.ToList()), m => Assert.Equal(Color.Pink, m.Color));

            Engine.Ui(() => results.Close());
            Assert.Empty(Engine.Ui(() => markers.TextMarkers.ToList()));
        }

        [Fact]
        public void FindResultsListDocumentsOfTheSameNameInTheTreesOrder()
        {
            Engine.LoadClass("Engine.Actor");
            string other = Path.Combine(Engine.Source, "Other", "Classes", "Actor.uc");
            // Closes any copy of the other Actor already open, so that it is opened only after the
            // search below has run.
            Engine.Ui(() => Engine.IDE.GetOpenDocuments().Where(d => d.FileName == other).ToList().ForEach(d => d.Close()));
            FindResults results = Search("Health", false, false);

            Document otherActor = Engine.Open(Path.Combine("Other", "Classes", "Actor.uc"));

            TreeViewAdv tree = Engine.Find<TreeViewAdv>(results);
            FindResults.SearchTreeModel model = (FindResults.SearchTreeModel)tree.Model;
            // The model's own list, read again each time: removing a document replaces it.
            FieldInfo nodes = typeof(FindResults.SearchTreeModel).GetField("_nodes", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<List<Document>> listed = () => Engine.Ui(() => ((List<FindResults.DocumentNode>)nodes.GetValue(model)).Select(n => n.Document).ToList());
            // The tree's nodes must follow the model's list in the same order, including the
            // document opened after the search.
            Assert.Equal(listed(), Engine.Ui(() => tree.Root.Children.Select(n => ((FindResults.DocumentNode)n.Tag).Document).ToList()));
            Assert.Contains(otherActor, listed());
            Engine.Ui(() => results.Close());

            // A closed panel follows the documents no more.
            Engine.Ui(() => otherActor.Close());
            // After the panel is closed, closing a document leaves it in the model's list.
            Assert.Contains(otherActor, listed());
        }
    }
}
