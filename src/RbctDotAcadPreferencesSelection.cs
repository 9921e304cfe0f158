/*
 * Exposes the pick-group setting of an AutoCAD COM selection-preferences object to remote callers.
 * The getter and setter both forward straight to the stored COM object and keep no copy, so each
 * read returns the current COM value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; // For MarshalAs

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadPreferencesSelection : MarshalByRefObject, IRbctDotAcadPreferencesSelection
    {
        /// <summary>
        /// Set only by the constructor. PickGroup reads and writes through it on every call.
        /// </summary>
        public AcadPreferencesSelection _acadPreferencesSelection;
        
        public RbctDotAcadPreferencesSelection(AcadPreferencesSelection acadPreferencesSelection)
        {
            _acadPreferencesSelection = acadPreferencesSelection;
        }
       


#region Implement
/// <summary>
/// U1 marshaling passes the bool as a single byte on both get and set.
/// </summary>
public virtual bool PickGroup
{
    [return:MarshalAs(UnmanagedType.U1)]
    get
{
bool obj;
obj = this._acadPreferencesSelection.PickGroup; 
return obj;
}
    [param:MarshalAs(UnmanagedType.U1)]
    set
{
this._acadPreferencesSelection.PickGroup = value;
}
}
#endregion
    }
}
