/*
 * Wraps a COM user-preferences object so callers reaching it through the interface can set its
 * keyboard priority, which is forwarded directly to the wrapped object.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadPreferencesUser : MarshalByRefObject, IRbctDotAcadPreferencesUser
    {
        public AcadPreferencesUser _acadPreferencesUser;
        
        public RbctDotAcadPreferencesUser(AcadPreferencesUser acadPreferencesUser)
        {
            _acadPreferencesUser = acadPreferencesUser;
        }
       


#region Implement
/// <summary>
/// Write-only; there is no getter.
/// </summary>
public virtual eRBCT_ACKEYBOARDPRIORITY KeyboardPriority
{
    set
{
// The enum cast maps by numeric value and does no range check.
this._acadPreferencesUser.KeyboardPriority = (AcKeyboardPriority)value;

  }
}
#endregion
    }
}
