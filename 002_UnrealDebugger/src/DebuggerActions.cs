/*
 * Runs each engine action against the one debugger window, UnrealDebuggerIDE.Instance, handing the
 * work to its panels and project. LoadClass and GotoLine work as a pair: LoadClass makes the
 * class's document the active one, and GotoLine then moves to the line in whatever document is
 * active at that moment. The breakpoint methods change the project's breakpoint lists and then
 * raise the breakpoints-changed event so that listeners see the new state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnrealDebugger.Panels;

namespace UnrealDebugger
{
    /// <summary>
    /// What each action of the engine does, on the debugger window's thread.
    /// </summary>
    public class DebuggerActions
    {
        private static UnrealDebuggerIDE IDE
        {
            get { return UnrealDebuggerIDE.Instance; }
        }

        public void ShowDllForm()
        {
            IDE.Show();
            IDE.Activate();
        }

        public void AddLineToLog(string line)
        {
            IDE.CommandPanel.AddLineToLog(line);
        }

        public void CallstackClear()
        {
            IDE.CallStackPanel.Clear();
        }

        public void CallstackEntry(string entry)
        {
            IDE.CallStackPanel.Add(entry);
        }

        public void ClearAWatch(int type)
        {
            IDE.WatchPanel.ClearAWatch(type);
        }

        public void LockList(int list)
        {
            IDE.WatchPanel.LockList(list);
        }

        public void UnlockList(int list, UnlockListAction.WatchList watches)
        {
            IDE.WatchPanel.UnlockList(list, watches);
        }

        /// <summary>
        /// Opens "Package.Class" from Package/Classes/Class.uc under the source folder and makes it
        /// the document where the engine is.
        /// </summary>
        public void LoadClass(string className)
        {
            string[] parts = className.Split('.');
            string separator = Path.DirectorySeparatorChar.ToString();
            // Only the first and last dot-separated parts are used. On Windows, "Engine.Actor"
            // gives "\Engine\Classes\Actor.uc", and "Actor" with no package gives
            // "\Classes\Actor.uc".
            string path = separator + (parts.Length > 1 ? parts[0] + separator : "") + "Classes" + separator + parts[parts.Length - 1] + ".uc";
            // Of the files that SearchFiles returns, the first one whose full name ends with the
            // built path, compared ignoring case, is taken.
            FileInfo file = IDE.ExplorerPanel.SearchFiles(path).FirstOrDefault(f => f.FullName.EndsWith(path, StringComparison.OrdinalIgnoreCase));
            if (file == null)
                throw new FileNotFoundException("The source of class " + className + " is not under " + IDE.Project.SourcePath + ".", path);

            Document document = IDE.ExplorerPanel.ShowDocument(file.FullName);
            // When the explorer returns no document, the previously active document stays active.
            if (document != null)
                IDE.ActiveDocument = document;
        }

        public void GotoLine(int lineNo, int highlight)
        {
            // The line is recorded even when no document is active.
            IDE.ActiveLine = lineNo;
            Document document = IDE.ActiveDocument;
            if (document != null)
            {
                document.Show();
                document.GotoLine(lineNo, highlight);
                // The caret is already on the line, so scrolling to the caret brings that line
                // into view.
                document.TextEditor.ActiveTextAreaControl.ScrollToCaret();
            }
        }

        /// <summary>
        /// The engine's answer to addbreakpoint (connect) or removebreakpoint: a new breakpoint is
        /// added, a known one is held again; a disabled one that the engine let go stays, marked
        /// as not held, and any other is removed.
        /// </summary>
        public void ConnectBreakpoint(string className, int lineNo, bool connect)
        {
            // Lookup uses the upper-cased class name, so the engine's casing does not matter.
            // Within a class, a breakpoint is matched by its line alone.
            List<Breakpoint> breakpoints = IDE.Project.Breakpoints[className.ToUpper()];
            Breakpoint breakpoint = breakpoints.Find(b => b.LineNo == lineNo);
            if (connect)
            {
                if (breakpoint == null)
                    IDE.Project.Breakpoints.Add(className.ToUpper(), new Breakpoint { ClassName = className, LineNo = lineNo, Enabled = true, Healthy = true });
                else
                    breakpoint.Healthy = true;
            }
            else if (breakpoint != null)
            {
                // A disabled breakpoint that is still held is kept, with Healthy set to false. An
                // enabled one, or a disabled one that is already not held, is removed.
                if (!breakpoint.Enabled && breakpoint.Healthy)
                    breakpoint.Healthy = false;
                else
                    breakpoints.Remove(breakpoint);
            }
            // The event is raised on every call, including when no breakpoint matched.
            IDE.RaiseBreakpointsChanged();
        }

        public void EnableBreakpoint(string className, int lineNo, bool enabled)
        {
            Breakpoint breakpoint = IDE.Project.Breakpoints[className.ToUpper()].Find(b => b.LineNo == lineNo);
            if (breakpoint != null)
                breakpoint.Enabled = enabled;
            IDE.RaiseBreakpointsChanged();
        }
    }
}
