using System;

using System.ComponentModel;

namespace UnrealDebugger
{
    /// <summary>
    /// Marked serializable so runtime serializers can persist a file-and-line pair.
    /// </summary>
    [Serializable]
    public class FileRef
    {
        /// <summary>
        /// The ComponentModel attributes group these properties under "File" and label them
        /// wherever component descriptors are shown.
        /// </summary>
        [Category("File"), DisplayName("File Name"), Description("File Name")]
        public string FileName { get; set; }
        [Category("File"), DisplayName("Line Number"), Description("Line number")]
        public int LineNo { get; set; }

        /// <summary>
        /// Leaves FileName null and LineNo zero until set.
        /// </summary>
        public FileRef()
        { }

        public FileRef(string fileName, int lineNo)
        {
            FileName = fileName;
            LineNo = lineNo;
        }
    }
}
