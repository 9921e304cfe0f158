/*
 * Wraps the drawing's group collection, keeping one RbctDotAcadGroup per group in a list built at
 * construction and after each Add. Each group wrapper also lists its members when it is created,
 * so every rebuild walks every member of every group. Count and enumeration read that list, while
 * Handle and ObjectName read the live collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using Autodesk.ASD.Root;



namespace RbctDNetServer
{
	// IRbctDotAcadGroups
	//---------------------------------------------------------------------
	public class RbctDotAcadGroups : MarshalByRefObject, IRbctDotAcadGroups
	{
		public RbctDotAcadGroups( AcadGroups acadGroups )
		{
			_acadGroups = acadGroups;
			_items = new List<IRbctDotAcadGroup>();
			ResetItems();
		}

		//-----------------------------------------------------------------
		protected void ResetItems()
		{
			_items.Clear();
			foreach( AcadGroup wItem in _acadGroups ) {
				IRbctDotAcadGroup wRbctDotItem = new RbctDotAcadGroup(wItem);
				_items.Add(wRbctDotItem);
			}
		}

		protected AcadGroups _acadGroups;
		protected List<IRbctDotAcadGroup> _items;


		//========================================
		//  IEnumerator
		//========================================

		public virtual IEnumerator GetEnumerator()
		{
			IEnumerator pIEnum = _items.GetEnumerator();
			return pIEnum;
		}

		//========================================
		//  IRbctDotAcadGroups
		//========================================

		//------------------------------------------
		public virtual IRbctDotAcadGroup Add( String name )
		{

			AcadGroup wGroup = _acadGroups.Add(name);
			// The rebuild puts the new group into the list, but the wrapper returned below is a
			// separate object from that list entry, so members appended through one are not seen
			// in the other's member list until it refreshes.
			ResetItems();
			IRbctDotAcadGroup wRbctDotGroup = new RbctDotAcadGroup(wGroup);
			return wRbctDotGroup;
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
				String pHandle = _acadGroups.Handle;
				return pHandle;
			}
		}
		public virtual String ObjectName
		{
			get
			{
				String rValue = _acadGroups.ObjectName;
				return rValue;
			}
		}
	}
}
