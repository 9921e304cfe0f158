/*
 * Puts the active AutoCAD document into an ASD edit mode and resets the RBCT database properties
 * to their defaults. StartAsdEditMode creates a native document lock and a regen-all cache, and
 * FinishAsdEditMode deletes both. Both pointers are static, so every instance shares one edit mode
 * and Finish reports success only after a Start. Disposing an instance releases nothing.
 */
using Autodesk.ASD.Common;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using System;
using System.Runtime.InteropServices;


namespace RbctDNetServer
{
    /// <summary>
    /// IRbctDotUtilService Class
    /// </summary>
    /// <remarks>
    /// Utilities services with AutoCAD.
    /// </remarks>
    public class RbctDotUtilService : MarshalByRefObject, IRbctDotUtilService, IDisposable
    {
        //---------------------------------------------------------------------
        //        Static Class Members
        //---------------------------------------------------------------------
        unsafe static private RbctLockDocScope *m_pLockDocScope = null; ///For locking Db
        /// <summary>
        /// Static like m_pLockDocScope, so edit mode opened through one instance can be closed
        /// through another and outlives the instance that opened it.
        /// </summary>
        unsafe static private RbctRegenAllCache *m_pRegenAllCache = null; ///For regenerating database
        

        //---------------------------------------------------------------------
        //        Methods
        //---------------------------------------------------------------------
        //-----------------------------------------------------------------
        //    class RbctDotUtilService
        //-----------------------------------------------------------------


        #region "IDisposable Support"
        
        ~RbctDotUtilService()
        {
            Dispose(false);
        }
        
        private void Destroy()
        {
            FinalActions();
        }

        protected void FinalActions()
        {
            // Nothing is freed here: the lock and the cache are static and are released only by
            // FinishAsdEditMode.
            return;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

        //---------------------------------------------------------------------
        //        Public Instance Methods
        //---------------------------------------------------------------------
        //    Start of ASD edit mode: locks the active document and caches the Db regeneration
        // until FinishAsdEditMode. What is already held is kept.
        // Returns: true when both are held
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual bool StartAsdEditMode()
        {
            // Each pointer is created only when missing, so a second call before Finish reuses the
            // held lock and cache instead of nesting them.
            if (m_pLockDocScope == null)
                m_pLockDocScope = NativeModule.NewLockDocScope(NativeModule.GetActiveDocument());
            if (m_pRegenAllCache == null)
                m_pRegenAllCache = NativeModule.NewRegenAllCache();

            // False when a native constructor returned null; whatever was created stays held until
            // Finish.
            return m_pLockDocScope != null && m_pRegenAllCache != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual bool FinishAsdEditMode()
        {
            //Release Database locking and Db regeneration if necessary
            bool fOk = true;
            // The cache is deleted first, while the document is still locked.
            if (m_pRegenAllCache != null)
            {
                NativeModule.DeleteRegenAllCache(m_pRegenAllCache, 1u);
                m_pRegenAllCache = null;
            }
            else
                fOk = false;

            if (m_pLockDocScope != null)
            {
                AcApDocument *pDoc = NativeModule.GetLockedDocument(m_pLockDocScope);
                // A null locked document marks failure, but the scope is still deleted and
                // cleared.
                if (pDoc == null)
                    fOk = false;
                NativeModule.DeleteLockDocScope(m_pLockDocScope, 1u);
                m_pLockDocScope = null;
            }
            else
                fOk = false;

            // Example: Finish without a prior Start frees nothing and returns false; after a
            // successful Start it returns true unless the locked document is null.
            return fOk;
        }

        //    Intialization of  RBCTDBProps values
        // Returns: true
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual bool ResetDBProperties()
        {
            RBCTDBProps *pProp = NativeModule.GetRbctDBProps();
            NativeModule.RestoreDefaultValues(pProp);

            // The result does not depend on the restore call.
            return true;
        }

    } // class RbctDotUtilService
}//namespace RbctDNetServer
