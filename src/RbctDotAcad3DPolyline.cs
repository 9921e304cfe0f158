/*
 * Lets callers work with one AutoCAD 3D polyline COM object through the IRbctDotAcad3DPolyline
 * interface. Because the class derives from MarshalByRefObject, a caller in another AppDomain or
 * remoting context gets a proxy, and every call runs against this one instance. The only state is
 * the COM object in _acadEnt, and each member forwards to it. Results that hold AutoCAD entities
 * go through RbctDotAcadTool before they are returned, and IntersectWith unwraps its argument
 * through the same helper class before the native call.
 */
using System;
using System.Runtime.Remoting;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    /// <summary>
    /// .Net Wrapping 3DPolyline Class
    /// </summary>
    /// <seealso cref="IRbctDotAcad3DPolyline" />
    public class RbctDotAcad3DPolyline : MarshalByRefObject, IRbctDotAcad3DPolyline
    {
        /// <summary>
        /// The wrapped COM entity and the only state of this wrapper; every member dereferences it.
        /// It is public, so code holding the concrete class can reach the raw COM object directly.
        /// </summary>
        public Acad3DPolyline _acadEnt;

        /// <summary>
        /// Keeps a reference to the given COM object, so this wrapper and the caller act on the
        /// same drawing entity.
        /// </summary>
        public RbctDotAcad3DPolyline(Acad3DPolyline acadEnt)
        {
            _acadEnt = acadEnt;
        }

        // Acad3DPolyline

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
        /// The value is passed through untouched in both directions, so it has whatever shape the
        /// COM object itself uses.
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

        public virtual void AppendVertex(Object vertex)
        {
            _acadEnt.AppendVertex(vertex);
        }

        /// <summary>
        /// The exploded result is handed by reference to
        /// RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject, which can replace it, so the caller
        /// receives whatever that helper leaves in place rather than the raw COM result.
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
        /// Write-only. The cast keeps the underlying integer, so a member whose value is 1 becomes
        /// the AcColor member numbered 1, and the two enums must stay numerically aligned.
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
        /// The argument is a wrapper, and GetAcadObject recovers the COM object that the native
        /// call needs. The option enum is cast by number in the same way as Color, and the returned
        /// points are not converted.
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
        /// Whatever the caller passes in through either ref argument is discarded, because the COM
        /// call takes them as out parameters and overwrites both.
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
        /// Copy, Mirror and Mirror3D follow one pattern: the native call creates a new entity and
        /// CreateRbctDotObject wraps it, so callers never receive the raw COM object.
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
        /// As with Explode, the native result goes through ExchangeAcadObjectToRbctDotObject before
        /// it is returned.
        /// </summary>
        public virtual Object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            Object retVal = null;
            retVal = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

        /// <summary>
        /// Each read builds a new RbctDotAcadAcCmColor around the entity's current TrueColor, so
        /// two reads give two distinct wrapper instances.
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
                // Only the concrete RbctDotAcadAcCmColor can be unwrapped, so null or any other
                // IRbctDotAcadAcCmColor leaves the color as it was and raises no error.
                if (color != null)
                {
                    _acadEnt.TrueColor = color._acadAcCmColor;
                }
            }
        }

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
