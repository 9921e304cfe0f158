/*
 * Remotable object with no members; RbctDotRcad.GetDbEditService creates a new one per call.
 */
using Autodesk.ASD.Root;
using System;

namespace RbctDNetServer
{
public class RbctDotDbEditService : System.MarshalByRefObject, IRbctDotDbEditService
{
	public RbctDotDbEditService()
	{
	}
}
}
