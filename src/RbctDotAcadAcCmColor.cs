/*
 * Wraps an AutoCAD COM color object in a MarshalByRefObject so that callers of the
 * IRbctDotAcadAcCmColor interface can read and change it, with each member forwarding straight to
 * the single wrapped object.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
	/// RbctDotAcadAcCmColor
	public class RbctDotAcadAcCmColor : System.MarshalByRefObject,
		Autodesk.ASD.Root.IRbctDotAcadAcCmColor
	{
		// Constructor.
		public RbctDotAcadAcCmColor(AcadAcCmColor acadAcCmColor)
		{
			// The reference is stored as given without a null check, so a null argument only fails
			// once a member is first used.
			_acadAcCmColor = acadAcCmColor;
		}

		public virtual int EntityColor
		{
			set { _acadAcCmColor.EntityColor = value; }
			get { return _acadAcCmColor.EntityColor; }
		}

		public virtual string ColorName
		{
			get { return _acadAcCmColor.ColorName; }
		}

		public virtual string BookName
		{
			get { return _acadAcCmColor.BookName; }
		}

		public virtual void SetNames(string colorName, string bookName)
		{
			_acadAcCmColor.SetNames(colorName, bookName);
		}

		public virtual void Delete()
		{
			_acadAcCmColor.Delete();
		}

		public virtual int Red
		{
			get { return _acadAcCmColor.Red; }
		}

		public virtual int Blue
		{
			get { return _acadAcCmColor.Blue; }
		}

		public virtual int Green
		{
			get { return _acadAcCmColor.Green; }
		}

		public virtual void SetRGB(int red, int green, int blue)
		{
			_acadAcCmColor.SetRGB(red, green, blue);
		}

		public virtual eRBCT_ACCOLORMETHOD ColorMethod
		{
			// The cast converts by underlying number, so both enums must share numeric values;
			// this property is write-only.
			set { _acadAcCmColor.ColorMethod = (AcColorMethod)value; }
		}

		public virtual eRBCT_ACADCOLOR ColorIndex
		{
			// Same numeric cast as ColorMethod, from eRBCT_ACADCOLOR to AcColor.
			set { _acadAcCmColor.ColorIndex = (AcColor)value; }
		}

		public virtual void SetColorBookColor(string bookName, string colorName)
		{
			_acadAcCmColor.SetColorBookColor(bookName, colorName);
		}

		/// <summary>
		/// Public, so code holding the wrapper can reach the COM object directly.
		/// </summary>
		public AcadAcCmColor _acadAcCmColor; // 実際の COM インターフェースオブジェクト
	}

} // RbctDNetServer
