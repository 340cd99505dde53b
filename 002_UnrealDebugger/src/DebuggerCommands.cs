namespace UnrealDebugger
{
    public delegate void DebuggerCallback(string command);

    /// <summary>
    /// Text commands sent back to the engine through the callback it set; each says whether it
    /// reached the engine.
    /// </summary>
    public class DebuggerCommands
    {
        internal DebuggerCallback Callback { get; set; }

        public bool Execute(string command)
        {
            DebuggerCallback callback = Callback;
            if (callback == null)
                return false;
            callback(command);
            return true;
        }

        public bool ConnectBreakpoint(string className, int lineNo)
        {
            return Execute("addbreakpoint " + className + " " + lineNo);
        }

        public bool DisconnectBreakpoint(string className, int lineNo)
        {
            return Execute("removebreakpoint " + className + " " + lineNo);
        }
    }
}
