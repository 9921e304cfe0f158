/*
 * Remotable holder of a context type stored at construction; it has no other state or members.
 */
using Autodesk.ASD.Root;
using System;

namespace RbctDNetServer
{
public class RbctDotUnitUtil : System.MarshalByRefObject, IRbctDotUnitUtil
{
    protected RBCTCONTEXT_TYPE _contextType;

	public RbctDotUnitUtil(RBCTCONTEXT_TYPE contextType)
	{
        _contextType = contextType;
	}

}
}
