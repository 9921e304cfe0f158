/*
 * Wraps one AutoCAD COM region behind Autodesk.ASD.Root.IRbctDotAcadRegion, as a
 * MarshalByRefObject reached by remote callers through a proxy. Its region-specific part is mostly
 * read-only geometry and mass properties, each fetched from _acadEnt on every read. Boolean
 * changes this region using the COM entity held inside another RbctDotAcadRegion. The remaining
 * members mirror the other entity wrappers. Explode and ArrayRectangular hand their results to
 * RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject. Copy and the Mirror methods wrap new entities
 * through RbctDotAcadTool.CreateRbctDotObject. IntersectWith unwraps its argument through
 * RbctDotAcadTool.GetAcadObject.
 */
using System;

namespace RbctDNetServer
{
    public class RbctDotAcadRegion : MarshalByRefObject, Autodesk.ASD.Root.IRbctDotAcadRegion
    {
       /// <summary>
       /// The wrapped COM region. It is public, and Boolean relies on that to read it from another
       /// instance. It is never null-checked, so a null stored here fails with a
       /// NullReferenceException on the first member call.
       /// </summary>
       public Autodesk.AutoCAD.Interop.Common.AcadRegion _acadEnt;

       /// <summary>
       /// Stores the given reference, so every call acts on that same live region.
       /// </summary>
       public RbctDotAcadRegion(Autodesk.AutoCAD.Interop.Common.AcadRegion acadEnt)
       {
            _acadEnt = acadEnt;
       }
        
        #region IAcadRegion Members

        /// <summary>
        /// Area and the properties that follow are get-only. Nothing is cached, so each read
        /// reflects the region's current shape, including after Boolean, Move or ScaleEntity.
        /// </summary>
        public virtual double Area
        {
            get {
                double returnValue;
                returnValue=_acadEnt.Area;
                return returnValue;
            }
        }

        /// <summary>
        /// This property and the other object-typed ones after it return COM's value as is, with no
        /// RbctDotAcadTool conversion.
        /// </summary>
        public virtual object Centroid
        {
            get {
                object returnValue;
                returnValue=_acadEnt.Centroid;
                return returnValue;
            }
        }

        public virtual object MomentOfInertia
        {
            get {
                object returnValue;
                returnValue=_acadEnt.MomentOfInertia;
                return returnValue;
            }
        }

        /// <summary>
        /// Normal has no setter here, unlike on the block-reference wrapper, so it can only be
        /// read.
        /// </summary>
        public virtual object Normal
        {
            get {
                object returnValue;
                returnValue=_acadEnt.Normal;
                return returnValue;
            }
        }

        public virtual double Perimeter
        {
            get {
                double returnValue;
                returnValue=_acadEnt.Perimeter;
                return returnValue;
            }
        }

        public virtual object PrincipalDirections
        {
            get {
                object returnValue;
                returnValue=_acadEnt.PrincipalDirections;
                return returnValue;
            }
        }

        public virtual object PrincipalMoments
        {
            get {
                object returnValue;
                returnValue=_acadEnt.PrincipalMoments;
                return returnValue;
            }
        }

        /// <summary>
        /// A single double, unlike the object-typed moment and direction values around it.
        /// </summary>
        public virtual double ProductOfInertia
        {
            get {
                double returnValue;
                returnValue=_acadEnt.ProductOfInertia;
                return returnValue;
            }
        }

        public virtual object RadiiOfGyration
        {
            get {
                object returnValue;
                returnValue=_acadEnt.RadiiOfGyration;
                return returnValue;
            }
        }

        /// <summary>
        /// pObject is cast straight to RbctDotAcadRegion to reach its _acadEnt. Any other
        /// implementation of IRbctDotAcadRegion therefore throws InvalidCastException, and null
        /// throws NullReferenceException, before COM is called. The operation is cast by number to
        /// AcBooleanType, and the result is applied to this region's own entity with nothing
        /// returned.
        /// </summary>
        public virtual void Boolean(Autodesk.ASD.Root.eRBCT_ACBOOLEANTYPE operation, Autodesk.ASD.Root.IRbctDotAcadRegion pObject)
        {
            Autodesk.AutoCAD.Interop.Common.AcadRegion otherRegion=null;
            otherRegion=((RbctDotAcadRegion)pObject)._acadEnt;
            _acadEnt.Boolean((Autodesk.AutoCAD.Interop.Common.AcBooleanType)operation, otherRegion);
        }

        /// <summary>
        /// The COM result is passed by reference to the exchange helper, and the caller gets
        /// whatever that helper leaves in the variable.
        /// </summary>
        public virtual object Explode()
        {
            
            object returnValue=null;
             returnValue=_acadEnt.Explode();
             RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnValue);
            return returnValue;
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
        /// Write-only. The value is cast to AcColor by underlying number, so both enums must keep
        /// matching values.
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
        /// The option is cast by number to AcExtendOption, and the other object is unwrapped first.
        /// The COM intersection result is returned without the exchange step Explode uses.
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
        /// The caller's ref variables receive COM's out values, so anything they held before is
        /// overwritten.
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
        /// The new COM entity is wrapped by RbctDotAcadTool.CreateRbctDotObject. This wrapper still
        /// refers to the original region.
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
        /// Returns the mirrored entity wrapped the same way as Copy. The points are passed as raw
        /// objects.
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
        /// Counts and spacings go to COM unchecked. The result then passes by reference through the
        /// exchange helper, which may replace it.
        /// </summary>
        public virtual object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            object returnValue;
            returnValue=_acadEnt.ArrayRectangular(NumberOfRows,NumberOfColumns,NumberOfLevels,DistBetweenRows,DistBetweenCols,DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnValue);
            return returnValue;
        }

        /// <summary>
        /// The getter builds a new RbctDotAcadAcCmColor on every read. The setter applies only an
        /// RbctDotAcadAcCmColor's inner _acadAcCmColor and silently ignores null or any other
        /// implementation.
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
        /// Handle and ObjectName are read-only and fetched from COM on each access.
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
