/*
 * Adapts one AutoCAD COM aligned-dimension object to Autodesk.ASD.Root.IRbctDotAcadDimAligned. As
 * a MarshalByRefObject, it lets remote callers act on this single instance through a proxy.
 * Dimension text and scale settings forward to _acadEnt one to one, as do the shared entity
 * operations. Only a few members reshape data. Enum values are cast across by number. Copy and
 * both Mirror methods wrap the new COM entity with RbctDotAcadTool.CreateRbctDotObject.
 * ArrayRectangular lets RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject replace its result, and
 * IntersectWith unwraps its argument with RbctDotAcadTool.GetAcadObject.
 */
using System;

namespace RbctDNetServer
{
    public class RbctDotAcadDimAligned : MarshalByRefObject, Autodesk.ASD.Root.IRbctDotAcadDimAligned
    {
       /// <summary>
       /// Public so helpers and sibling wrappers can reach the COM object. Nothing here checks it
       /// for null, so a null given to the constructor surfaces as a NullReferenceException on the
       /// first member call.
       /// </summary>
       public Autodesk.AutoCAD.Interop.Common.AcadDimAligned _acadEnt;

       /// <summary>
       /// Keeps the reference it is given, so every later call acts on that same live dimension.
       /// </summary>
       public RbctDotAcadDimAligned(Autodesk.AutoCAD.Interop.Common.AcadDimAligned acadEnt)
       {
            _acadEnt = acadEnt;
       }
        
        #region IAcadDimAligned Members

        /// <summary>
        /// No range check is made on this or the other double settings below. Zero, negative or
        /// very large values reach COM unchanged, and whatever COM does with them is what the
        /// caller sees.
        /// </summary>
        public virtual double LinearScaleFactor
        {
            get {
                double returnValue;
                returnValue=_acadEnt.LinearScaleFactor;
                return returnValue;
            }
            set {
                _acadEnt.LinearScaleFactor=value;
            }
        }

        /// <summary>
        /// The string goes to COM as given, with no trimming or checks.
        /// </summary>
        public virtual string TextOverride
        {
            get {
                string  returnValue;
                returnValue=_acadEnt.TextOverride;
                return returnValue;
            }
            set {
                _acadEnt.TextOverride=value;
            }
        }

        /// <summary>
        /// Write-only. The interface enum is converted to AcDimTextMovement by its underlying
        /// integer, so value 2 stays 2. Both enums must keep matching numbers for the meaning to
        /// survive.
        /// </summary>
        public virtual Autodesk.ASD.Root.eRBCT_ACDIMTEXTMOVEMENT TextMovement
        {
            set {
                _acadEnt.TextMovement=(Autodesk.AutoCAD.Interop.Common.AcDimTextMovement)value;
            }
        }

        public virtual double TextHeight
        {
            get {
                double returnValue;
                returnValue=_acadEnt.TextHeight;
                return returnValue;
            }
            set {
                _acadEnt.TextHeight=value;
            }
        }

        public virtual double TextGap
        {
            get {
                double returnValue;
                returnValue=_acadEnt.TextGap;
                return returnValue;
            }
            set {
                _acadEnt.TextGap=value;
            }
        }

        public virtual string Linetype
        {
            get {
                string  returnValue;
                returnValue=_acadEnt.Linetype;
                return returnValue;
            }
            set {
                _acadEnt.Linetype=value;
            }
        }

        /// <summary>
        /// Also write-only and cast by number, here to AcColor. With no getter, this wrapper cannot
        /// report the colour it set.
        /// </summary>
        public virtual Autodesk.ASD.Root.eRBCT_ACADCOLOR Color
        {
            set {
                _acadEnt.color=(Autodesk.AutoCAD.Interop.Common.AcColor)value;
            }
        }

        public virtual string Layer
        {
            get {
                string  returnValue;
                returnValue=_acadEnt.Layer;
                return returnValue;
            }
            set {
                _acadEnt.Layer=value;
            }
        }

        public virtual void Update()
        {
            _acadEnt.Update();
        }

