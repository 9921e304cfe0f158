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
    /// Always returns false whatever the arguments.
    /// </summary>
    public virtual bool SetDataPointerValue(RbctParameter vId, IRbctDotData value, int idx)
    {
        bool result=false;
        return result;
    }

}
}
