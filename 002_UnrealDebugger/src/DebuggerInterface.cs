/*
 * Moves calls made on the engine's thread over to the debugger window's thread. StartWindow
 * creates the window on a background STA thread that runs its own message loop, and waits until
 * the window handle exists. Enqueue then puts each action in a shared concurrent queue and posts
 * RunQueue to that thread, where the queue is drained in order. Watch lists are filled directly on
 * the calling thread, into per-list buffers guarded by a lock. UnlockList then hands the finished
 * buffer to the window as a single action.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace UnrealDebugger
{
    /// <summary>
    /// What the engine calls, from its own thread. The first call starts the debugger window on
    /// a thread of its own (and so does the next call after the window closed); each call
    /// queues its action, which the window's thread runs.
    /// </summary>
    public static class DebuggerInterface
    {
        /// <summary>
        /// Serialises window creation, so two engine calls that arrive together start only one
        /// window.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        private static readonly Dictionary<int, UnlockListAction.WatchList> _watchLists = new Dictionary<int, UnlockListAction.WatchList>();
        private static UnrealDebuggerIDE _ide;

        private static UnrealDebuggerIDE StartWindow()
        {
            lock (_lock)
            {
                // A window that was closed is disposed, so the next call starts a new window and a
                // new thread.
                if (_ide == null || _ide.IsDisposed)
                {
                    UnrealDebuggerIDE ide = null;
                    using (ManualResetEvent ready = new ManualResetEvent(false))
                    {
                        Thread thread = new Thread(delegate()
                        {
                            ide = new UnrealDebuggerIDE();
                            // Closing the window ends this thread's message loop, which lets the
                            // thread finish.
                            ide.FormClosed += delegate { Application.ExitThread(); };
                            // Reading Handle creates the window handle on this thread, which
                            // BeginInvoke needs. ready is set only after that, so the caller never
                            // posts to a window that has no handle yet.
                            IntPtr handle = ide.Handle;
                            ready.Set();
                            Application.Run();
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        // A background thread does not keep the process alive on its own.
                        thread.IsBackground = true;
                        thread.Start();
                        // Blocks the engine's thread until the window exists; by then ide has been
                        // assigned.
                        ready.WaitOne();
                    }
                    _ide = ide;
                }
                return _ide;
            }
        }

        private static void Enqueue(Action action)
        {
            UnrealDebuggerIDE ide = StartWindow();
            _queue.Enqueue(action);
            // One RunQueue is posted for each action, but every run drains all queued actions.
            // Later runs may find the queue empty, and actions still run in the order they were
            // enqueued.
            ide.BeginInvoke(new MethodInvoker(RunQueue));
        }

        private static void RunQueue()
        {
            Action action;
            while (_queue.TryDequeue(out action))
                action.SafeExecute(_ide);
        }

        public static void SetCallback(DebuggerCallback callback)
        {
            UnrealDebuggerIDE.Commands.Callback = callback;
            // Only a null callback detaches, and only when a live window exists; the detach runs
            // on the window's thread.
            if (callback == null && _ide != null && !_ide.IsDisposed)
                _ide.BeginInvoke(new MethodInvoker(_ide.DetachDebugger));
        }

        public static void ShowDllForm() { Enqueue(new ShowDllFormAction()); }

        public static void AddLineToLog(string line) { Enqueue(new AddLineToLogAction(line)); }

        public static void CallStackClear() { Enqueue(new CallStackClearAction()); }

        public static void CallStackAdd(string entry) { Enqueue(new CallStackEntryAction(entry)); }

        public static void ClearAWatch(int type) { Enqueue(new ClearAWatchAction(type)); }

        public static void LockList(int list)
        {
            // Starts a fresh empty buffer for the list and drops any unfinished one, so indices
            // begin again at 1.
            lock (_watchLists)
                _watchLists[list] = new UnlockListAction.WatchList();
            Enqueue(new LockListAction(list));
        }

        /// <summary>
        /// Adds a watch to the list being filled and returns its index, by which later watches
        /// name it as their parent; a parent index that no watch has puts the watch at the top.
        /// </summary>
        public static int AddAWatch(int type, int parentIndex, string varName, string varValue)
        {
            lock (_watchLists)
            {
                UnlockListAction.WatchList watches;
                // A watch that arrives without an earlier LockList starts its list's buffer here.
                if (!_watchLists.TryGetValue(type, out watches))
                    _watchLists[type] = watches = new UnlockListAction.WatchList();
                UnlockListAction.Watch watch = new UnlockListAction.Watch();
                watch.Type = type;
                // Indices are one-based and counted per buffer: the first watch gets 1 and the
                // third gets 3. A parentIndex of 0 therefore never matches a watch.
                watch.Index = watches.Count + 1;
                watch.ParentIndex = parentIndex;
                watch.VarName = varName;
                watch.VarValue = varValue;
                watches.Add(watch);
                return watch.Index;
            }
        }

        public static void UnlockList(int list)
        {
            UnlockListAction.WatchList watches;
            lock (_watchLists)
            {
                if (!_watchLists.TryGetValue(list, out watches))
                    watches = new UnlockListAction.WatchList();
                _watchLists.Remove(list);
            }
            Enqueue(new UnlockListAction(list, watches));
        }

        public static void EditorLoadClass(string className) { Enqueue(new EditorLoadClassAction(className)); }

        public static void EditorGotoLine(int lineNo, int highlight) { Enqueue(new EditorGotoLineAction(lineNo, highlight)); }

        public static void AddBreakpoint(string className, int lineNo) { Enqueue(new ConnectBreakpointAction(className, lineNo)); }

        public static void RemoveBreakpoint(string className, int lineNo) { Enqueue(new DisconnectBreakpointAction(className, lineNo)); }
    }
}
