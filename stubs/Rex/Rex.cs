// Stand-in for the REX extension framework (Autodesk.REX.Common): a loader that runs macros by
// name and the asynchronous command object; no real extension is loaded.
using System;
using System.Collections.Generic;

namespace Autodesk.REX.Common
{
    /// <summary>
    /// A loaded REX framework; disposing it unloads it.
    /// </summary>
    public interface IREXLoader : IDisposable
    {
        int RunMacro(string name, string context);
    }

    /// <summary>
    /// Runs the macros it knows by name. Result codes: the macro's own code, -1 for an empty name,
    /// -2 for an unknown one, -3 once the loader is disposed.
    /// </summary>
    public class REXLoader : IREXLoader
    {
        /// <summary>
        /// Macros the framework knows, by name; each takes the context and answers its code.
        /// </summary>
        public static readonly Dictionary<string, Func<string, int>> Macros = new Dictionary<string, Func<string, int>>();

        public static string LastMacro { get; private set; }
        public static string LastContext { get; private set; }

        private bool disposed;

        public int RunMacro(string name, string context)
        {
            LastMacro = name;
            LastContext = context;
            Func<string, int> macro;
            if (disposed)
                return -3;
            if (string.IsNullOrEmpty(name))
                return -1;
            if (!Macros.TryGetValue(name, out macro))
                return -2;
            return macro(context);
        }

        public void Dispose()
        {
            disposed = true;
        }
    }

    /// <summary>
    /// The asynchronous REX command: RunCmd asks for it to run, the host's command notifications
    /// move it on.
    /// </summary>
    public class REXAsyncCommand : MarshalByRefObject
    {
        public string State { get; private set; } = "Idle";

        /// <summary>
        /// How often it was asked to run.
        /// </summary>
        public int Runs { get; private set; }

        public void RunCmd()
        {
            Runs++;
            State = "Running";
        }

        public void CmdWillStart()
        {
            State = "Started";
        }

        public void CmdEnded()
        {
            State = "Ended";
        }

        public void CmdCancelled()
        {
            State = "Cancelled";
        }

        public void CmdFailed()
        {
            State = "Failed";
        }
    }

    public static class REXAsyncCommandClientServer
    {
        /// <summary>
        /// The server side's command object, a new one on each call.
        /// </summary>
        public static object ServerASDObject()
        {
            return new REXAsyncCommand();
        }
    }
}
