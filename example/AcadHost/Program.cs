// The host's part of the CAD system, no more: loads the plug-in as NETLOAD would and is its
// command line until the end of standard input.
using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

public static class Program
{
    public static int Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RbctDNetServer.dll");
        Assembly plugin = Assembly.LoadFrom(path);
        ExtensionApplicationAttribute start = (ExtensionApplicationAttribute)Attribute.GetCustomAttribute(plugin, typeof(ExtensionApplicationAttribute));
        IExtensionApplication app = (IExtensionApplication)Activator.CreateInstance(start.Type);
        app.Initialize();
        Console.WriteLine("Loaded " + plugin.GetName().Name + "; type commands, end of input quits.");

        string line;
        while ((line = CommandLine.ReadCommand()) != null)
        {
            Application.AcadApplication.ActiveDocument.SendCommand(line + "\n");
        }
        app.Terminate();
        return 0;
    }
}
