/*
 * Wraps AutoCAD's UCS table as a remotable collection that caches one RbctDotAcadUCS per entry.
 * The cache is built at construction and rebuilt after Add, and Count and GetEnumerator read only
 * that cache. Handle and ObjectName come live from the COM collection.
 */
using Autodesk.AutoCAD.Interop;
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections;
using System.Collections.Generic;

namespace RbctDNetServer
{
public class RbctDotAcadUCSs : System.MarshalByRefObject, IRbctDotAcadUCSs
{
    protected AcadUCSs _acadUCSs;

    protected List<IRbctDotAcadUCS> _items;

	public RbctDotAcadUCSs(AcadUCSs acadUCSs)
	{
        _acadUCSs = acadUCSs;
        _items = new List<IRbctDotAcadUCS>();
        this.ResetItems();
    }

    protected void ResetItems()
    {
        IEnumerator iter = null;
        IRbctDotAcadUCS rbctnew = null;
        AcadUCS acadUCS = null;

        _items.Clear();
        iter = _acadUCSs.GetEnumerator();
        try
        {
            while (iter.MoveNext())
            {
                acadUCS = (AcadUCS)iter.Current;
                rbctnew = new RbctDotAcadUCS(acadUCS);
                _items.Add(rbctnew);
            }
        }
        finally
        {
            IDisposable disposable = iter as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
   }

   /// <summary>
   /// The three point arguments and the name are forwarded untouched to AcadUCSs.Add, so any shape
   /// or duplicate-name error comes from AutoCAD before the cache is touched.
   /// </summary>
   public virtual IRbctDotAcadUCS Add(Object origin, Object xAxisPoint, Object yAxisPoint, string name)
  	{
	    AcadUCS item= null;
        item = _acadUCSs.Add(origin, xAxisPoint, yAxisPoint, name);

        // Rebuilds after the COM add succeeds, so Count includes the new UCS.
        this.ResetItems();

	    // A fresh wrapper, separate from the one ResetItems cached for the same UCS.
	    IRbctDotAcadUCS newItem = new RbctDotAcadUCS(item);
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

    public virtual IEnumerator GetEnumerator()
    {
        IEnumerator enumerator = _items.GetEnumerator();
        return enumerator;
    }

    public virtual string Handle
    {
        get
        {
            string handle = _acadUCSs.Handle;
            return handle;
        }
    }

    public virtual string ObjectName
    {
        get
        {
            string objectName = _acadUCSs.ObjectName;
            return objectName;
        }
    }


}
}
