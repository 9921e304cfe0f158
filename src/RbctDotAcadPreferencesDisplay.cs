/*
 * Remotable wrapper around AutoCAD's display-preferences COM object. It exposes only
 * LayoutCreateViewport, which is read and written straight through with nothing cached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; // For MarshalAs

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadPreferencesDisplay : MarshalByRefObject, IRbctDotAcadPreferencesDisplay
    {
        public AcadPreferencesDisplay _acadPreferencesDisplay;
        
        public RbctDotAcadPreferencesDisplay(AcadPreferencesDisplay acadPreferencesDisplay)
        {
            _acadPreferencesDisplay = acadPreferencesDisplay;
        }
       


#region Implement
public virtual bool LayoutCreateViewport
{
    // U1 marshalling makes the bool cross unmanaged boundaries as a single byte. It is applied to
    // both the getter's return and the setter's parameter so they match.
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesDisplay.LayoutCreateViewport; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesDisplay.LayoutCreateViewport = value;
}
}
#endregion
    }
}
