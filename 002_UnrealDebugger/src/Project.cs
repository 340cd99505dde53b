using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace UnrealDebugger
{
    /// <summary>
    /// What the debugger keeps between runs: the source folder, the editor font and the
    /// breakpoints, keyed by the upper-cased full class name.
    /// </summary>
    [Serializable]
    public class Project
    {
        public Project()
        {
            EditorFont = new Font(FontFamily.GenericMonospace, 9.0f);
            Breakpoints = new MultiMap<string, Breakpoint>();
            SourcePath = "";
        }

        public string SourcePath { get; set; }

        [XmlIgnore]
        public string[] Filter
        {
            get { return new string[] { ".uc", ".uci" }; }
        }

        [XmlIgnore]
        public Font EditorFont { get; set; }

        /// <summary>The editor font as text, the form it takes in the project file.</summary>
        public string EditorFontName
        {
            get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(EditorFont); }
            set { EditorFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
        }

        public MultiMap<string, Breakpoint> Breakpoints { get; set; }

        public void Save(string file)
        {
            using (TextWriter writer = new StreamWriter(file))
                new XmlSerializer(typeof(Project)).Serialize(writer, this);
        }

        public static Project Load(string file)
        {
            using (TextReader reader = new StreamReader(file))
                return (Project)new XmlSerializer(typeof(Project)).Deserialize(reader);
        }
    }
}
