/*
 * Presents a drawing's line-type collection as a remotable list of wrappers. The constructor, Load
 * and Add each rebuild a snapshot of RbctDotAcadLineType wrappers by enumerating the COM
 * collection. GetEnumerator and Count answer from that snapshot, while Handle and ObjectName read
 * the COM collection directly. Changes made to the collection by other means are not seen until
 * the next rebuild.
 */
using System;
using System.Collections.Generic;

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadLineTypes : MarshalByRefObject, IRbctDotAcadLineTypes
    {
        protected Autodesk.AutoCAD.Interop.Common.AcadLineTypes _acadLineTypes;
        /// <summary>
        /// Snapshot holding one wrapper per line type, as found at the most recent ResetItems call.
        /// </summary>
        protected List<IRbctDotAcadLineType> _items;

        public RbctDotAcadLineTypes(AcadLineTypes acadLineTypes)
        {
           this._acadLineTypes = acadLineTypes;
           _items = new List<IRbctDotAcadLineType>();
           ResetItems();
        }

        protected void ResetItems()
        {
           System.Collections.IEnumerator enumerator = null;
           IDisposable disposable;
            IRbctDotAcadLineType item = null;
            AcadLineType tempItem = null;
            item = null;
            // Clearing first keeps a rebuild from appending duplicates of entries already held.
            this._items.Clear();
            enumerator = _acadLineTypes.GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                   tempItem = (AcadLineType)enumerator.Current;
                   item = new RbctDotAcadLineType(tempItem);
                   this._items.Add(item);
               }
            }
            finally {
                // The COM enumerator is disposed in finally when it implements IDisposable, so it
                // is released even if a cast inside the loop throws.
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
public virtual void Load(string name,string fileName)
{
 
this._acadLineTypes.Load(name,fileName);
// The rebuild runs after the load so Count and enumeration include the newly loaded line types.
this.ResetItems();




}
public virtual IRbctDotAcadLineType Add(string name)
{
IRbctDotAcadLineType obj;
Autodesk.AutoCAD.Interop.Common.AcadLineType autoObj;
autoObj = null;
autoObj = this._acadLineTypes.Add(name);
this.ResetItems();
// A fresh wrapper is returned, a different object from the one the rebuild just put into _items
// for the same line type.
obj = new RbctDotAcadLineType(autoObj);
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
obj = this._acadLineTypes.Handle; 
return obj;
}
}
public virtual string ObjectName
{
    get
{
string obj;
obj = this._acadLineTypes.ObjectName; 
return obj;
}
}
#endregion
    }
}
