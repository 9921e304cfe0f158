/*
 * Wraps a native VBA data editor pointer so it can be used by reference across application
 * domains, and ties that editor's lifetime to this wrapper. Dispose and the finalizer both pass
 * through Dispose(bool) to FinalActions, which deletes the editor through NativeModule and nulls
 * the pointer, so only the first of them frees it.
 */
using Autodesk.ASD.Common;
using Autodesk.ASD.Root;
using System;
using System.Runtime.InteropServices;

namespace RbctDNetServer
{
    /// <summary>
    /// IRbctDotVBAEditor Class method wrapper
    /// </summary>
    public partial class RbctDotVBAEditor : MarshalByRefObject, IRbctDotVBAEditor, IDisposable
    {
        //---------------------------------------------------------------------
        //        Members
        //---------------------------------------------------------------------
        unsafe protected RbctIVBADataEditor *_pEditor;


        //---------------------------------------------------------------------
        //        Methods
        //---------------------------------------------------------------------

        //-----------------------------------------------------------------
        //    class RbctDotVBAEditor
        //-----------------------------------------------------------------
        // Constructors 
        unsafe public RbctDotVBAEditor(RbctIVBADataEditor *pEd)
        {
            // The wrapper now owns the editor and deletes it on disposal or finalization, so the
            // caller must not delete it as well.
            _pEditor = pEd;
        }

        #region "IDisposable Support"
        
        ~RbctDotVBAEditor()
        {
            Dispose(false);
        }
        
        private void Destroy()
        {
            FinalActions();
        }

        /// <summary>
        /// Deletes the native VBA data editor once; the pointer is null afterwards, so a second call frees
        /// nothing.
        /// </summary>
        unsafe protected void FinalActions()
        {
            if (_pEditor != null)
            {
                NativeModule.DeleteVBADataEditor(_pEditor, 1u);
                _pEditor = null;
            }
        }

        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches reach FinalActions; the flag only decides whether the call goes
            // through Destroy.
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

    } // class RbctDotVBAEditor
}//namespace RbctDNetServer
