/*
 * Wraps AutoCAD's collection of selection sets for remoting and caches one RbctDotAcadSelectionSet
 * per COM set. ResetItems runs at construction and after Add, and builds a new wrapper for every
 * set. Each of those wrappers in turn enumerates its own entities, so one rebuild walks every
 * member of every set. Count and GetEnumerator read only this cache.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections;
using System.Collections.Generic;

namespace RbctDNetServer
{
public class RbctDotAcadSelectionSets : System.MarshalByRefObject, IRbctDotAcadSelectionSets
{
    protected AcadSelectionSets _acadSelectionSets;

    protected List<IRbctDotAcadSelectionSet> _items;

	public RbctDotAcadSelectionSets(AcadSelectionSets acadSelectionSets)
	{
        _acadSelectionSets = acadSelectionSets;
        _items = new List<IRbctDotAcadSelectionSet>();
        this.ResetItems();
	}

    /// <summary>
    /// Replaces every cached wrapper, so wrappers obtained before the rebuild are no longer in
    /// _items and are not refreshed by later calls here.
    /// </summary>
    protected void ResetItems()
    {
        IEnumerator iter = null;
        IRbctDotAcadSelectionSet rbctnew = null;
        AcadSelectionSet acadSelectionSet = null;

        _items.Clear();
        iter = _acadSelectionSets.GetEnumerator();
        try
        {
            while (iter.MoveNext())
            {
                acadSelectionSet = (AcadSelectionSet)iter.Current;
                rbctnew = new RbctDotAcadSelectionSet(acadSelectionSet);
                _items.Add(rbctnew);
            }
        }
        finally
        {
            IDisposable disposable = iter as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
   }

    public virtual IEnumerator GetEnumerator()
    {
        IEnumerator iter = _items.GetEnumerator();
        return iter;
    }

    /// <summary>
    /// The returned wrapper is the one ResetItems just put in _items for the new set, so the
    /// collection and the caller share one cache.
    /// </summary>
    public virtual IRbctDotAcadSelectionSet Add(string name)
    {
        AcadSelectionSet acadSelectionSet = null;
        acadSelectionSet = _acadSelectionSets.Add(name);

        this.ResetItems();
        // Compares the stored COM reference with the one Add returned; Find yields null if no
        // cached wrapper holds that same reference. The cast holds because ResetItems only stores
        // RbctDotAcadSelectionSet instances.
        IRbctDotAcadSelectionSet newSelectionSet = _items.Find(s => ((RbctDotAcadSelectionSet)s)._acadSelectionSet == acadSelectionSet);
        return newSelectionSet;
    }

    public virtual int Count
    {
        get
        {
            int iCount = _items.Count;
            return iCount;
        }
    }

}
}
