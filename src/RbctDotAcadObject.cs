/*
 * Generic remotable wrapper for any AutoCAD COM object, exposing only Handle and ObjectName. The
 * constructor casts its argument to IAcadObject, so a non-null argument that isn't one throws at
 * construction instead of on first use.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadObject : MarshalByRefObject, IRbctDotAcadObject
    {
        public IAcadObject _acadObj;
        
        public RbctDotAcadObject(Object acadObj)
        {
            this._acadObj = (IAcadObject) acadObj;
        }
       
#region Implement
public virtual string Handle
{
    get
{
string obj;
obj = this._acadObj.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadObj.ObjectName; 
return obj;
}
}
#endregion
    }
}
