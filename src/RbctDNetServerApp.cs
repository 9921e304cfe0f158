using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Runtime;

[assembly: ExtensionApplication(typeof(RbctDNetServer.RbctDNetServerApp))]

namespace RbctDNetServer
{
    /// <summary>
    /// Start of the plug-in: the host calls Initialize on load and Terminate on unload, and runs
    /// the commands below.
    /// </summary>
    public class RbctDNetServerApp : IExtensionApplication
    {
        public virtual void Initialize()
        {
            Module1.RbctRemotingRegister();

            Document doc = Application.DocumentManager.MdiActiveDocument;
            doc.CommandWillStart += (sender, e) => Module1.RbctDRexCmdWillStart();
            doc.CommandEnded += (sender, e) => Module1.RbctDRexCmdEnded();
            doc.CommandCancelled += (sender, e) => Module1.RbctDRexCmdCancelled();
            doc.CommandFailed += (sender, e) => Module1.RbctDRexCmdFailed();
        }

        public virtual void Terminate()
        {
            Module1.RbctDisposeRexLoader();
            RbctRemoting.Unregister();
        }

        /// <summary>
        /// Asks for a macro name and its context, runs the macro and prints the result code.
        /// </summary>
        [CommandMethod("RBCTRUNREXMACRO")]
        public virtual void RunRexMacro()
        {
            AcadUtility utility = ((AcadApplication)Application.AcadApplication).ActiveDocument.Utility;
            string name = utility.GetString(0, "Macro name: ");
            string context = utility.GetString(1, "Context: ");
            int result;
            unsafe
            {
                fixed (char* pName = name, pContext = context)
                {
                    result = Module1.RbctRunRexMacro(pName, pContext);
                }
            }
            utility.Prompt("Result code: " + result + "\n");
        }

        [CommandMethod("RBCTRUNDREXCMD")]
        public virtual void RunDRexCmd()
        {
            Module1.RbctRunDRexCmd();
        }
    }
}
