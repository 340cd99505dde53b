using System;

namespace UnrealDebugger
{
    /// <summary>
    /// A breakpoint on a one-based line of a class, "Package.Class". Healthy means that the engine
    /// holds it.
    /// </summary>
    [Serializable]
    public class Breakpoint
    {
        public string ClassName { get; set; }
        public int LineNo { get; set; }
        public bool Enabled { get; set; }
        public bool Healthy { get; set; }
    }
}
