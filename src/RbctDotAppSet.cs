/*
 * Holds the native RbctIAppSet pointer given by its creator; it exposes no members and neither
 * copies nor frees the pointed-to object.
 */
using Autodesk.ASD.Root;
using System;
using System.Runtime.CompilerServices;

namespace RbctDNetServer
{
public class RbctDotAppSet : System.MarshalByRefObject, IRbctDotAppSet
{
    protected unsafe RbctIAppSet* _pAppset;

    public unsafe RbctDotAppSet(RbctIAppSet* pAppset)
    {
        _pAppset = pAppset;
    }

}
}
