/*
 * Entry object published over remoting, from which clients obtain the other wrappers; each Get
 * call builds a new wrapper.
 */
using Autodesk.ASD.Root;
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.ApplicationServices;

namespace RbctDNetServer
{
public class RbctDotCad : System.MarshalByRefObject, IRbctDotCad
{
	public RbctDotCad()
	{
	}

    public virtual IRbctDotRcad GetRcad()
    {
        IRbctDotRcad result = new RbctDotRcad();
        return result;
    }

    public virtual IRbctDotAutoCAD GetAutoCAD()
    {
        AcadApplication acadApp = null;
        Object axObject = null;
        acadApp = null;
        // Reads the running application's COM object; the cast throws InvalidCastException if it
        // is not an AcadApplication.
        axObject = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
        acadApp = (AcadApplication)axObject;

        IRbctDotAutoCAD result = new RbctDotAutoCAD(acadApp);
        return result;
    }

}
}
