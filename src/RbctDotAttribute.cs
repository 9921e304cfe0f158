using Autodesk.ASD.Root;
using System;
using System.Runtime.CompilerServices;

namespace RbctDNetServer
{
/// <summary>
/// Holds a native attribute pointer, always null from the constructor.
/// </summary>
public class RbctDotAttribute : System.MarshalByRefObject, IRbctDotAttribute
{
    public unsafe RcIAttribute* _pAtt;

    public unsafe RbctDotAttribute()
    {
        _pAtt = null;
    }

    /// <summary>
    /// Stores the data pointer of an RbctDotData (none for null) at the index of the parameter;
    /// false while no native attribute is held or beyond the parameter's count.
    /// </summary>
    public virtual unsafe bool SetDataPointerValue(RbctParameter vId, IRbctDotData value, int idx)
    {
        bool result=false;
        if (_pAtt != null)
            result = NativeModule.SetDataPointerValue(_pAtt, Module1.GetParameterTypeMap()[vId], value == null ? null : ((RbctDotData)value)._pData, idx);
        return result;
    }

}
}
