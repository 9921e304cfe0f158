/*
 * Wraps one AutoCAD line-type COM object so it can be passed by reference across a remoting
 * boundary. Each property reads or writes straight through to the wrapped object, with nothing
 * cached in between.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadLineType : MarshalByRefObject, IRbctDotAcadLineType
    {
        /// <summary>
        /// Set once by the constructor. Every property dereferences it, so a null here fails only
        /// on first use.
        /// </summary>
        protected Autodesk.AutoCAD.Interop.Common.AcadLineType _acadLineType;
        
        public RbctDotAcadLineType(AcadLineType acadLineType)
        {
            this._acadLineType = acadLineType;
        }
       


#region Implement
public virtual string Name
{
    get
{
string obj;
obj = this._acadLineType.Name; 
return obj;
}
    set
{
// The new name goes to the COM object unchecked; any rejection comes from AutoCAD itself.
this._acadLineType.Name = value;
}
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLineType.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLineType.ObjectName; 
return obj;
}
}
#endregion
    }
}
