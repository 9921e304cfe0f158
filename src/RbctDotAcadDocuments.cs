/*
 * Keeps a list of document wrappers built from the AutoCAD document collection, and answers Count,
 * Item and enumeration from that list. ResetItems fills it in the constructor and again after Add
 * and Close. Each rebuild makes new wrappers, so wrappers taken before a rebuild are not the same
 * instances as those after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadDocuments : MarshalByRefObject, IRbctDotAcadDocuments
    {
        protected Autodesk.AutoCAD.Interop.AcadDocuments _acadDocs;
        /// <summary>
        /// Count, Item and GetEnumerator read this list, not the live COM collection. Add and Close
        /// rebuild it; documents opened or closed elsewhere show after the next rebuild.
        /// </summary>
        protected List<IRbctDotAcadDocument> _items;

        public RbctDotAcadDocuments(AcadDocuments acadDocs)
        {
            _acadDocs = acadDocs;
            _items = new List<IRbctDotAcadDocument>();
            ResetItems();
        }
        
        protected void ResetItems()
        {
            IEnumerator enu = null;
            IRbctDotAcadDocument RbctDotAcadDoc = null;
            AcadDocument acadDoc = null;
            RbctDotAcadDoc = null;
            
            // Clearing first means a rebuild never holds leftovers or duplicates from the previous
            // pass.
            _items.Clear();

            enu = _acadDocs.GetEnumerator();
            
            try
            {
                // COM documents are wrapped in enumeration order, so _items indexes line up with
                // that order.
                while (enu.MoveNext())
                {
                    acadDoc = (AcadDocument)enu.Current;
                    RbctDotAcadDoc = new RbctDotAcadDocument(acadDoc);
                    _items.Add(RbctDotAcadDoc);
                }
            }
            finally
            {
                // The enumerator is disposed only when it supports IDisposable, which is what
                // foreach would do.
                IDisposable dispose = enu as IDisposable;
                
                if(dispose != null)
                {
                    dispose.Dispose();
                }
            }
        }
        
        public virtual IEnumerator GetEnumerator()
        {
            IEnumerator result = _items.GetEnumerator();
            
            return result;
        }

        /// <summary>
        /// Refreshing after adding keeps Count and Item in step with the open documents.
        /// </summary>
        public virtual IRbctDotAcadDocument Add(object templateName)
        {
            // The wrapper returned here is a separate instance from the one ResetItems stores in
            // _items for the same document.
            IRbctDotAcadDocument result = new RbctDotAcadDocument(_acadDocs.Add(templateName));
            ResetItems();
            
            return result;
        }

        public virtual IRbctDotAcadDocument Item(object idx)
        {
            // idx must box an int, since it is unboxed directly, and it is a zero-based index into
            // the list: with three documents only 0, 1 and 2 work, and a document name is not
            // accepted.
            IRbctDotAcadDocument result = _items[(int)idx];
            
            return result;
        }
        
        public virtual int Count
        {
            get
            { 
                int result = _items.Count;
                
                return result; 
            }
        }
        
        public virtual IRbctDotAutoCAD Application
        {
            get
            {
                IRbctDotAutoCAD result = null;
                object obj = null;
                result = null;
                
                // As in RbctDotAcadDocument.Application, the application comes from the managed
                // Application.AcadApplication, not from _acadDocs.
                obj = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;                
                result = new RbctDotAutoCAD((AcadApplication)obj);
                
                return result;
            }
        }

        /// <summary>
        /// Closes documents through COM, then rebuilds _items from what is still open.
        /// </summary>
        public virtual void Close()
        {
            _acadDocs.Close();
            ResetItems();
        }
     }
}
