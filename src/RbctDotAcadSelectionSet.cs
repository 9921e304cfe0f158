/*
 * Wraps an AutoCAD COM selection set as a remotable object and keeps a cached list of wrapped
 * entities. Each call that changes membership (Select, SelectByPolygon, Clear, SelectOnScreen)
 * first forwards to the COM set and then rebuilds the cache with ResetItems. Count, Item and
 * GetEnumerator read only that cache, while Highlight and Name go straight to the live set.
 * Changes made to the COM set through other code stay invisible until one of the rebuilding calls
 * runs.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections;
using System.Collections.Generic;

namespace RbctDNetServer
{
public class RbctDotAcadSelectionSet : System.MarshalByRefObject, IRbctDotAcadSelectionSet
{
    /// <summary>
    /// Public so RbctDotAcadSelectionSets.Add can pick this wrapper out of its cache by comparing
    /// this reference with the set it just created.
    /// </summary>
    public AcadSelectionSet _acadSelectionSet;

    protected List<IRbctDotAcadEntity> _items;

	public RbctDotAcadSelectionSet(AcadSelectionSet acadSelectionSet)
	{
        _acadSelectionSet = acadSelectionSet;
        _items = new List<IRbctDotAcadEntity>();
        // Fills the cache at construction, so Count and Item are valid before any selection call.
        this.ResetItems();

	}

    /// <summary>
    /// Rebuilds _items from scratch, wrapping each enumerated entity through
    /// RbctDotAcadTool.CreateRbctDotEntity in enumeration order, so Item(i) matches the set's i-th
    /// entity as of the last rebuild.
    /// </summary>
    protected void ResetItems()
    {
        IEnumerator iter = null;
        IRbctDotAcadEntity rbctnew = null;
        IAcadEntity acadEntity = null;

        _items.Clear();
        iter = _acadSelectionSet.GetEnumerator();
        try
        {
            while (iter.MoveNext())
            {
                acadEntity = (IAcadEntity)iter.Current;
                rbctnew = RbctDotAcadTool.CreateRbctDotEntity(acadEntity);
                _items.Add(rbctnew);
            }
        }
        finally
        {
            // The COM enumerator is disposed only if it implements IDisposable; doing it in
            // finally releases it even when a cast or wrapper creation throws mid-loop.
            IDisposable disposable = iter as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
   }

    /// <summary>
    /// Walks the cached list, so a rebuilding call made during enumeration makes the next MoveNext
    /// throw.
    /// </summary>
    public virtual IEnumerator GetEnumerator()
    {
        IEnumerator iter = _items.GetEnumerator();
        return iter;
    }

    public virtual void Select(eRBCT_ACSELECT mode, object point1, object point2, object filterType, object filterData)
    {
        _acadSelectionSet.Select((AcSelect)mode, point1, point2, filterType, filterData);
        this.ResetItems();
    }

    public virtual void SelectByPolygon(eRBCT_ACSELECT mode, object pointsList, object FilterType, object FilterData)
    {
        _acadSelectionSet.SelectByPolygon((AcSelect)mode, pointsList, FilterType, FilterData);
        this.ResetItems();
    }

    public virtual void Highlight(bool bFlag)
    {
        _acadSelectionSet.Highlight(bFlag);
    }

    public virtual void Clear()
    {
        _acadSelectionSet.Clear();
        this.ResetItems();
    }

    public virtual void SelectOnScreen(object filterType, object filterData)
    {
        _acadSelectionSet.SelectOnScreen(filterType, filterData);
        this.ResetItems();
    }

    public virtual int Count
    {
        get
        {
            int iCount = _items.Count;
            return iCount;
        }
    }

    public virtual IRbctDotAcadEntity Item(object idx)
    {
        // idx must be a boxed int, because unboxing any other type throws; an index outside 0 to
        // Count-1 throws from the list.
        IRbctDotAcadEntity item = _items[(int)idx];
        return item;
    }

    /// <summary>
    /// The cache is cleared with the set, so Count is 0 after the delete.
    /// </summary>
    public virtual void Delete()
    {
        _acadSelectionSet.Delete();
        _items.Clear();
    }

    public virtual string Name
    {
        get
        {
            string name = _acadSelectionSet.Name;
            return name;
        }
    }


}
}
