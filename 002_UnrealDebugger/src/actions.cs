/*
 * Defines small command objects that each capture a few values from their constructor and later
 * replay them as a single call on the static UnrealDebuggerIDE.Actions member. The abstract Action
 * base supplies SafeExecute, which every caller uses to run the command, while each subclass only
 * implements Execute. The commands cover the output log, the call stack, watch lists, the source
 * editor and breakpoints. No command reads or changes shared state of its own; each one only
 * forwards the values it stored.
 */
using System;
using System.Collections.Generic;

namespace UnrealDebugger
{
    /// <summary>
    /// Actions are sent from Unreal thread and handled by own
    /// thread.
    /// </summary>
    public abstract class Action
    {
        protected abstract void Execute(UnrealDebuggerIDE debugger);

        /// <summary>
        /// Execute runs only while the debugger is not disposed, so a command that arrives after
        /// shutdown is dropped silently. Any exception from Execute is caught here and shown to the
        /// user instead of being rethrown to the caller.
        /// </summary>
        public void SafeExecute(UnrealDebuggerIDE debugger)
        {
            try
            {
                if (!debugger.IsDisposed)
                    Execute(debugger);
            }
            catch (Exception e)
            {
                ExceptionMessageBox form = new ExceptionMessageBox(e);
                // ShowDialog is modal, so the thread running this command blocks until the error
                // box is closed.
                form.ShowDialog();
            }
        }
    }

    public class ShowDllFormAction : Action
    {
        /// <summary>
        /// Subclasses ignore the debugger argument and go through the static
        /// UnrealDebuggerIDE.Actions member instead.
        /// </summary>
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.ShowDllForm();
        }
    }

    public class AddLineToLogAction : Action
    {
        string _line = "";
        public AddLineToLogAction(String line)
        {
            // The empty-string default is replaced by whatever is passed, including null; no check
            // is made here.
            _line = line;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.AddLineToLog(_line);
        }
    }

    #region Threads
    public class CallStackClearAction : Action
    {
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.CallstackClear();
        }
    }

    public class CallStackEntryAction : Action
    {
        string _entry = "";
        public CallStackEntryAction(String entry)
        {
            _entry = entry;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.CallstackEntry(_entry);
        }
    }
    #endregion

    #region Watches
    // Clear a watch
    public class ClearAWatchAction : Action
    {
        private int _type;
        public ClearAWatchAction(int type)
        {
            _type = type;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.ClearAWatch(_type);
        }
    }

    public class LockListAction : Action
    {
        private int _list;
        public LockListAction(int list)
        {
            _list = list;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.LockList(_list);
        }
    }

    public class UnlockListAction : Action
    {
        /// <summary>
        /// Plain data record for one watch entry, with numbers defaulting to 0 and strings to
        /// empty.
        /// </summary>
        public class Watch
        {
            public Int32 Type = 0;
            public Int32 Index = 0;
            public Int32 ParentIndex = 0;
            public String VarName = "";
            public String VarValue = "";
        }

        /// <summary>
        /// Named subclass of List&lt;Watch&gt; with no extra members, used as the buffer type for
        /// UnlockListAction.
        /// </summary>
        public class WatchList : List<Watch> { }
        
        private int _list;
        private WatchList _buffer;
        /// <summary>
        /// The buffer is kept by reference, so any change made to the list after construction is
        /// what UnlockList receives when the command runs.
        /// </summary>
        public UnlockListAction(int list, WatchList buffer)
        {
            _list = list;
            _buffer = buffer;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.UnlockList(_list, _buffer);
        }
    }
    #endregion

    #region Other
    public class EditorLoadClassAction : Action
    {
        string _className = "";
        public EditorLoadClassAction(String className)
        {
            _className = className;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.LoadClass(_className);
        }
    }

    public class EditorGotoLineAction : Action
    {
        private int _lineNo;
        private int _highlight;

        /// <summary>
        /// Both values are passed on to GotoLine unchanged, with no range checks at this point.
        /// </summary>
        public EditorGotoLineAction( int lineNo, int highlight)
        {
            _lineNo = lineNo;
            _highlight = highlight;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.GotoLine(_lineNo, _highlight);
        }
    }

    public class ConnectBreakpointAction : Action
    {
        private int _lineNo;
        private string _className = "";
        public ConnectBreakpointAction(String className, int lineNo)
        {
            _className = className;
            _lineNo = lineNo;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            // Connecting and disconnecting share ConnectBreakpoint and differ only in this flag,
            // true here and false in DisconnectBreakpointAction.
            UnrealDebuggerIDE.Actions.ConnectBreakpoint(_className, _lineNo, true);
        }
    }

    public class DisconnectBreakpointAction : Action
    {
        private int _lineNo;
        private string _className = "";
        public DisconnectBreakpointAction(String className, int lineNo)
        {
            _className = className;
            _lineNo = lineNo;
        }
        protected override void Execute(UnrealDebuggerIDE debugger)
        {
            UnrealDebuggerIDE.Actions.ConnectBreakpoint(_className, _lineNo, false);
        }
    }

    #endregion
}
