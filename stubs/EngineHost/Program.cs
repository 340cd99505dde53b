// Stand-in for the game engine that loads the debugger: it sets the callback (printing every
// command the debugger sends, and answering addbreakpoint / removebreakpoint with AddBreakpoint /
// RemoveBreakpoint, as the engine does), calls ShowDllForm, then makes one engine call per input
// line, its name and arguments as written ("EditorLoadClass Engine.Actor", "EditorGotoLine 12 1",
// "AddLineToLog hello"; the last argument takes the rest of the line), until the input ends.
// "SetCallback" alone drops the callback, as an engine that detaches.
using System;
using System.Linq;
using System.Reflection;
using UnrealDebugger;

namespace EngineHost
{
    static class Program
    {
        static void Callback(string command)
        {
            Console.WriteLine("command: " + command);
            string[] words = command.Split(' ');
            if (words.Length == 3 && words[0] == "addbreakpoint")
                DebuggerInterface.AddBreakpoint(words[1], int.Parse(words[2]));
            else if (words.Length == 3 && words[0] == "removebreakpoint")
                DebuggerInterface.RemoveBreakpoint(words[1], int.Parse(words[2]));
        }

        static void Main()
        {
            DebuggerInterface.SetCallback(Callback);
            DebuggerInterface.ShowDllForm();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new char[] { ' ' }, 2);
                if (words[0] == "SetCallback")
                {
                    DebuggerInterface.SetCallback(null);
                    continue;
                }
                MethodInfo method = typeof(DebuggerInterface).GetMethod(words[0], BindingFlags.Public | BindingFlags.Static);
                if (method == null || words[0].Length == 0)
                {
                    Console.WriteLine("unknown call: " + line);
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                string[] args = words.Length > 1 ? words[1].Split(new char[] { ' ' }, Math.Max(1, parameters.Length)) : new string[0];
                try
                {
                    object result = method.Invoke(null, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
                    if (result != null)
                        Console.WriteLine(words[0] + ": " + result);
                }
                catch (Exception e)
                {
                    Console.WriteLine("bad call: " + line + " (" + e.GetBaseException().Message + ")");
                }
            }
        }
    }
}
