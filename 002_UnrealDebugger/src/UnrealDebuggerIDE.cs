/*
 * Hosts the debugger's single window and exposes it through a static Instance, together with
 * shared static action and command objects. The constructor loads the project, builds the docking
 * layout and the find strip, raises the project events and reads the user data. Closing the window
 * writes the project and the user data back. The window also tracks three things apart: the
 * document with keyboard focus, the document and line where the engine is paused, and the
 * breakpoints kept in the project. Changes to these reach subscribers through its events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using UnrealDebugger.Panels;
using WeifenLuo.WinFormsUI.Docking;

namespace UnrealDebugger
{
    public delegate void ProjectLoadedDelegate(string filename);
    public delegate void ProjectPathChangedDelegate(string path, string[] filter);
    public delegate void EditorPropertiesChangedDelegate();
    public delegate void BreakpointsChangedDelegate(MultiMap<string, Breakpoint> breakpoints);
    public delegate void DebuggerDetachedDelegate();
    public delegate void UserDataDelegate(SerializableDictionary<string, string> userData);
    public delegate void DocumentDelegate(Document document);

    /// <summary>
    /// The debugger window: a dock panel with the Explorer, Commands, Call Stack and Watches
    /// panels, the open documents and a find bar. The project and the user data are read when
    /// it opens and written when it closes, in the folder that UNREALDEBUGGER_DATA names.
    /// </summary>
    public class UnrealDebuggerIDE : Form
    {
        /// <summary>
        /// Assigned in the constructor, so the most recently created window is the one the static
        /// actions use.
        /// </summary>
        public static UnrealDebuggerIDE Instance { get; private set; }
        /// <summary>
        /// Both objects are static and exist before any window, so the engine can set its callback
        /// while no window is open.
        /// </summary>
        public static DebuggerActions Actions { get; } = new DebuggerActions();
        public static DebuggerCommands Commands { get; } = new DebuggerCommands();

        public event ProjectLoadedDelegate OnProjectLoaded;
        public event ProjectPathChangedDelegate OnProjectPathChanged;
        // No screen of this program changes the editor properties; documents still follow it.
        public event EditorPropertiesChangedDelegate OnEditorPropertiesChanged;
        public event BreakpointsChangedDelegate OnBreakpointsChanged;
        public event DebuggerDetachedDelegate OnDebuggerDetached;
        public event UserDataDelegate OnReadUserData;
        public event UserDataDelegate OnWriteUserData;
        public event DocumentDelegate OnDocumentOpened;
        public event DocumentDelegate OnDocumentClosed;

        /// <summary>
        /// The document with keyboard focus, updated on ActiveDocumentChanged. It is separate from
        /// ActiveDocument, which is where the engine is paused.
        /// </summary>
        private Document _documentWithFocus;
        private readonly TextBox _findText = new TextBox();
        private readonly CheckBox _findMatchCase = new CheckBox();
        private readonly CheckBox _findWholeWord = new CheckBox();

        public Project Project { get; private set; }

        /// <summary>The document where the engine is paused, and its one-based line (0 for none).</summary>
        public Document ActiveDocument { get; set; }
        public int ActiveLine { get; set; }

        internal DockPanel DockPanel { get; private set; }
        internal ExplorerPanel ExplorerPanel { get; private set; }
        internal CommandPanel CommandPanel { get; private set; }
        internal CallStackPanel CallStackPanel { get; private set; }
        internal WatchPanel WatchPanel { get; private set; }

        public static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("UNREALDEBUGGER_DATA");
                // When UNREALDEBUGGER_DATA is unset or empty, the data folder is UnrealDebugger
                // under the user's application data folder.
                return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UnrealDebugger") : folder;
            }
        }

        private static string ProjectFile { get { return Path.Combine(DataFolder, "Project.xml"); } }

        private static string UserDataFile { get { return Path.Combine(DataFolder, "UserData.xml"); } }

        public UnrealDebuggerIDE()
        {
            // Set before anything else, so Instance already points at this window while the
            // project loads and the panels are built.
            Instance = this;
            Project = LoadProject();

            Text = "Unreal Debugger";
            Icon = Properties.Resources.UnrealDebugger;
            ClientSize = new Size(1000, 700);

            DockPanel = new DockPanel();
            DockPanel.Dock = DockStyle.Fill;
            DockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            DockPanel.Theme = new PlainTheme();
            // Documents are no MDI children here, so their own Activated event does not come.
            DockPanel.ActiveDocumentChanged += delegate { RaiseDocumentActivated(DockPanel.ActiveDocument as Document); };
            Controls.Add(DockPanel);

            _findText.Width = 200;
            _findText.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                // Each Enter runs a new search over the open documents and opens a new results
                // panel for it.
                if (e.KeyCode == Keys.Return)
                    FindInDocuments(_findText.Text, _findMatchCase.Checked, _findWholeWord.Checked);
            };
            _findMatchCase.Text = "Match case";
            _findWholeWord.Text = "Whole word";
            _findMatchCase.AutoSize = _findWholeWord.AutoSize = true;
            Label findLabel = new Label();
            findLabel.Text = "Find in documents:";
            findLabel.AutoSize = true;
            findLabel.Margin = new Padding(3, 6, 0, 0);
            FlowLayoutPanel findStrip = new FlowLayoutPanel();
            findStrip.Dock = DockStyle.Top;
            findStrip.AutoSize = true;
            findStrip.Controls.AddRange(new Control[] { findLabel, _findText, _findMatchCase, _findWholeWord });
            Controls.Add(findStrip);

            ExplorerPanel = new ExplorerPanel();
            CommandPanel = new CommandPanel();
            CallStackPanel = new CallStackPanel();
            WatchPanel = new WatchPanel();
            ExplorerPanel.Show(DockPanel);
            CommandPanel.Show(DockPanel);
            CallStackPanel.Show(DockPanel);
            // Watches shares the call stack's pane, taking its bottom half.
            WatchPanel.Show(CallStackPanel.Pane, DockAlignment.Bottom, 0.5);

            // These events are raised inside the constructor, so they reach only handlers attached
            // before this point.
            if (OnProjectLoaded != null)
                OnProjectLoaded(ProjectFile);
            if (OnProjectPathChanged != null)
                OnProjectPathChanged(Project.SourcePath, Project.Filter);
            // The same holds for OnReadUserData: only handlers attached during construction
            // receive the data read here.
            ReadUserData();

            FormClosing += UnrealDebuggerIDE_FormClosing;
        }

        /// <summary>
        /// The saved project, if any; UNREALDEBUGGER_SOURCE, else the saved one, else the current
        /// folder, is the source folder.
        /// </summary>
        private static Project LoadProject()
        {
            Project project = new Project();
            try
            {
                // A missing project file keeps the default project. A file that fails to load is
                // reported in a dialog, and the default is kept.
                if (File.Exists(ProjectFile))
                    project = Project.Load(ProjectFile);
            }
            catch (Exception e)
            {
                new ExceptionMessageBox(e).ShowDialog();
            }
            // Source folder precedence: a set UNREALDEBUGGER_SOURCE always wins. When it is unset
            // and the saved path is empty, the current directory is used.
            string source = Environment.GetEnvironmentVariable("UNREALDEBUGGER_SOURCE");
            if (!string.IsNullOrEmpty(source))
                project.SourcePath = source;
            else if (string.IsNullOrEmpty(project.SourcePath))
                project.SourcePath = Environment.CurrentDirectory;
            return project;
        }

        private void ReadUserData()
        {
            SerializableDictionary<string, string> userData = new SerializableDictionary<string, string>();
            try
            {
                if (File.Exists(UserDataFile))
                    using (TextReader reader = new StreamReader(UserDataFile))
                        userData = (SerializableDictionary<string, string>)new XmlSerializer(userData.GetType()).Deserialize(reader);
            }
            catch (Exception e)
            {
                new ExceptionMessageBox(e).ShowDialog();
            }
            if (OnReadUserData != null)
                OnReadUserData(userData);
        }

        /// <summary>
        /// Handlers fill the user data first, then the folder is created and both files are
        /// written. Any failure is shown in a dialog and the window still closes, since Cancel is
        /// never set.
        /// </summary>
        private void UnrealDebuggerIDE_FormClosing(object sender, FormClosingEventArgs e)
        {
            SerializableDictionary<string, string> userData = new SerializableDictionary<string, string>();
            if (OnWriteUserData != null)
                OnWriteUserData(userData);
            try
            {
                Directory.CreateDirectory(DataFolder);
                Project.Save(ProjectFile);
                using (TextWriter writer = new StreamWriter(UserDataFile))
                    new XmlSerializer(userData.GetType()).Serialize(writer, userData);
            }
            catch (Exception ex)
            {
                new ExceptionMessageBox(ex).ShowDialog();
            }
        }

        public FindResults FindInDocuments(string text, bool matchCase, bool matchWholeWordOnly)
        {
            FindResults results = new FindResults(text, matchCase, matchWholeWordOnly);
            // HighlightGroup.ChangeColor does not repaint, so a colour change here invalidates
            // every open editor.
            results.OnHighlightColorChanged += delegate(Color color)
            {
                foreach (Document document in GetOpenDocuments())
                    document.TextEditor.Invalidate(true);
            };
            results.Show(DockPanel, DockState.DockBottom);
            return results;
        }

        public void RaiseDocumentOpened(Document document)
        {
            if (OnDocumentOpened != null)
                OnDocumentOpened(document);
        }

        public void RaiseDocumentClosed(Document document)
        {
            if (OnDocumentClosed != null)
                OnDocumentClosed(document);
        }

        public void RaiseDocumentActivated(Document document)
        {
            // Unlike the other Raise methods, this one raises no event; it only stores the
            // document that GetDocumentWithFocus returns.
            _documentWithFocus = document;
        }

        internal void RaiseBreakpointsChanged()
        {
            if (OnBreakpointsChanged != null)
                OnBreakpointsChanged(Project.Breakpoints);
        }

        /// <summary>The engine dropped its callback: nothing is paused and no breakpoint is held.</summary>
        internal void DetachDebugger()
        {
            ActiveLine = 0;
            // Every breakpoint of every class is marked as not held, and Enabled is left
            // unchanged.
            foreach (string key in Project.Breakpoints.Keys)
                foreach (Breakpoint breakpoint in Project.Breakpoints[key])
                    breakpoint.Healthy = false;
            if (OnDebuggerDetached != null)
                OnDebuggerDetached();
        }

        /// <summary>The open document of the file, else a new one loaded from it; null when loading failed.</summary>
        public Document GetDocumentFromFile(string file)
        {
            foreach (Document open in GetOpenDocuments())
                if (string.Compare(Path.GetFullPath(open.FileName), Path.GetFullPath(file), true) == 0)
                    return open;

            Document document = new Document();
            document.FileName = file;
            // After the document's FileName is set, a null editor FileName counts as a failed
            // load. The new document is then disposed and null is returned.
            if (document.TextEditor.FileName == null)
            {
                document.Dispose();
                return null;
            }
            return document;
        }

        public void ShowDocument(Document document)
        {
            // Shows the document as a tab in the document area and adds its file to the Explorer's
            // recent files.
            document.Show(DockPanel, DockState.Document);
            ExplorerPanel.AddToRecentFiles(document.FileName);
        }

        public List<Document> GetOpenDocuments()
        {
            // Only dock contents that are Document instances are returned; any other content in
            // the document area is skipped.
            return DockPanel.Documents.OfType<Document>().ToList();
        }

        public Document GetDocumentWithFocus()
        {
            return _documentWithFocus;
        }
    }
}
