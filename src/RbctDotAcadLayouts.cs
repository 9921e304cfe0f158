/*
 * Wraps the AutoCAD COM layouts collection for remote callers. It keeps a list of
 * RbctDotAcadLayout wrappers, which is rebuilt by ResetItems in the constructor and after each
 * Add. Count and GetEnumerator read that list, while Handle and ObjectName go straight to the COM
 * collection.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadLayouts : MarshalByRefObject, IRbctDotAcadLayouts
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadLayouts _acadLayouts;
        /// <summary>
        /// A snapshot of wrappers, one per COM layout at the last reset. Layouts added or removed
        /// on the COM side without going through Add stay out of Count until the next reset.
        /// </summary>
        protected List<IRbctDotAcadLayout> _items;

        public RbctDotAcadLayouts(AcadLayouts acadLayouts)
        {
           this._acadLayouts = acadLayouts;
           _items = new List<IRbctDotAcadLayout>();
           ResetItems();
        }

        protected void ResetItems()
        {
           System.Collections.IEnumerator enumerator = null;
           IDisposable disposable;
            IRbctDotAcadLayout item = null;
            AcadLayout tempItem = null;
            item = null;
            // Cleared first, so every reset rebuilds the list from scratch. For example, three COM
            // layouts always give Count 3, not 3 added to the old count.
            this._items.Clear();
            enumerator = _acadLayouts.GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                   tempItem = (AcadLayout)enumerator.Current;
                   item = new RbctDotAcadLayout(tempItem);
                   this._items.Add(item);
               }
            }
            finally {
                // Mirrors what foreach does: the COM enumerator is disposed when it supports
                // IDisposable, even if a cast inside the loop throws.
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
           }
           
        }

#region Implement
public virtual System.Collections.IEnumerator GetEnumerator()
{
System.Collections.IEnumerator obj;
obj = this._items.GetEnumerator(); 
return obj;
}
public virtual IRbctDotAcadLayout Add(string name)
{
IRbctDotAcadLayout obj;
Autodesk.AutoCAD.Interop.Common.AcadLayout autoObj;
autoObj = null;
autoObj = this._acadLayouts.Add(name);
// The list is rebuilt so Count includes the new layout, for example 3 becomes 4. The object
// returned is a separate wrapper from the one stored in _items.
this.ResetItems();
obj = new RbctDotAcadLayout(autoObj);
return obj;
}
public virtual int Count
{
    get
{
int obj;
obj = this._items.Count; 
return obj;
}
}
public virtual string Handle
{
    get
{
string obj;
obj = this._acadLayouts.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLayouts.ObjectName; 
return obj;
}
}
#endregion
    }
}
