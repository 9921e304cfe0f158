/*
 * Wraps AutoCAD's text style table as a remotable collection that caches one RbctDotAcadTextStyle
 * per style. The cache is built at construction and rebuilt only after Add. Count and
 * GetEnumerator read that cache, so styles added or removed elsewhere show up only after the next
 * Add. Handle and ObjectName are read live from the COM collection.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections;
using System.Collections.Generic;

namespace RbctDNetServer
{
public class RbctDotAcadTextStyles : System.MarshalByRefObject, IRbctDotAcadTextStyles
{
    protected AcadTextStyles _acadTextStyles;

    protected List<IRbctDotAcadTextStyle> _items;

	public RbctDotAcadTextStyles(AcadTextStyles acadTextStyles)
	{
        _acadTextStyles = acadTextStyles;

        _items = new List<IRbctDotAcadTextStyle>();
        this.ResetItems();
	}

    protected void ResetItems()
    {
        IEnumerator iter = null;
        IRbctDotAcadTextStyle rbctnew = null;
        AcadTextStyle acadTextStyle = null;

        _items.Clear();
        iter = _acadTextStyles.GetEnumerator();

        try
        {
            while (iter.MoveNext())
            {
                acadTextStyle = (AcadTextStyle)iter.Current;
                rbctnew = new RbctDotAcadTextStyle(acadTextStyle);
                _items.Add(rbctnew);
            }
        }
        finally
        {
            IDisposable disposable = iter as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }

    public virtual IRbctDotAcadTextStyle Add(string name)
  	{
	    AcadTextStyle item= null;
        item = _acadTextStyles.Add(name);

        // Rebuilds so Count and enumeration include the style just added.
        this.ResetItems();

	    // Unlike RbctDotAcadSelectionSets.Add, this returns a wrapper built here instead of the
	    // cached one, so it is a different object from the cache entry for the same style.
	    IRbctDotAcadTextStyle newItem = new RbctDotAcadTextStyle(item);
	    return newItem;
  	}

    public virtual int Count
    {
        get
        {
            int iCount = _items.Count;
            return iCount;
        }
    }

    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        System.Collections.IEnumerator enumerator = _items.GetEnumerator();
        return enumerator;
    }

    public virtual string Handle
    {
        get
        {
            string handle = _acadTextStyles.Handle;
            return handle;
        }
    }

    public virtual string ObjectName
    {
        get
        {
            string objectName = _acadTextStyles.ObjectName;
            return objectName;
        }
    }


}
}
