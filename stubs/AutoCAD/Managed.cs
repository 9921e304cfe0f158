// Stand-in for the CAD system's managed API (application, documents, command events, plug-in
// attributes) and its command line: commands run by name, prompts read pending input, then stdin.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>The plug-in's start class: Initialize when loaded, Terminate when unloaded.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>Marks a public parameterless method as the command of that name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        static readonly Lazy<Interop.AcadApplication> app = new Lazy<Interop.AcadApplication>(() => new Interop.AcadApplication());

        /// <summary>The process-wide application, made on first use with one open document.</summary>
        public static Interop.AcadApplication AcadApplication => app.Value;

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }

    public class DocumentCollection
    {
        internal DocumentCollection()
        {
        }

        public Document MdiActiveDocument => Application.AcadApplication.ActiveDocument?.Managed;
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(string globalCommandName)
        {
            GlobalCommandName = globalCommandName;
        }

        public string GlobalCommandName { get; }
    }

    /// <summary>The managed side of one COM document.</summary>
    public class Document
    {
        internal Document(AcadDocument com)
        {
            Com = com;
        }

        internal readonly AcadDocument Com;

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;

        internal void OnWillStart(CommandEventArgs e) { CommandWillStart?.Invoke(this, e); }
        internal void OnEnded(CommandEventArgs e) { CommandEnded?.Invoke(this, e); }
        internal void OnCancelled(CommandEventArgs e) { CommandCancelled?.Invoke(this, e); }
        internal void OnFailed(CommandEventArgs e) { CommandFailed?.Invoke(this, e); }
    }

    /// <summary>
    /// The command line. One reader thread reads standard input; each typed line goes to a prompt
    /// that waits for an answer, else to ReadCommand (the host's loop). Text sent with SendCommand
    /// is pending input: its first word is the command, the rest answers the prompts in order.
    /// A prompt with no answer left (end of input) throws OperationCanceledException.
    /// </summary>
    public static class CommandLine
    {
        static readonly object gate = new object();
        static readonly Queue<string> typed = new Queue<string>();
        static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        static Thread reader;
        static bool ended, running;
        static int waiting;
        static string pending = "";

        /// <summary>The next line typed on standard input; null at its end.</summary>
        public static string ReadCommand()
        {
            lock (gate)
            {
                Start();
                while (true)
                {
                    if (waiting == 0 && typed.Count > 0)
                    {
                        return typed.Dequeue();
                    }
                    if (ended && typed.Count == 0)
                    {
                        return null;
                    }
                    Monitor.Wait(gate);
                }
            }
        }

        /// <summary>Prints the prompt and answers from pending input, else from the next typed line.</summary>
        internal static string ReadAnswer(string prompt, bool spaces)
        {
            Console.Write(prompt);
            lock (gate)
            {
                var answer = Take(spaces);
                if (answer != null)
                {
                    Console.WriteLine(answer);
                    return answer;
                }
                Start();
                waiting++;
                try
                {
                    while (typed.Count == 0 && !ended)
                    {
                        Monitor.Wait(gate);
                    }
                    if (typed.Count == 0)
                    {
                        Console.WriteLine("*Cancel*");
                        throw new OperationCanceledException("No input left for the prompt: " + prompt);
                    }
                    // a typed line is input like any other: a space may end the answer, the rest stays pending
                    pending = typed.Dequeue() + "\n";
                    answer = Take(spaces);
                    if (Console.IsInputRedirected)
                    {
                        Console.WriteLine(answer);
                    }
                    return answer;
                }
                finally
                {
                    waiting--;
                    Monitor.PulseAll(gate);
                }
            }
        }

        /// <summary>Runs the commands in the text; text sent while a command runs is run after it.</summary>
        internal static void Send(AcadDocument doc, string text)
        {
            lock (gate)
            {
                pending += text;
                if (running)
                {
                    return;
                }
                running = true;
            }
            try
            {
                string name;
                while ((name = NextName()) != null)
                {
                    Run(doc, name);
                }
            }
            finally
            {
                running = false;
            }
        }

        static string NextName()
        {
            lock (gate)
            {
                pending = pending.TrimStart(' ', '\t', '\r', '\n');
                return Take(false);
            }
        }

        /// <summary>The next answer of the pending input: up to a newline (or a space, unless spaces are allowed).</summary>
        static string Take(bool spaces)
        {
            if (pending.Length == 0)
            {
                return null;
            }
            int i = spaces ? pending.IndexOf('\n') : pending.IndexOfAny(new[] { ' ', '\n' });
            var answer = i < 0 ? pending : pending.Substring(0, i);
            pending = i < 0 ? "" : pending.Substring(i + 1);
            return answer.TrimEnd('\r');
        }

        static void Run(AcadDocument doc, string name)
        {
            var method = Find(name);
            if (method == null)
            {
                Console.WriteLine("Unknown command \"" + name.ToUpperInvariant() + "\".");
                return;
            }
            var e = new CommandEventArgs(method.GetCustomAttribute<Runtime.CommandMethodAttribute>().GlobalName.ToUpperInvariant());
            doc.Managed.OnWillStart(e);
            try
            {
                method.Invoke(method.IsStatic ? null : Instance(method.DeclaringType), null);
                doc.Managed.OnEnded(e);
            }
            catch (TargetInvocationException x) when (x.InnerException is OperationCanceledException)
            {
                doc.Managed.OnCancelled(e);
            }
            catch (TargetInvocationException x)
            {
                Console.WriteLine("Command " + e.GlobalCommandName + " failed: " + x.InnerException);
                doc.Managed.OnFailed(e);
            }
        }

        static object Instance(Type t)
        {
            lock (instances)
            {
                if (!instances.TryGetValue(t, out var o))
                {
                    instances[t] = o = Activator.CreateInstance(t);
                }
                return o;
            }
        }

        /// <summary>The [CommandMethod] of that name (any case) in the loaded assemblies that use this API.</summary>
        static MethodInfo Find(string name)
        {
            var api = typeof(Runtime.CommandMethodAttribute).Assembly;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == api || Uses(a, api.GetName().Name)))
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException x)
                {
                    types = x.Types.Where(t => t != null).ToArray();
                }
                var m = types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    .FirstOrDefault(mi => string.Equals(mi.GetCustomAttribute<Runtime.CommandMethodAttribute>()?.GlobalName, name, StringComparison.OrdinalIgnoreCase));
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        static bool Uses(Assembly a, string api)
        {
            try
            {
                return a.GetReferencedAssemblies().Any(r => r.Name == api);
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }

        static void Start()
        {
            if (reader != null)
            {
                return;
            }
            reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lock (gate)
                    {
                        typed.Enqueue(line);
                        Monitor.PulseAll(gate);
                    }
                }
                lock (gate)
                {
                    ended = true;
                    Monitor.PulseAll(gate);
                }
            }) { IsBackground = true, Name = "command line input" };
            reader.Start();
        }
    }
}
