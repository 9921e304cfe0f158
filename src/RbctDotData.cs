/*
 * Remotable holder of a native RcIData pointer, null until set; RbctDotAttribute reads it.
 */
using Autodesk.ASD.Root;
using System;

namespace RbctDNetServer
{
public class RbctDotData : System.MarshalByRefObject, IRbctDotData
{

    public unsafe RcIData* _pData;

	public unsafe RbctDotData()
	{
        _pData = null;
	}

}
}
