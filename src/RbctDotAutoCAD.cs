/*
 * Wraps the AutoCAD application COM object and hands out wrappers for documents, the document
 * collection and preferences. Each property reads COM at call time and builds a new wrapper.
 * ActiveDocument therefore follows whichever document is active at the moment of the read, and
 * Documents yields a fresh list on each read.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAutoCAD : MarshalByRefObject, IRbctDotAutoCAD
    {
        protected Autodesk.AutoCAD.Interop.IAcadApplication _acadApp;

        public RbctDotAutoCAD(IAcadApplication acadApp)
        {
            _acadApp = acadApp;
        }

        public virtual IRbctDotAcadDocument ActiveDocument
        {
            get 
            { 
                IRbctDotAcadDocument result = null;
                AcadDocument acadDoc = null;
                result = null;
                acadDoc = _acadApp.ActiveDocument;
                result = new RbctDotAcadDocument(acadDoc);
                return result;
            }
        }

        public virtual IRbctDotAcadDocuments Documents
        {
            get 
            { 
                IRbctDotAcadDocuments result = null;
                AcadDocuments acadDocs = null;
                result = null;
                acadDocs = _acadApp.Documents;
                // Reading Documents again is how callers get a list that shows documents opened or
                // closed since the last read.
                result = new RbctDotAcadDocuments(acadDocs);
                return result;
            }
        }

        public virtual IRbctDotAcadPreferences Preferences
        {
            get 
            { 
                IRbctDotAcadPreferences result = null;
                AcadPreferences acadPrefs = null;
                result = null;
                acadPrefs = _acadApp.Preferences;
                result = new RbctDotAcadPreferences(acadPrefs);
                return result;
            }
        }

        public virtual void Update()
        {
            _acadApp.Update();
        }
        
        public virtual void ZoomExtents()
        {
            _acadApp.ZoomExtents();
        }
        
        public virtual void ZoomWindow(object lowerLeft, object upperRight)
        {
            // lowerLeft and upperRight are point variants forwarded unchanged as the window's
            // corners.
            _acadApp.ZoomWindow(lowerLeft, upperRight);
        }
        
        public virtual void ZoomPrevious()
        {
            _acadApp.ZoomPrevious();
        }
     }
}
