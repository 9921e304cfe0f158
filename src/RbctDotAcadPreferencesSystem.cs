/*
 * Remotable wrapper around AutoCAD's system-preferences COM object. It exposes only
 * ShowWarningMessages, which is read and written straight through with nothing cached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; // For MarshalAs

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadPreferencesSystem : MarshalByRefObject, IRbctDotAcadPreferencesSystem
    {
        public AcadPreferencesSystem _acadPreferencesSystem;
        
        public RbctDotAcadPreferencesSystem(AcadPreferencesSystem acadPreferencesSystem)
        {
            _acadPreferencesSystem = acadPreferencesSystem;
        }
       


#region Implement
public virtual bool ShowWarningMessages
{
    // U1 marshalling makes the bool cross unmanaged boundaries as a single byte. It is applied to
    // both the getter's return and the setter's parameter so they match.
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesSystem.ShowWarningMessages; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesSystem.ShowWarningMessages = value;
}
}
#endregion
    }
}
