/*
 * Wraps one AutoCAD dimension style for callers of IRbctDotAcadDimStyle and keeps no copy of its
 * data, so each property read or write goes straight to the held COM object. Deriving from
 * MarshalByRefObject lets callers in another application domain use it through a proxy.
 */
using System;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using Autodesk.ASD.Root;



namespace RbctDNetServer
{
	// IRbctDotAcadDimStyle
	//---------------------------------------------------------------------
	public class RbctDotAcadDimStyle : MarshalByRefObject, IRbctDotAcadDimStyle
	{
		public RbctDotAcadDimStyle( AcadDimStyle acadDimStyle )
		{
			_acadDimStyle = acadDimStyle;
		}

		public AcadDimStyle _acadDimStyle;

		//========================================
		//  IRbctDotAcadDimStyle
		//========================================

		public virtual String Name
		{
			get
			{
				String pName = _acadDimStyle.Name;
				return pName;
			}
			set
			{
				// The rename is applied to the style at once, so a following Name read returns the
				// new value.
				_acadDimStyle.Name = value;
			}
		}

		public virtual String Handle
		{
			get
			{
				String pHandle = _acadDimStyle.Handle;
				return pHandle;
			}
		}
		public virtual String ObjectName
		{
			get
			{
				String rValue = _acadDimStyle.ObjectName;
				return rValue;
			}
		}
	}
}