        /// <summary>
        /// The other object is unwrapped with RbctDotAcadTool.GetAcadObject, and the option is cast
        /// by number to AcExtendOption. The COM return value is handed back untouched, unlike
        /// ArrayRectangular's result, which goes through the exchange helper.
        /// </summary>
        public virtual object IntersectWith(Autodesk.ASD.Root.IRbctDotAcadObject obj, Autodesk.ASD.Root.eRBCT_ACEXTENDOPTION option)
        {
            
            object acadObj=null;
            acadObj=RbctDotAcadTool.GetAcadObject(obj);
            object returnValue=_acadEnt.IntersectWith(acadObj, (Autodesk.AutoCAD.Interop.Common.AcExtendOption)option);
            return returnValue;
        }
        #endregion

        #region IAcadEntity Members

        public virtual void Delete()
        {
            _acadEnt.Delete();
        }

        public virtual void Highlight(bool highlightFlag)
        {
            _acadEnt.Highlight(highlightFlag);
        }

        public virtual void Move(object fromPoint, object toPoint)
        {
            _acadEnt.Move(fromPoint, toPoint);
        }

        /// <summary>
        /// COM fills the caller's ref variables as out parameters, so whatever they held before the
        /// call is overwritten.
        /// </summary>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        public virtual double LinetypeScale
        {
            get {
                double returnValue;
                returnValue=_acadEnt.LinetypeScale;
                return returnValue;
            }
            set {
                _acadEnt.LinetypeScale=value;
            }
        }

        /// <summary>
        /// Returns the wrapper that RbctDotAcadTool.CreateRbctDotObject builds for the fresh COM
        /// entity. This wrapper keeps pointing at the original _acadEnt.
        /// </summary>
        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Copy()
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Copy();
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual void Rotate(object basePoint, double rotationAngle)
        {
            _acadEnt.Rotate(basePoint,rotationAngle);
        }

        public virtual void Rotate3D(object point1, object point2, double rotationAngle)
        {
            _acadEnt.Rotate3D(point1 ,point2,rotationAngle);
        }

        /// <summary>
        /// Mirror and Mirror3D return a wrapped new entity the same way Copy does. Points are
        /// passed as raw objects, so their format is whatever COM accepts.
        /// </summary>
        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Mirror(object point1, object point2)
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Mirror(point1,point2);
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Mirror3D(object point1, object point2, object point3)
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Mirror3D(point1,point2,point3);
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual void ScaleEntity(object basePoint, double scaleFactor)
        {
            _acadEnt.ScaleEntity(basePoint,scaleFactor);
        }

        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(transformationMatrix);
        }

        /// <summary>
        /// The row, column and level counts and distances go to COM unchecked. The COM result is
        /// passed by reference to the exchange helper, which may replace it before return.
        /// </summary>
        public virtual object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            object returnValue;
            returnValue=_acadEnt.ArrayRectangular(NumberOfRows,NumberOfColumns,NumberOfLevels,DistBetweenRows,DistBetweenCols,DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnValue);
            return returnValue;
        }

        /// <summary>
        /// Each get wraps the current COM colour in a new RbctDotAcadAcCmColor. The set takes
        /// effect only when the value is an RbctDotAcadAcCmColor; otherwise, including null, it
        /// does nothing and raises no error.
        /// </summary>
        public virtual Autodesk.ASD.Root.IRbctDotAcadAcCmColor TrueColor
        {
            get {
                Autodesk.ASD.Root.IRbctDotAcadAcCmColor returnValue;
                returnValue = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return returnValue;
            }
            set {
                RbctDotAcadAcCmColor color=null;
                color = value as RbctDotAcadAcCmColor;
                if (color != null)
                {
                    _acadEnt.TrueColor = color._acadAcCmColor;
                }
                
            }
        }

        /// <summary>
        /// Read-only handle string fetched from COM on each access.
        /// </summary>
        public virtual string Handle
        {
            get
            {
                string returnValue;
                returnValue = _acadEnt.Handle;
                return returnValue;
            }
        }

        /// <summary>
        /// Read-only; returns COM's ObjectName string as is.
        /// </summary>
        public virtual string ObjectName
        {
            get
            {
                string returnValue=null;
                returnValue = _acadEnt.ObjectName;
                return returnValue;
            }
        }
        #endregion


    }
}
