/*
 * Wraps a native data editor pointer so it can be used by reference across application domains,
 * and ties the native object's lifetime to this wrapper. Dispose and the finalizer both go through
 * Dispose(bool) to FinalActions, which deletes the editor through NativeModule and nulls the
 * pointer, so whichever runs first frees it and the other finds nothing left.
 */
using Autodesk.ASD.Root;
using Autodesk.ASD.Common;
using System;
using System.Runtime.InteropServices;


namespace RbctDNetServer
{
    /// <summary>
    /// IRbctDotDbEditor Class
    /// </summary>
    public partial class RbctDotDbEditor : MarshalByRefObject, IRbctDotDbEditor, IDisposable
    {
        //---------------------------------------------------------------------
        //        Members
        //---------------------------------------------------------------------
        unsafe protected RbctIDataEditor *DbEditorPointer;


        //---------------------------------------------------------------------
        //        Methods
        //---------------------------------------------------------------------
        //-----------------------------------------------------------------
        //    class RbctDotDbEditor
        //-----------------------------------------------------------------
        // Constructors

        unsafe public RbctDotDbEditor(RbctIDataEditor *pEd)
        {
            // The wrapper takes the pointer over as its own and deletes it on disposal or
            // finalization, so the caller must not delete it too.
            DbEditorPointer = pEd;
        }

        #region "IDisposable Support"
        
        ~RbctDotDbEditor()
        {
            // Reached only when Dispose was not called, since Dispose suppresses finalization.
            Dispose(false);
        }
        
        private void Destroy()
        {
            FinalActions();
        }

        /// <summary>
        /// Deletes the native data editor once; the pointer is null afterwards, so a second call frees
        /// nothing.
        /// </summary>
        unsafe protected void FinalActions()
        {
            if (DbEditorPointer != null)
            {
                NativeModule.DeleteDataEditor(DbEditorPointer, 1u);
                DbEditorPointer = null;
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
            GC.SuppressFinalize(this);
        }
        #endregion

    }// class RbctDotDbEditor 
}//namespace RbctDNetServer
