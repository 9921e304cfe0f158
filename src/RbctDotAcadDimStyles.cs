/*
 * Wraps the drawing's dimension style collection and keeps a list of wrappers, one per style. The
 * list is built when the object is created and rebuilt after each Add. Count and enumeration read
 * that list, while Handle and ObjectName read the live collection. Styles added or removed outside
 * this class therefore stay unseen by Count and enumeration until ResetItems runs again.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using Autodesk.ASD.Root;



namespace RbctDNetServer
{
	// IRbctDotAcadDimStyles
	//---------------------------------------------------------------------
	public class RbctDotAcadDimStyles : MarshalByRefObject, IRbctDotAcadDimStyles
	{
		//========================================
		//  IEnumerator
		//========================================

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			IEnumerator pIEnum = _items.GetEnumerator();
			return pIEnum;
		}

		//========================================
		//  IRbctDotAcadDimStyles
		//========================================

		//------------------------------------------
		public virtual IRbctDotAcadDimStyle Add( String name )
		{
			AcadDimStyle wStyle = _acadDimStyles.Add(name);
			// Rebuilding here makes Count and enumeration include the new style; the wrapper
			// returned below is a separate instance from the one placed in the list.
			ResetItems();
			IRbctDotAcadDimStyle wRbctDotStyle = new RbctDotAcadDimStyle(wStyle);
			return wRbctDotStyle;
		}

		public virtual int Count
		{
			get
			{
				int n = _items.Count;
				return n;
			}
		}

		public virtual String Handle
		{
			get
			{
				String pHandle = _acadDimStyles.Handle;
				return pHandle;
			}
		}
		public virtual String ObjectName
		{
			get
			{
				String rValue = _acadDimStyles.ObjectName;
				return rValue;
			}
		}

		//========================================
		//	protected functions
		//========================================

		//-----------------------------------------------------------------
		public RbctDotAcadDimStyles( AcadDimStyles acadDimStyles )
		{
			_acadDimStyles = acadDimStyles;
			_items = new List<IRbctDotAcadDimStyle>();
			ResetItems();
		}

		//-----------------------------------------------------------------
		protected void ResetItems()
		{
			// Clearing first makes each rebuild match the collection's current contents instead of
			// appending duplicates of styles already listed.
			_items.Clear();
			foreach( AcadDimStyle wItem in _acadDimStyles ) {
				IRbctDotAcadDimStyle wRbctDotItem = new RbctDotAcadDimStyle(wItem);
				_items.Add(wRbctDotItem);
			}
		}

		//========================================
		//	public/protected data
		//========================================

		protected AcadDimStyles _acadDimStyles;
		protected List<IRbctDotAcadDimStyle> _items;
	}
}
