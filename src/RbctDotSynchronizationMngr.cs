using Autodesk.ASD.Common;
using Autodesk.ASD.Root;
using System;
using System.Runtime.InteropServices;

namespace RbctDNetServer
{
    /// <summary>
    /// IRbctDotSynchronizationMngr Class
    /// </summary>
    public class RbctDotSynchronizationMngr : MarshalByRefObject, IRbctDotSynchronizationMngr, IDisposable
    {
        //---------------------------------------------------------------------
        //        Members
        //---------------------------------------------------------------------
        unsafe protected NativeWindowVector *_pHWndVector; ///Vector of window handles
        /// <summary>
        /// Both pointers are deleted by this object in FinalActions; null means nothing is held.
        /// </summary>
        unsafe protected CWaitCursor *_pHourGlass; ///Wait cursor


        //---------------------------------------------------------------------
        //        Methods
        //---------------------------------------------------------------------
        //-----------------------------------------------------------------
        //    class RbctDotSynchronizationMngr
        //-----------------------------------------------------------------
        // Constructors
        unsafe public RbctDotSynchronizationMngr()
        {
            // The wait cursor shows from here until EndWaitCursor or disposal deletes it.
            _pHourGlass = NativeModule.NewWaitCursor();
            _pHWndVector = NativeModule.NewWindowVector();
        }

        // Methods

        #region "IDisposable Support"
        
        ~RbctDotSynchronizationMngr()
        {
            Dispose(false);
        }
        
        private void Destroy()
        {
            FinalActions();
        }

        /// <summary>
        /// Each pointer is deleted at most once. It is set to null after deletion, so a later
        /// EndWaitCursor, Dispose() or finalizer call finds nothing left to free.
        /// </summary>
        unsafe protected void FinalActions()
        {
            if (_pHourGlass != null)
            {
                // This check is shared with EndWaitCursor; if that call already ended the wait
                // cursor, nothing is deleted here.
                NativeModule.DeleteWaitCursor(_pHourGlass, 1u);
                _pHourGlass = null;
            }

            if (_pHWndVector != null)
            {
                NativeModule.DeleteWindowVector(_pHWndVector, 1u);
            }
            // Cleared unconditionally, so after FinalActions both members are null.
            _pHWndVector = null;
        }

        /// <summary>
        /// Both branches reach FinalActions, so explicit disposal and finalization free the same
        /// native objects.
        /// </summary>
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

        //---------------------------------------------------------------------
        //        Public Methods
        //---------------------------------------------------------------------

        //***************************************************************************
        //
        //  SetForegroundWindow
        //
        //  Brings the thread that created the specified window into the foreground 
        // and activates the window. Keyboard input is directed to the window, and 
        // various visual cues are changed for the user. The system assigns a 
        // slightly higher priority to the thread that created the foreground 
        // window than it does to other threads.
        //
        //  macroHWND	Handle to the window that should be activated and brought 
        // to the foreground.
        //***************************************************************************
        unsafe public virtual void SetForegroundWindow(int macroHWND)
        {
            // The int handle is cast before the zero test, but the pointer is used only when the
            // handle is nonzero.
            HWND__ *hWnd = (HWND__ *)macroHWND;

            // A zero handle is treated as no window, and the native call is skipped.
            if (macroHWND != 0)
                NativeModule.SetForegroundWindow(hWnd);
        }


        //***************************************************************************
        //
        //  SetActiveWindow
        //
        //  Activates a window. The window must be attached to the calling thread's 
        // message queue.
        //
        //  macroHWND	Handle to the window to be activated.
        //***************************************************************************
        unsafe public virtual void SetActiveWindow(int macroHWND)
        {
            HWND__ *hWnd = (HWND__ *)macroHWND;

            // A zero handle is skipped, as in SetForegroundWindow.
            if (macroHWND != 0)
                NativeModule.SetActiveWindow(hWnd);
        }


        //***************************************************************************
        //
        //  SetFocus
        //
        //  Sets the keyboard focus to the specified window. The window must be 
        // attached to the calling thread's message queue.
        //
        //  macroHWND	Handle to the window that will receive the keyboard input. 
        // If this parameter is 0, nothing is done.
        //***************************************************************************
        unsafe public virtual void SetFocus(int macroHWND)
        {
            HWND__ *hWnd = (HWND__ *)macroHWND;

            if (macroHWND != 0)
                NativeModule.SetFocus(hWnd);
        }


        //***************************************************************************
        //
        //  RedrawRcadDwgView
        //
        //  Updates the client area of the AutoCAD Drawing area.
        //***************************************************************************
        unsafe public virtual void RedrawRcadDwgView()
        {
            CView *pDrView = NativeModule.acedGetAcadDwgView();
            NativeModule.RedrawWindow(pDrView, null, null, 261u);
        }


        //***************************************************************************
        //
        //  EndWaitCursor
        //
        //  Restores a wait cursor (hour glass) to the previous cursor class when a 
        // command completes.
        //***************************************************************************
        unsafe public virtual void EndWaitCursor()
        {
            // Calling this again, or after disposal, does nothing, because the pointer is null
            // after the first deletion.
            if (_pHourGlass != null)
            {
                NativeModule.DeleteWaitCursor(_pHourGlass, 1u);
                _pHourGlass = null;
            }
        }

    } // class RbctDotSynchronizationMngr
}//namespace RbctDNetServer
