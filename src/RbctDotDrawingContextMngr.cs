/*
 * Remotable object with no members; RbctDotRcad.GetDrawingContextMngr creates a new one per call.
 */
using Autodesk.ASD.Root;
using System;

namespace RbctDNetServer
{
public class RbctDotDrawingContextMngr : System.MarshalByRefObject, IRbctDotDrawingContextMngr
{
}
}
