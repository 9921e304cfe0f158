/*
 * Exposes an AutoCAD COM preferences object to remote callers, since MarshalByRefObject lets the
 * object be used by reference across an application-domain boundary. The constructor stores the
 * COM reference, and that reference is the only state. Each property reads the matching sub-object
 * from it and hands it back inside a wrapper that implements the caller-facing interface.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadPreferences : MarshalByRefObject, IRbctDotAcadPreferences
    {
        /// <summary>
        /// Set only by the constructor in this code. Every getter reads through it, so a null
        /// reference makes each property throw NullReferenceException.
        /// </summary>
        public AcadPreferences _acadPreferences;
        
        public RbctDotAcadPreferences(AcadPreferences acadPreferences)
        {
            _acadPreferences = acadPreferences;
        }
         #region Implement
/// <summary>
/// Each get wraps the COM object in a new wrapper, so two reads never return the same instance.
/// </summary>
public virtual Autodesk.ASD.Root.IRbctDotAutoCAD Application
{
    get
{
Autodesk.ASD.Root.IRbctDotAutoCAD obj;
Autodesk.AutoCAD.Interop.AcadApplication autoObj;
autoObj = this._acadPreferences.Application;
// The raw AcadApplication is wrapped so the caller receives the interface type rather than the COM
// object.
obj = new RbctDotAutoCAD(autoObj);
return obj;
}
}
/// <summary>
/// A fresh wrapper is created on every access, and the same holds for System, User and Display.
/// </summary>
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesSelection Selection
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesSelection obj;
Autodesk.AutoCAD.Interop.AcadPreferencesSelection autoObj;
autoObj = this._acadPreferences.Selection;
obj = new RbctDotAcadPreferencesSelection(autoObj);
return obj;
}
}
/// <summary>
/// Because a member is named System, any code in this class has to write global::System to reach
/// the namespace.
/// </summary>
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesSystem System
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesSystem obj;
Autodesk.AutoCAD.Interop.AcadPreferencesSystem autoObj;
autoObj = this._acadPreferences.System;
obj = new RbctDotAcadPreferencesSystem(autoObj);
return obj;
}
}
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesUser User
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesUser obj;
Autodesk.AutoCAD.Interop.AcadPreferencesUser autoObj;
autoObj = this._acadPreferences.User;
obj = new RbctDotAcadPreferencesUser(autoObj);
return obj;
}
}
public virtual Autodesk.ASD.Root.IRbctDotAcadPreferencesDisplay Display
{
    get
{
Autodesk.ASD.Root.IRbctDotAcadPreferencesDisplay obj;
Autodesk.AutoCAD.Interop.AcadPreferencesDisplay autoObj;
autoObj = this._acadPreferences.Display;
obj = new RbctDotAcadPreferencesDisplay(autoObj);
return obj;
}
}
#endregion
    }
}
