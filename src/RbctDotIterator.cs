/*
 * Wraps a native iterator pointer so it can be used by reference across application domains, and
 * frees the native iterator when the wrapper is disposed or finalized. Both routes run through
 * Dispose(bool) into FinalActions, which deletes the iterator through NativeModule and clears the
 * pointer, so the iterator is deleted at most once whichever route comes first.
 */
using Autodesk.ASD.Common;
using System;
using System.Runtime.InteropServices;


namespace RbctDNetServer
{
    /// <summary>
    /// Implements IRbctDotIterator interface
    /// </summary>
    public partial class RbctDotIterator : MarshalByRefObject, IRbctDotIterator
    {
        //---------------------------------------------------------------------
        //        Members
        //---------------------------------------------------------------------
        unsafe protected NativeIterator *IteratorPointer;


        //---------------------------------------------------------------------
        //        Methods
        //---------------------------------------------------------------------
        //-----------------------------------------------------------------
        //    class RbctDotIterator
        //-----------------------------------------------------------------
        // Constructors
        unsafe public RbctDotIterator(NativeIterator *pIti)
        {
            // From here the wrapper owns the iterator and deletes it itself, so the caller must
            // not delete it separately.
            IteratorPointer = pIti;
        }


        #region "IDisposable Support"
        
        ~RbctDotIterator()
        {
            Dispose(false);
        }
        
        private void Destroy()
        {
            FinalActions();
        }

        /// <summary>
        /// Deletes the native iterator once; the pointer is null afterwards, so a second call frees
        /// nothing.
        /// </summary>
        unsafe protected void FinalActions()
        {
            if (IteratorPointer != null)
            {
                NativeModule.DeleteIterator(IteratorPointer, 1u);
                IteratorPointer = null;
            }
        }

        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Destroy();

            else
            {
                FinalActions();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The iterator is already deleted at this point, so the finalizer is skipped rather
            // than running FinalActions again on a null pointer.
            GC.SuppressFinalize(this);
        }
        #endregion

    } //class RbctDotIterator
}//namespace RbctDNetServer
