using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
	/// RbctDotAcGeService
	public class RbctDotAcGeService : System.MarshalByRefObject,
		Autodesk.ASD.Root.IRbctDotAcGeService
	{
		// Constructor.
		public RbctDotAcGeService()
		{
		}

	}

} // RbctDNetServer
