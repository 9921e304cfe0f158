/*
 * Exercises the server's AutoCAD extension application the way the host loads it. Each test
 * creates the class named by the assembly's ExtensionApplication attribute, initializes it, and
 * terminates it on dispose. Tests reach the server in one of two ways: over a shared IPC client
 * channel at a fixed URL, or by sending command text to the active document while console output
 * is captured. The tests share static state: the client channel, the redirected console, the
 * loader's macro table and the async command's counters. For that reason, test parallelization is
 * disabled for the whole assembly.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.REX.Common;
using RbctDNetServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the host joins it: loaded through its ExtensionApplication attribute,
/// initialized for each test and terminated after it.
/// </summary>
public class StartTests : IDisposable
{
    const string Url = "ipc://RbctDNetServer/RbctDotCad";
    /// <summary>
    /// Static, so the IPC client channel is registered with ChannelServices once per process; the
    /// null check in the constructor keeps later test instances from registering it again.
    /// </summary>
    static IpcClientChannel client;
    readonly IExtensionApplication app;

    public StartTests()
    {
        if (client == null)
        {
            client = new IpcClientChannel();
            ChannelServices.RegisterChannel(client, false);
        }
        // The type comes from the assembly attribute rather than being named directly, so the test
        // follows the same route the host takes to find the extension.
        ExtensionApplicationAttribute start = (ExtensionApplicationAttribute)Attribute.GetCustomAttribute(typeof(RbctDotCad).Assembly, typeof(ExtensionApplicationAttribute));
        app = (IExtensionApplication)Activator.CreateInstance(start.Type);
        app.Initialize();
    }

    public void Dispose()
    {
        app.Terminate();
    }

    /// <summary>
    /// Subclasses the loader only to read its protected static _pRexLoader field, which shows
    /// whether Terminate has cleared the current loader.
    /// </summary>
    class LoaderProbe : RbctRexLoader
    {
        public static IREXLoader Current => _pRexLoader;
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while the command text runs, restores it in finally
    /// even if the command throws, and returns whatever was written; newlines separate the command
    /// name from the answers to its prompts.
    /// </summary>
    static string Run(string commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Application.AcadApplication.ActiveDocument.SendCommand(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

#pragma warning disable xUnit1013
    [CommandMethod("TESTFAIL")]
    public static void Fail()
    {
        throw new InvalidOperationException("test command failed");
    }

    [CommandMethod("TESTASK")]
    public static void Ask()
    {
        new RbctDotCad().GetAutoCAD().ActiveDocument.Utility.GetString(0, "Anything: ");
    }
#pragma warning restore xUnit1013

    [Fact]
    public void ClientReachesTheServerOverIpcUntilTerminate()
    {
        IRbctDotCad cad = (IRbctDotCad)Activator.GetObject(typeof(IRbctDotCad), Url);
        IRbctDotAcadLine line = cad.GetAutoCAD().ActiveDocument.ModelSpace.AddLine(new double[] { 0, 0, 0 }, new double[] { 2, 0, 0 });
        Assert.True(RemotingServices.IsTransparentProxy(cad));
        Assert.Equal(new double[] { 2, 0, 0 }, (double[])line.EndPoint);
        Assert.True(cad.GetRcad().GetAsdUtilService().ResetDBProperties());

        RbctDotAcadLine served = (RbctDotAcadLine)new RbctDotCad().GetAutoCAD().ActiveDocument.HandleToObject(line.Handle);
        Assert.Equal("AcDbLine", served.ObjectName);

        Run("RBCTRUNREXMACRO\nx\ny\n");
        IREXLoader loader = LoaderProbe.Current;
        // After this Terminate, the loader captured earlier answers -3 and the URL stops
        // resolving; the Initialize below must follow, because Dispose calls Terminate again.
        app.Terminate();
        Assert.Null(LoaderProbe.Current);
        Assert.Equal(-3, loader.RunMacro("x", "y"));
        Assert.ThrowsAny<Exception>(() => ((IRbctDotCad)Activator.GetObject(typeof(IRbctDotCad), Url)).GetAutoCAD());

        app.Initialize();
        Assert.NotNull(((IRbctDotCad)Activator.GetObject(typeof(IRbctDotCad), Url)).GetAutoCAD().ActiveDocument);
    }

    [Fact]
    public void MacroCommandRunsTheNamedMacroWithItsContext()
    {
        // The stub macro returns its context's length, so "some context" (12 characters) yields
        // result code 12.
        REXLoader.Macros["TESTMACRO"] = context => context.Length;

        string output = Run("RBCTRUNREXMACRO\nTESTMACRO\nsome context\n");
        Assert.Equal("TESTMACRO", REXLoader.LastMacro);
        Assert.Equal("some context", REXLoader.LastContext);
        Assert.Contains("Result code: 12", output);

        Assert.Contains("Result code: -2", Run("RBCTRUNREXMACRO\nNOSUCHMACRO\nx\n"));
        Assert.Contains("Result code: -1", Run("RBCTRUNREXMACRO\n\n\n"));
    }

    [Fact]
    public void AsyncCommandFollowsTheCommandNotifications()
    {
        REXAsyncCommand command = (REXAsyncCommand)new RbctDotCad().GetRcad().GetArex();
        int runs = command.Runs;

        Run("RBCTRUNDREXCMD\n");
        Assert.Equal(runs + 1, command.Runs);
        Assert.Equal("Ended", command.State);

        Assert.Contains("failed", Run("TESTFAIL\n"));
        Assert.Equal("Failed", command.State);

        // An empty input reader leaves the prompt in TESTASK without an answer, and the test
        // expects the command to end as Cancelled.
        Console.SetIn(new StringReader(""));
        Run("TESTASK\n");
        Assert.Equal("Cancelled", command.State);

        Assert.Contains("Unknown command \"NOSUCHCOMMAND\".", Run("NOSUCHCOMMAND\n"));
    }

    [Fact]
    public void ResolveHandlerAnswersOnlyThisServerAssembly()
    {
        System.Reflection.Assembly server = typeof(RbctDotCad).Assembly;
        // Both the full display name and the bare name resolve to the server assembly, while a
        // longer name sharing the prefix, or an unrelated name, gives null.
        Assert.Same(server, RbctRemoting.MyResolveEventHandler(null, new ResolveEventArgs("RbctDNetServer, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")));
        Assert.Same(server, RbctRemoting.MyResolveEventHandler(null, new ResolveEventArgs("RbctDNetServer")));
        Assert.Null(RbctRemoting.MyResolveEventHandler(null, new ResolveEventArgs("RbctDNetServer.Tests, Version=1.0.0.0")));
        Assert.Null(RbctRemoting.MyResolveEventHandler(null, new ResolveEventArgs("Stubs")));
    }
}
