/*
 * Shows a project directory as a dockable tree and keeps a short list of recently opened files.
 * When the IDE reports a new project path, OnProjectChanged builds a fresh TreeModel under one
 * "UDK" root: it adds every folder, and only the files whose extension is in the filter. Columns
 * read each node's Text, Icon and Size through their DataPropertyName. The recent-file list is
 * newest first, capped at MaxFileHistoryCount, and saved and loaded through the IDE's user-data
 * events. SearchFiles walks the same model, and a double-click opens a file node through the IDE.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using WeifenLuo.WinFormsUI.Docking;

namespace UnrealDebugger.Panels
{
    public class ExplorerPanel : DockContent
    {
        /// <summary>
        /// Node type shared by every entry in the tree; its static images are loaded once and each
        /// subclass picks one of them in its Icon property.
        /// </summary>
        public class BaseNode : Node
        {
            protected static Image _folder;
            protected static Image _file;
            protected static Image _script;
            protected static Image _package;

            /// <summary>
            /// Runs once, before the first node is created; the streams stay open, which
            /// Image.FromStream needs for as long as the image is used.
            /// </summary>
            static BaseNode()
            {
                Stream stream = null;
                var assembly = typeof(BaseNode).Assembly;
                stream = assembly.GetManifestResourceStream("UnrealDebugger.Resources.Folder.png");
                _folder = Image.FromStream(stream);
                stream = assembly.GetManifestResourceStream("UnrealDebugger.Resources.File.png");
                _file = Image.FromStream(stream);
                stream = assembly.GetManifestResourceStream("UnrealDebugger.Resources.Script.png");
                _script = Image.FromStream(stream);
                stream = assembly.GetManifestResourceStream("UnrealDebugger.Resources.Package.png");
                _package = Image.FromStream(stream);
            }

            public BaseNode()
            {
            }

            public BaseNode(string text)
                : base(text)
            {
            }
        }

        public class FolderNode : BaseNode
        {
            public DirectoryInfo Folder { get; set; }

            /// <summary>
            /// A folder counts as a package when it has a direct subfolder named Classes, in any
            /// letter case. The disk is read again on every call, and the Icon property calls this
            /// each time it is read.
            /// </summary>
            public bool IsUnrealPackage()
            {
                if (this.Folder != null)
                    foreach (var dir in this.Folder.GetDirectories())
                        if (string.Compare(dir.Name, "Classes", true) == 0)
                            return true;
                return false;
            }

            public Image Icon
            {
                get
                {
                    return IsUnrealPackage() ? _package : _folder;
                }
            }

            public FolderNode()
            {
            }

            public FolderNode(string text)
                : base(text)
            {
            }
        }

        public class FileNode : BaseNode
        {
            public FileInfo File { get; set; }

            /// <summary>
            /// Extension includes the leading dot and is compared without regard to case, so both
            /// "Pawn.UC" and "x.uci" count as script files.
            /// </summary>
            public bool IsUnrealFile()
            {
                return (this.File != null &&
                    (string.Compare(this.File.Extension, ".uc", true) == 0 ||
                    string.Compare(this.File.Extension, ".uci", true) == 0));
            }

            public string Path
            {
                get
                {
                    return this.File.FullName;
                }
            }

            /// <summary>
            /// Rounds up to whole kilobytes: 1500 bytes gives 1.46, shown as "2K"; an empty file
            /// gives "0K". FolderNode has no Size property, so its Size cell stays blank.
            /// </summary>
            public string Size
            {
                get
                {
                    return (Math.Ceiling(this.File.Length / 1024.0f).ToString() + "K");
                }
            }

            public Image Icon
            {
                get
                {
                    return IsUnrealFile() ? _script : _file;
                }
            }

            public FileNode()
            {
            }

            public FileNode(string text)
                : base(text)
            {
            }
        }

        private enum IconId
        {
            Package = 0,
            Folder = 1,
            Script = 2,
            File = 3
        }

        private IContainer components;
        private TreeViewAdv treeViewExplorer;
        private TreeColumn treeColumnName;
        private NodeTextBox nodeTextBoxName;
        private NodeTextBox nodeTextBoxSize;
        private TreeColumn treeColumnSize;
        private NodeIcon nodeIcon;
        private TreeModel _model;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared cap: AddToRecentFiles trims the list to it, and OnReadUserData reads at most this
        /// many keys.
        /// </summary>
        const int MaxFileHistoryCount = 10;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerPanel));
            this.treeColumnName = new Aga.Controls.Tree.TreeColumn();
            this.nodeTextBoxName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxSize = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.treeColumnSize = new Aga.Controls.Tree.TreeColumn();
            this.treeViewExplorer = new Aga.Controls.Tree.TreeViewAdv();
            this.nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.SuspendLayout();
            // 
            // treeColumnName
            // 
            this.treeColumnName.Header = "";
            this.treeColumnName.MinColumnWidth = 200;
            this.treeColumnName.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnName.TooltipText = null;
            this.treeColumnName.Width = 200;
            // 
            // nodeTextBoxName
            // 
            this.nodeTextBoxName.DataPropertyName = "Text";
            this.nodeTextBoxName.IncrementalSearchEnabled = true;
            this.nodeTextBoxName.LeftMargin = 3;
            this.nodeTextBoxName.ParentColumn = this.treeColumnName;
            // 
            // nodeTextBoxSize
            // 
            this.nodeTextBoxSize.DataPropertyName = "Size";
            this.nodeTextBoxSize.IncrementalSearchEnabled = true;
            this.nodeTextBoxSize.LeftMargin = 3;
            this.nodeTextBoxSize.ParentColumn = this.treeColumnSize;
            // 
            // treeColumnSize
            // 
            this.treeColumnSize.Header = "Size";
            this.treeColumnSize.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnSize.TooltipText = null;
            // 
            // treeViewExplorer
            // 
            this.treeViewExplorer.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewExplorer.Columns.Add(this.treeColumnName);
            this.treeViewExplorer.Columns.Add(this.treeColumnSize);
            this.treeViewExplorer.DefaultToolTipProvider = null;
            this.treeViewExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewExplorer.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewExplorer.GridLineStyle = Aga.Controls.Tree.GridLineStyle.Horizontal | Aga.Controls.Tree.GridLineStyle.Vertical;
            this.treeViewExplorer.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewExplorer.Location = new System.Drawing.Point(0, 0);
            this.treeViewExplorer.Model = null;
            this.treeViewExplorer.Name = "treeViewExplorer";
            this.treeViewExplorer.NodeControls.Add(this.nodeIcon);
            this.treeViewExplorer.NodeControls.Add(this.nodeTextBoxName);
            this.treeViewExplorer.NodeControls.Add(this.nodeTextBoxSize);
            this.treeViewExplorer.SelectedNode = null;
            this.treeViewExplorer.Size = new System.Drawing.Size(281, 366);
            this.treeViewExplorer.TabIndex = 0;
            this.treeViewExplorer.UseColumns = true;
            this.treeViewExplorer.DoubleClick += new System.EventHandler(this.treeViewExplorer_DoubleClick);
            // 
            // nodeIcon
            // 
            this.nodeIcon.DataPropertyName = "Icon";
            this.nodeIcon.LeftMargin = 1;
            this.nodeIcon.ParentColumn = this.treeColumnName;
            this.nodeIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // ExplorerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 366);
            this.Controls.Add(this.treeViewExplorer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,  0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExplorerPanel";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.Text = "Explorer";
            this.ResumeLayout(false);
        }

        private List<string> _recentFiles = new List<string>();


        public List<string> RecentFiles
        {
            get { return _recentFiles; }
        }

        /// <summary>
        /// Nothing is built here; the tree is filled only when the IDE raises OnProjectPathChanged.
        /// </summary>
        public ExplorerPanel()
        {
            InitializeComponent();
            this.Load += new EventHandler(OnLoad);
            UnrealDebuggerIDE.Instance.OnProjectPathChanged += OnProjectChanged;
            UnrealDebuggerIDE.Instance.OnReadUserData += OnReadUserData;
            UnrealDebuggerIDE.Instance.OnWriteUserData += OnWriteUserData;
        }

        /// <summary>
        /// Every call throws away the previous model and builds a new one. The "UDK" root is a
        /// plain BaseNode, so it shows text but no icon or size.
        /// </summary>
        public void OnProjectChanged(string path, string[] filter)
        {
            // BeginUpdate() / EndUpdate() are used to avoid repainting the control
            // while building the tree (should be a bit faster
            treeViewExplorer.BeginUpdate();
            _model = new TreeModel();
            var root = new BaseNode("UDK");
            _model.Nodes.Add(root);

            // If the scan fails, the exception is shown in a dialog and the model is still
            // assigned. Entries added before the failure remain in the tree. A subfolder whose
            // scan threw is missing, because it is only added after its own contents are filled.
            try
            {
                PopulateTree(path, root, filter);
            }
            catch (Exception e)
            {
                ExceptionMessageBox box = new ExceptionMessageBox(e);
                box.ShowDialog();
            }

            treeViewExplorer.Model = _model;
            treeViewExplorer.EndUpdate();

            // expand all root children.
            foreach (var child in treeViewExplorer.Root.Children)
            {
                child.Expand();
            }
        }

        /// <summary>
        /// Keys are 1-based and follow list order, so RecentFile[1] holds the newest file.
        /// </summary>
        private void OnWriteUserData(SerializableDictionary<string, string> userData)
        {
            int index = 1;
            foreach (var file in _recentFiles)
            {
                userData["RecentFile[" + index + "]"] = file;
                index++;
            }
        }

        /// <summary>
        /// Reads keys 1 to 10 in order and skips missing numbers. Entries are appended to the
        /// current list without clearing it first.
        /// </summary>
        private void OnReadUserData(SerializableDictionary<string, string> userData)
        {
            for (int i = 1; i <= MaxFileHistoryCount; i++)
            {
                string key = "RecentFile[" + i + "]";
                if (userData.ContainsKey(key))
                {
                    _recentFiles.Add(userData[key]);
                }
            }
        }

        /// <summary>
        /// Reassigns the current model when the panel loads; it is still null if no project has
        /// been loaded yet.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            this.treeViewExplorer.Model = this._model;
        }

        /// <summary>
        /// Depth-first scan. Folders come before files, and a folder is added even when no file
        /// inside it passes the filter. Enumerable.Contains compares extensions exactly, so a
        /// filter of {".uc"} skips "A.UC".
        /// </summary>
        private void PopulateTree(string dir, BaseNode root, string[] filter)
        {
            DirectoryInfo folder = new DirectoryInfo(dir);
            foreach (DirectoryInfo subfolder in folder.GetDirectories())
            {
                FolderNode node = new FolderNode(subfolder.Name);
                node.Folder = subfolder;
                PopulateTree(subfolder.FullName, node, filter);
                root.Nodes.Add(node);
            }
            foreach (FileInfo file in folder.GetFiles())
            {
                if (filter.Contains(file.Extension))
                {
                    FileNode node = new FileNode(file.Name);
                    node.File = file;
                    root.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Collects every file node whose full path contains the text, ignoring case. Folder nodes
        /// only pass the search on to their children.
        /// </summary>
        private void _SearchFiles(List<FileInfo> files, BaseNode node, string text)
        {
            FileInfo file = (node as FileNode)?.File;

            if (file != null && file.FullName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                files.Add(file);
            }

            foreach (BaseNode child in node.Nodes)
            {
                _SearchFiles(files, child, text);
            }
        }

        /// <summary>
        /// For example, "pawn" matches a file such as ...\Classes\MyPawn.uc, since the whole path
        /// is searched.
        /// </summary>
        public List<FileInfo> SearchFiles(string text)
        {
            List<FileInfo> matches = new List<FileInfo>();
            // Nothing is found while no project has been loaded and _model is still null.
            if (_model == null)
                return matches;
            foreach (BaseNode node in _model.Nodes)
            {
                _SearchFiles(matches, node, text);
            }
            return matches;
        }

        /// <summary>
        /// Returns null and shows nothing when the IDE gives no document for the name.
        /// </summary>
        public Document ShowDocument(string filename)
        {
            Document document = UnrealDebuggerIDE.Instance.GetDocumentFromFile(filename);
            if (document != null)
            {
                UnrealDebuggerIDE.Instance.ShowDocument(document);
            }
            return document;
        }

        /// <summary>
        /// An existing entry is moved to the front instead of being added twice. With ten entries,
        /// a new file makes eleven, and RemoveRange(10, 1) drops the oldest.
        /// </summary>
        public void AddToRecentFiles(string file)
        {
            _recentFiles.Remove(file);
            _recentFiles.Insert(0, file);
            if (_recentFiles.Count > MaxFileHistoryCount)
            {
                _recentFiles.RemoveRange(MaxFileHistoryCount, _recentFiles.Count - MaxFileHistoryCount);
            }
        }

        /// <summary>
        /// The selected TreeNodeAdv's Tag holds the model node. Only file nodes open a document;
        /// double-clicking a folder or the root does nothing here.
        /// </summary>
        private void treeViewExplorer_DoubleClick(object sender, EventArgs e)
        {
            var file = (treeViewExplorer.SelectedNode?.Tag as FileNode)?.File;
            if (file != null)
            {
                this.ShowDocument(file.FullName);
            }
        }
    }
}
