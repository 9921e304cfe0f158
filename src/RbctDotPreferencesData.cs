/*
 * Stores an RBCTUsrOpt pointer, an RBCTObjectMaps pointer and a context type exactly as given at
 * construction; none are exposed, copied or freed here.
 */
using Autodesk.ASD.Root;
using System;
using System.Runtime.CompilerServices;

namespace RbctDNetServer
{
public class RbctDotPreferencesData : System.MarshalByRefObject, IRbctDotPreferencesData
{
    protected unsafe RBCTUsrOpt* _pData;
    protected unsafe RBCTObjectMaps* _pNameMap;
    protected RBCTCONTEXT_TYPE _contextType;

    public unsafe RbctDotPreferencesData(RBCTUsrOpt* pData, RBCTObjectMaps* pNameMap, RBCTCONTEXT_TYPE contextType)
    {
        _pData = pData;
        _pNameMap = pNameMap;
        _contextType = contextType;
    }

}
}
