/*
 * Wraps the COM block collection and keeps a list of block wrappers. The list is built by
 * enumerating the collection at construction and rebuilt after each Add. Count and GetEnumerator
 * read this list, not the live collection. Blocks added by other means therefore appear only after
 * the next rebuild.
 */
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections.Generic;


namespace RbctDNetServer
{
    public class RbctDotAcadBlocks : System.MarshalByRefObject, IRbctDotAcadBlocks
    {
        protected  AcadBlocks _acadBlocks;
        /// <summary>
        /// This list holds one wrapper per block, in COM enumeration order. Only ResetItems fills
        /// it.
        /// </summary>
        protected List<IRbctDotAcadBlock> _items;

        public RbctDotAcadBlocks(AcadBlocks acadBlocks)
        {
            _acadBlocks = acadBlocks;
            _items = new List<IRbctDotAcadBlock>(); 
            ResetItems();
        }

        protected void ResetItems()
        {
            System.Collections.IEnumerator enumerator = null;

            IRbctDotAcadBlock Item = null;
            AcadBlock Block = null;

            Item = null;
            // The list is cleared first so that a rebuild replaces the contents instead of
            // appending duplicates.
            _items.Clear();

            enumerator = _acadBlocks.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                   Block = (AcadBlock)enumerator.Current;
                   Item  = new RbctDotAcadBlock(Block);
                   _items.Add(Item);
                }
            }
            finally
            {
                // The COM enumerator is disposed when it supports IDisposable, even if a cast or
                // MoveNext throws partway through. In that case _items is left partly filled.
                if (enumerator as IDisposable != null)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// This enumerates the cached list. If Add runs during enumeration, it rebuilds that list,
        /// and the List enumerator then throws InvalidOperationException on its next MoveNext.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator RetObject = _items.GetEnumerator();
            return RetObject;
        }

        public virtual IRbctDotAcadBlock Add(object insertionPoint, string name)
        {
            AcadBlock block = null;

            block = _acadBlocks.Add(insertionPoint, name);
            // The rebuild makes Count include the new block. The wrapper returned below is a
            // separate instance from the one now stored in _items.
            ResetItems();

            IRbctDotAcadBlock RetObject = new RbctDotAcadBlock(block);
            return RetObject;
        }

        public virtual int Count
        {
            get
            {
                int count = _items.Count;
                return count;
            }
        }

        public virtual string Handle
        {
            get
            {
                string hRetVal = _acadBlocks.Handle;
                return hRetVal;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string Value = _acadBlocks.ObjectName;
                return Value;
            }
        }
    }
}
