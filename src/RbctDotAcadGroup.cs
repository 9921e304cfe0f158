/*
 * Wraps one AutoCAD group and keeps a list of entity wrappers for its members, built at
 * construction and rebuilt after each append, removal or update. Callers pass arrays of wrappers,
 * which are turned into AutoCAD entity arrays before the group sees them. After each such call,
 * the member list is rebuilt from the group itself. Count, Item and enumeration read only the
 * list, so member changes made outside this class stay unseen until one of those calls runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using RbctDNetServer;
using Autodesk.ASD.Root;



namespace RbctDNetServer
{
	// IRbctDotAcadGroup
	//---------------------------------------------------------------------
	public class RbctDotAcadGroup : MarshalByRefObject, IRbctDotAcadGroup
	{
		//========================================
		//  IEnumerator
		//========================================

		public virtual IEnumerator GetEnumerator()
		{
			IEnumerator pIEnum = _items.GetEnumerator();
			return pIEnum;
		}

		//========================================
		//  IRbctDotAcadGroup
		//========================================

		public virtual int Count
		{
			get
			{
				int n = _items.Count;
				return n;
			}
		}
		public virtual IRbctDotAcadEntity Item( Object idx )
		{
			// idx is unboxed straight to int, so it must hold a boxed int: a boxed short or long
			// throws InvalidCastException, and an index outside 0 to Count - 1 throws from the
			// list.
			IRbctDotAcadEntity wItem = _items[(int)idx];
			return wItem;
		}

		//------------------------------------------
		public virtual void RemoveItems( Object objects )
		{
			Object wObjs = null;
			// The group expects AutoCAD entities, so each wrapper is swapped for the entity it
			// holds; values that are not entity wrappers become null entries in that array.
			wObjs = RbctDotAcadTool.CreateAcadEntityArray(objects);
			_acadGroup.RemoveItems(wObjs);
			ResetItems();
		}
		public virtual void Update()
		{
			// The member list is rebuilt after the group's own Update so it reflects whatever the
			// group holds afterwards.
			_acadGroup.Update();
			ResetItems();
		}
		public virtual void AppendItems( Object objects )
		{
			Object wObjs = null;
			wObjs = RbctDotAcadTool.CreateAcadEntityArray(objects);
			_acadGroup.AppendItems(wObjs);
			ResetItems();
		}
		public virtual void Delete()
		{
			// The snapshot is cleared with the group, so Count is 0 after the delete.
			_acadGroup.Delete();
			_items.Clear();
		}

		public virtual String Name
		{
			get
			{
				String pName = _acadGroup.Name;
				return pName;
			}
			set
			{
				_acadGroup.Name = value;
			}
		}
		public virtual String Handle
		{
			get
			{
				String pHandle = _acadGroup.Handle;
				return pHandle;
			}
		}
		public virtual String ObjectName
		{
			get
			{
				String rValue = _acadGroup.ObjectName;
				return rValue;
			}
		}

		//========================================
		//	protected functions
		//========================================

		//-----------------------------------------------------------------
		public RbctDotAcadGroup( AcadGroup acadGroup )
		{
			_acadGroup = acadGroup;
			_items = new List<IRbctDotAcadEntity>();
			ResetItems();
		}

		//-----------------------------------------------------------------
		protected void ResetItems()
		{
			_items.Clear();
			// Each member gets a new wrapper on every rebuild, so wrappers obtained earlier
			// through Item or enumeration are not the ones now in the list; a member that matches
			// no type test is stored as null.
			foreach( IAcadEntity wItem in _acadGroup ) {
				IRbctDotAcadEntity wRbctDotItem = RbctDotAcadTool.CreateRbctDotEntity( wItem );
				_items.Add(wRbctDotItem);
			}
		}

		//========================================
		//	public/protected data
		//========================================

		protected AcadGroup _acadGroup;
		protected List<IRbctDotAcadEntity> _items;
	}
}
