using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UnrealDebugger;
using UnrealDebugger.Panels;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnrealDebugger.Tests
{
    /// <summary>
    /// Plays the engine for the tests: a source folder of its own, the callback that records
    /// the debugger's commands and answers addbreakpoint / removebreakpoint as the engine does,
    /// and a way to run code on the debugger window's thread once the queued calls have run.
    /// </summary>
    public static class Engine
    {
        public static readonly string Source = Path.Combine(Path.GetTempPath(), "UnrealDebuggerTests", Guid.NewGuid().ToString("N"));
        public static readonly string Data = Path.Combine(Source, "_data");
        public static readonly List<string> Received = new List<string>();

        public const string Actor =
            "//=====\n// Actor: the base class.\n//=====\nclass Actor extends Object\n\tnative;\n\n" +
            "var int Health;\nvar string Title;\n\nfunction TakeDamage(int Damage)\n{\n\tHealth -= Damage;\n}\n\n" +
            "event Destroyed()\n{\n\tHealth = 0;\n}\n\ndefaultproperties\n{\n\tHealth=100\n}\n";

        static Engine()
        {
            Write("Engine/Classes/Actor.uc", Actor);
            Write("Engine/Classes/Pawn.uc", "class Pawn extends Actor;\n\nvar int health;\nvar int HealthMax;\n");
            Write("Engine/Classes/Gone.uc", "class Gone extends Actor;\n");
            Write("Engine/Inc/Globals.uci", "`define HEALTH 100\n");
            Write("Other/Classes/Actor.uc", "class Actor extends Object;\n\nvar int Health;\n");
            Write("Core/Classes/Object.uc", "class Object;\n");
            Write("readme.txt", "not a script\n");
            Environment.SetEnvironmentVariable("UNREALDEBUGGER_SOURCE", Source);
            Environment.SetEnvironmentVariable("UNREALDEBUGGER_DATA", Data);
            DebuggerInterface.SetCallback(Callback);
            DebuggerInterface.ShowDllForm();
        }

        /// <summary>Called by each test class before its test: the first call runs the setup above, whatever test runs first.</summary>
        public static void Start() { }

        public static string Write(string file, string text)
        {
            string path = Path.Combine(Source, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public static void Callback(string command)
        {
            lock (Received)
                Received.Add(command);
            string[] words = command.Split(' ');
            if (words[0] == "addbreakpoint")
                DebuggerInterface.AddBreakpoint(words[1], int.Parse(words[2]));
            else if (words[0] == "removebreakpoint")
                DebuggerInterface.RemoveBreakpoint(words[1], int.Parse(words[2]));
        }

        public static string LastReceived
        {
            get { lock (Received) return Received.LastOrDefault(); }
        }

        public static UnrealDebuggerIDE IDE
        {
            get { return UnrealDebuggerIDE.Instance; }
        }

        /// <summary>Runs on the window's thread after every call queued so far, twice over so that answers queued by them have run too.</summary>
        public static T Ui<T>(Func<T> function)
        {
            IDE.Invoke(new MethodInvoker(delegate { }));
            return (T)IDE.Invoke(function);
        }

        public static void Ui(MethodInvoker action)
        {
            Ui<object>(() => { action(); return null; });
        }

        public static DockPanel DockPanel
        {
            get { return IDE.Controls.OfType<DockPanel>().Single(); }
        }

        public static T Panel<T>() where T : DockContent
        {
            return Ui(() => DockPanel.Contents.OfType<T>().Single());
        }

        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static Document LoadClass(string className)
        {
            DebuggerInterface.EditorLoadClass(className);
            return Ui(() => IDE.ActiveDocument);
        }

        public static Document Open(string file)
        {
            return Ui(() =>
            {
                Document document = IDE.GetDocumentFromFile(Path.Combine(Source, file));
                IDE.ShowDocument(document);
                return document;
            });
        }

        /// <summary>Waits for the error dialog that a queued call shows, closes it and gives its message.</summary>
        public static string CloseExceptionMessageBox()
        {
            for (int i = 0; i < 200; ++i)
            {
                ExceptionMessageBox box = Application.OpenForms.OfType<ExceptionMessageBox>().FirstOrDefault();
                if (box != null)
                {
                    string message = (string)box.Invoke(new Func<string>(() => box.Controls.OfType<Label>().Single().Text));
                    box.BeginInvoke(new MethodInvoker(box.Close));
                    return message;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>Raises a control's protected On... event method, as Windows Forms does for input.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }
    }
}
