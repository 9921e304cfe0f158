/*
 * Gives callers an AutoCAD lightweight polyline COM object through IRbctDotAcadLWPolyline. The
 * class is a MarshalByRefObject, so a caller in another AppDomain or remoting context holds a
 * proxy, and calls come back to this instance. All state sits in _acadEnt, and most members are
 * one-line forwards to it. Offset, Explode and ArrayRectangular pass their native results through
 * RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject. Copy, Mirror and Mirror3D wrap the new entity
 * with CreateRbctDotObject, and IntersectWith converts its wrapper argument back with
 * GetAcadObject.
 */
using System;
using System.Runtime.Remoting;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadLWPolyline : MarshalByRefObject, IRbctDotAcadLWPolyline
    {
        /// <summary>
        /// The lightweight polyline being wrapped. Every member reads or calls it, and it is
        /// public, so code holding the concrete type can bypass the wrapper.
        /// </summary>
        public AcadLWPolyline _acadEnt;

        /// <summary>
        /// Stores the reference as given, so edits through this wrapper change the same entity the
        /// caller passed in.
        /// </summary>
        public RbctDotAcadLWPolyline(AcadLWPolyline acadEnt)
        {
            _acadEnt = acadEnt;
        }

        // AcadLWPolyline

        public virtual bool Closed
        {
            get
            {
                bool returnValue = _acadEnt.Closed;
                return returnValue;
            }
            set
            {
                _acadEnt.Closed = value;
            }
        }

        /// <summary>
        /// Goes straight between caller and COM object with no conversion or validation in either
        /// direction.
        /// </summary>
        public virtual Object Coordinates
        {
            get
            {
                Object returnValue = _acadEnt.Coordinates;
                return returnValue;
            }
            set
            {
                _acadEnt.Coordinates = value;
            }
        }

        /// <summary>
        /// The index is handed to the COM method unchecked, so any range error comes from AutoCAD
        /// rather than from this wrapper.
        /// </summary>
        public virtual double GetBulge(int index)
        {
            double returnValue = _acadEnt.GetBulge(index);
            return returnValue;
        }

        /// <summary>
        /// Like GetBulge, this forwards index and bulge unchanged, and the native object decides
        /// what values it accepts.
        /// </summary>
        public virtual void SetBulge(int index, double bulge)
        {
            _acadEnt.SetBulge(index, bulge);
        }

        public virtual Object Normal
        {
            get
            {
                Object returnValue = _acadEnt.Normal;
                return returnValue;
            }
            set
            {
                _acadEnt.Normal = value;
            }
        }

        public virtual double Elevation
        {
            get
            {
                double returnValue = _acadEnt.Elevation;
                return returnValue;
            }
            set
            {
                _acadEnt.Elevation = value;
            }
        }

        /// <summary>
        /// Unlike the 3D and heavyweight wrappers, which only append, this inserts at the given
        /// index, which is forwarded without a check.
        /// </summary>
        public virtual void AddVertex(int index, object vertex)
        {
            _acadEnt.AddVertex(index, vertex);
        }

        /// <summary>
        /// Read-only and recomputed by the COM object on each access, since nothing is cached here.
        /// </summary>
        public virtual double Area
        {
            get
            {
                double returnValue = _acadEnt.Area;
                return returnValue;
            }
        }

        /// <summary>
        /// The result of offsetting is passed by reference to ExchangeAcadObjectToRbctDotObject,
        /// and the caller gets the value that helper leaves in retVal.
        /// </summary>
        public virtual Object Offset(double Distance)
        {
            Object retVal = null;
            retVal = _acadEnt.Offset(Distance);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

        /// <summary>
        /// Uses the same exchange step as Offset, so code changing one of them usually needs the
        /// same change in the other.
        /// </summary>
        public virtual Object Explode()
        {
            Object retVal = null;
            retVal = _acadEnt.Explode();
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

        // AcadEntity

        public virtual string Linetype
        {
            get
            {
                string returnValue = _acadEnt.Linetype;
                return returnValue;
            }
            set
            {
                _acadEnt.Linetype = value;
            }
        }

        /// <summary>
        /// Setter only, with no getter. The enum is cast by its integer value, so the value 3 maps
        /// to the AcColor member numbered 3, and both enums must keep matching numbers.
        /// </summary>
        public virtual eRBCT_ACADCOLOR Color
        {
            set
            {
                _acadEnt.color = (AcColor)value;
            }
        }

        public virtual string Layer
        {
            get
            {
                string returnValue = _acadEnt.Layer;
                return returnValue;
            }
            set
            {
                _acadEnt.Layer = value;
            }
        }

        public virtual void Update()
        {
            _acadEnt.Update();
        }

        /// <summary>
        /// The caller supplies a wrapper, and GetAcadObject recovers the COM object that the native
        /// call requires. The extend option is cast by number, and the intersection points come
        /// back unconverted.
        /// </summary>
        public virtual Object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
        {
            Object acadObj = null;
            acadObj = RbctDotAcadTool.GetAcadObject(obj);
            Object returnValue = _acadEnt.IntersectWith(acadObj, (AcExtendOption)option);
            return returnValue;
        }

        public virtual void Delete()
        {
            _acadEnt.Delete();
        }

        public virtual void Highlight(bool highlightFlag)
        {
            _acadEnt.Highlight(highlightFlag);
        }

        public virtual void Move(Object fromPoint, Object toPoint)
        {
            _acadEnt.Move(fromPoint, toPoint);
        }

        /// <summary>
        /// The ref parameters only carry results out. Their incoming values are dropped because the
        /// COM method fills them as out arguments.
        /// </summary>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        public virtual double LinetypeScale
        {
            get
            {
                double returnValue = _acadEnt.LinetypeScale;
                return returnValue;
            }
            set
            {
                _acadEnt.LinetypeScale = value;
            }
        }

        /// <summary>
        /// The native copy is a new entity, and CreateRbctDotObject wraps it so the caller works
        /// with an IRbctDotAcadObject rather than the COM type.
        /// </summary>
        public virtual IRbctDotAcadObject Copy()
        {
            IRbctDotAcadObject retVal = null;
            Object acadObj = null;
            retVal = null;
            acadObj = _acadEnt.Copy();
            retVal = RbctDotAcadTool.CreateRbctDotObject(acadObj);
            return retVal;
        }

        public virtual void Rotate(object basePoint, double rotationAngle)
        {
            _acadEnt.Rotate(basePoint, rotationAngle);
        }

        public virtual void Rotate3D(object point1, object point2, double rotationAngle)
        {
            _acadEnt.Rotate3D(point1, point2, rotationAngle);
        }

        /// <summary>
        /// Follows the same pattern as Copy: the mirrored entity is created natively and then
        /// wrapped before it is returned.
        /// </summary>
        public virtual IRbctDotAcadObject Mirror(object point1, object point2)
        {
            IRbctDotAcadObject retVal = null;
            Object acadObj = null;
            retVal = null;
            acadObj = _acadEnt.Mirror(point1, point2);
            retVal = RbctDotAcadTool.CreateRbctDotObject(acadObj);
            return retVal;
        }

        public virtual IRbctDotAcadObject Mirror3D(object point1, object point2, object point3)
        {
            IRbctDotAcadObject retVal = null;
            Object acadObj = null;
            retVal = null;
            acadObj = _acadEnt.Mirror3D(point1, point2, point3);
            retVal = RbctDotAcadTool.CreateRbctDotObject(acadObj);
            return retVal;
        }

        public virtual void ScaleEntity(object basePoint, double scaleFactor)
        {
            _acadEnt.ScaleEntity(basePoint, scaleFactor);
        }

        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(transformationMatrix);
        }

        /// <summary>
        /// As with Offset and Explode, the native result goes through
        /// ExchangeAcadObjectToRbctDotObject before it reaches the caller.
        /// </summary>
        public virtual Object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            Object retVal = null;
            retVal = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

        /// <summary>
        /// Every read wraps the current TrueColor in a fresh RbctDotAcadAcCmColor, so wrapper
        /// identity is not stable between reads.
        /// </summary>
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                IRbctDotAcadAcCmColor returnValue = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return returnValue;
            }
            set
            {
                RbctDotAcadAcCmColor color = null;
                color = value as RbctDotAcadAcCmColor;
                // Values that are not the concrete RbctDotAcadAcCmColor, including null, are
                // silently ignored, and the entity keeps its color.
                if (color != null)
                {
                    _acadEnt.TrueColor = color._acadAcCmColor;
                }
            }
        }

        /// <summary>
        /// Read-only; the entity's handle string is returned as the COM object reports it.
        /// </summary>
        public virtual string Handle
        {
            get
            {
                string returnValue = _acadEnt.Handle;
                return returnValue;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string returnValue = _acadEnt.ObjectName;
                return returnValue;
            }
        }
    }
}
