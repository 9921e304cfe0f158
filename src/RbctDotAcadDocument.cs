/*
 * Wraps one AutoCAD ActiveX document so callers reach it through the IRbct interfaces instead of
 * the COM types. Because the class derives from MarshalByRefObject, callers in another AppDomain
 * get a proxy to it. Every collection or object property reads the matching member of the held
 * AcadDocument and builds a new Rbct wrapper on each read, so two reads give different wrapper
 * instances over the same COM object. Setters that take a wrapper unwrap it to its COM object
 * before assigning. Enum arguments are cast by numeric value to the AutoCAD enums, and the other
 * members forward straight to the COM document.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadDocument : MarshalByRefObject, IRbctDotAcadDocument
    {
        /// <summary>
        /// The COM document that the members forward to; only the constructor assigns it in this
        /// class, so a wrapper stays bound to one document for its whole life.
        /// </summary>
        protected Autodesk.AutoCAD.Interop.AcadDocument _acadDoc;
        
        public RbctDotAcadDocument(AcadDocument acadDoc)
        {
            _acadDoc = acadDoc;
        }
        
        public virtual IRbctDotAutoCAD Application
        {
            get
            {
                IRbctDotAutoCAD result = null;
                object obj = null;
                result = null;
                
                // This reads the process-wide application from the managed
                // Application.AcadApplication rather than from _acadDoc, so every document hands
                // back a wrapper over the same application object; the cast requires that object
                // to be an AcadApplication.
                obj = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
                
                result = new RbctDotAutoCAD((AcadApplication)obj);

                return result;
            }
        }
        
        public virtual IRbctDotAcadGroups Groups
        {
            get
            {
                IRbctDotAcadGroups result = new RbctDotAcadGroups(_acadDoc.Groups);

                return result;
            }
        }
        
        public virtual IRbctDotAcadModelSpace ModelSpace
        {
            get
            {
                IRbctDotAcadModelSpace result = new RbctDotAcadModelSpace(_acadDoc.ModelSpace);
                
                return result;
            }
        }
        
        public virtual IRbctDotAcadPaperSpace PaperSpace
        {
            get
            {
                IRbctDotAcadPaperSpace result = new RbctDotAcadPaperSpace(_acadDoc.PaperSpace);
                
                return result;
            }
        }
        
        public virtual IRbctDotAcadUtility Utility
        {
            get
            {
                IRbctDotAcadUtility result = new RbctDotAcadUtility(_acadDoc.Utility);
                
                return result;
            }
        }

        public virtual object GetVariable(string name)
        {
            object result = null;
            
            // The value comes back boxed as AutoCAD returns it, and its runtime type depends on
            // the variable, so callers must unbox to the matching type.
            result = _acadDoc.GetVariable(name);
            
            return result;
        }

        public virtual void SetVariable(string name, object value)
        {
            // value goes through as is, so its boxed type must suit the named variable.
            _acadDoc.SetVariable(name, value);
        }

        public virtual void SendCommand(string name)
        {
            // The string goes to AutoCAD as command-line input unchanged, so any trailing space or
            // newline that completes the command has to be part of name.
            _acadDoc.SendCommand(name);
        }


        /// <summary>
        /// This property is write-only; the cast relies on eRBCT_ACTIVESPACE having the same
        /// numeric values as AcActiveSpace, because no mapping table is used.
        /// </summary>
        public virtual eRBCT_ACTIVESPACE ActiveSpace { set { _acadDoc.ActiveSpace = (AcActiveSpace)value; } }


        public virtual IRbctDotAcadLineTypes LineTypes
        {
            get
            {
                IRbctDotAcadLineTypes result = new RbctDotAcadLineTypes(_acadDoc.Linetypes);
                
                return result;
            }
        }
        
        public virtual IRbctDotAcadSelectionSets SelectionSets
        {
            get
            {
                IRbctDotAcadSelectionSets result = new RbctDotAcadSelectionSets(_acadDoc.SelectionSets);
                
                return result;
            }
        }
        
        public virtual IRbctDotAcadTextStyles TextStyles
        {
            get
            {
                IRbctDotAcadTextStyles result = new RbctDotAcadTextStyles(_acadDoc.TextStyles);
                
                return result;
            }
        }
        
        public virtual IRbctDotAcadDimStyles DimStyles
        {
            get
            {
                IRbctDotAcadDimStyles result = new RbctDotAcadDimStyles(_acadDoc.DimStyles);
                
                return result;
            }
        }

        public virtual IRbctDotAcadDimStyle ActiveDimStyle 
        { 
            get 
            { 
                IRbctDotAcadDimStyle  result = new RbctDotAcadDimStyle(_acadDoc.ActiveDimStyle); 
                
                return result; 
            }
            set
            { 
                AcadDimStyle acadDimStyle = null;
                // value must be an RbctDotAcadDimStyle built by this library, because the setter
                // reads its _acadDimStyle field directly to get the COM style it assigns.
                RbctDotAcadDimStyle rbctDotAcadDimStyle = value as RbctDotAcadDimStyle;
                acadDimStyle = rbctDotAcadDimStyle._acadDimStyle;
                _acadDoc.ActiveDimStyle = acadDimStyle;
            }
        }

        public virtual IRbctDotAcadObject HandleToObject(string handleStr)
        {
            IRbctDotAcadObject result = null;
            object obj = null;
            result = null;
            
            // The handle string is looked up in this document, and
            // RbctDotAcadTool.CreateRbctDotObject then picks the wrapper that is returned for the
            // COM object found.
            obj = _acadDoc.HandleToObject(handleStr);
            result = RbctDotAcadTool.CreateRbctDotObject(obj);
            
            return result;
        }
        


        public virtual bool ObjectSnapMode
        {
            // U1 marshals the bool as a single byte when it crosses to unmanaged callers, on both
            // the getter's return and the setter's parameter.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get 
            { 
                var result = _acadDoc.ObjectSnapMode;
                
                return result; 
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set 
            { 
                _acadDoc.ObjectSnapMode = value;
            }
        }

        public virtual void Regen(eRBCT_ACREGENTYPE whichViewports)
        {
            // As with ActiveSpace, eRBCT_ACREGENTYPE must match AcRegenType value for value.
            _acadDoc.Regen((AcRegenType)whichViewports);
        }

        public virtual void StartUndoMark()
        {
            // Pair this with EndUndoMark so the operations between the two calls form one undo
            // group; each call is forwarded at once, and no count of open marks is kept here.
            _acadDoc.StartUndoMark();
        }
        
        public virtual void EndUndoMark()
        {
            _acadDoc.EndUndoMark();
        }
        
        public virtual IRbctDotAcadSelectionSet ActiveSelectionSet
        {
            get
            {
                // Each read wraps whatever selection set is active at that moment; the wrapper
                // does not follow later changes of the active set.
                IRbctDotAcadSelectionSet result = new RbctDotAcadSelectionSet(_acadDoc.ActiveSelectionSet);
                
                return result;
            }
        }



        public virtual IRbctDotAcadUCS ActiveUCS 
        { 
            get
            {
                IRbctDotAcadUCS result = new RbctDotAcadUCS(_acadDoc.ActiveUCS);
                
                return result;
            }
            set
            { 
                AcadUCS acadUCS = null;
                // value must be an RbctDotAcadUCS from this library, since its _acadUCS field is
                // read directly to get the COM UCS.
                RbctDotAcadUCS rbctDotAcadUCS = value as RbctDotAcadUCS;
                acadUCS = rbctDotAcadUCS._acadUCS;
                _acadDoc.ActiveUCS = acadUCS;
            }
        }
        
        public virtual IRbctDotAcadUCSs UserCoordinateSystems
        {
            get
            {
                IRbctDotAcadUCSs result = new RbctDotAcadUCSs(_acadDoc.UserCoordinateSystems);
                
                return result;
            }
        }
        
        public virtual void Wblock(string fileName, IRbctDotAcadSelectionSet selectionSet)
        {
            AcadSelectionSet acadSelectionSet = null;
            // selectionSet must be an RbctDotAcadSelectionSet, because its COM selection set is
            // taken from the _acadSelectionSet field before the drawing file is written.
            RbctDotAcadSelectionSet rbctDotAcadSelectionSet = selectionSet as RbctDotAcadSelectionSet;
            acadSelectionSet = rbctDotAcadSelectionSet._acadSelectionSet;
            _acadDoc.Wblock(fileName, acadSelectionSet);
        }
        
        public virtual void Export(string fileName, string extension, IRbctDotAcadSelectionSet selectionSet)
        {
            AcadSelectionSet acadSelectionSet = null;
            // As in Wblock, the wrapper is unwrapped to its COM selection set, while fileName and
            // extension go through unchanged.
            RbctDotAcadSelectionSet rbctDotAcadSelectionSet = selectionSet as RbctDotAcadSelectionSet;
            acadSelectionSet = rbctDotAcadSelectionSet._acadSelectionSet;
            
            _acadDoc.Export(fileName, extension, acadSelectionSet);
        }
        
        public virtual IRbctDotAcadLayout ActiveLayout 
        { 
            get
            {
                IRbctDotAcadLayout result = new RbctDotAcadLayout(_acadDoc.ActiveLayout);
                
                return result;
            }
            set
            { 
                AcadLayout acadLayout = null;
                // value must be an RbctDotAcadLayout, whose _acadLayout field supplies the COM
                // layout that becomes active.
                RbctDotAcadLayout rbctDotAcadLayout = value as RbctDotAcadLayout;
                acadLayout = rbctDotAcadLayout._acadLayout;
                
                _acadDoc.ActiveLayout = acadLayout;
            }
        }


        public virtual IRbctDotAcadLayouts Layouts
        {
            get
            {
                IRbctDotAcadLayouts result = new RbctDotAcadLayouts(_acadDoc.Layouts);

                return result;
            }
        }

        /// <summary>
        /// These read COM on every access, so they follow the document live, for example Saved
        /// after a Save call, rather than returning a cached value.
        /// </summary>
        public virtual string FullName { get { String result = _acadDoc.FullName; return result; } }
        public virtual string Name { get { String result = _acadDoc.Name; return result; } }
        public virtual string Path { get { String result = _acadDoc.Path; return result; } }
        public virtual bool ReadOnly { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get { var result = _acadDoc.ReadOnly; return result; } }
        public virtual bool Saved { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get { var result = _acadDoc.Saved; return result; } }
        public virtual bool Active { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get { var result = _acadDoc.Active; return result; } }




        public virtual IRbctDotAcadDocument New(string templateFileName)
        {
            // The COM call yields a different document, which gets a fresh wrapper, so this
            // wrapper keeps pointing at its own document.
            IRbctDotAcadDocument result = new RbctDotAcadDocument(_acadDoc.New(templateFileName));
            
            return result;
        }
        
        public virtual IRbctDotAcadDocument Open(string fullName, object password)
        {
            // password is a COM variant and goes through unchanged.
            IRbctDotAcadDocument result = new RbctDotAcadDocument(_acadDoc.Open(fullName, password));
            
            return result;
        }
        
        public virtual void Close(object saveChanges, object fileName)
        {
            // Both arguments are COM variants passed through unchanged; an RbctDotAcadDocuments
            // list that included this document keeps its wrapper until that list is rebuilt.
            _acadDoc.Close(saveChanges, fileName);
        }
        
        public virtual void Save()
        {
            _acadDoc.Save();
        }
        
        public virtual void SaveAs(string fullFileName, object SaveAsType, object vSecurityParams)
        {
            // SaveAsType and vSecurityParams go through as COM variants, with no check or
            // conversion here.
            _acadDoc.SaveAs(fullFileName, SaveAsType, vSecurityParams);
        }

        public virtual IRbctDotAcadBlocks Blocks
        {
            get
            {
                // Like the other collection properties, this makes a new wrapper per read over the
                // document's COM block table.
                IRbctDotAcadBlocks blocks = new RbctDotAcadBlocks(_acadDoc.Blocks);
                
                return blocks;
            }
        }
    }
}
