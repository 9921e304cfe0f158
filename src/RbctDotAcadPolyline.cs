/*
 * Lets callers use a heavyweight AutoCAD polyline COM object through IRbctDotAcadPolyline. Being a
 * MarshalByRefObject, it is reached from other AppDomains or remoting contexts through a proxy, so
 * its calls run here against one COM object. The field _acadEnt holds that object and is the only
 * state. Geometry and property members forward straight to it. Offset, Explode and
 * ArrayRectangular hand their native results to RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject,
 * Copy and the mirror methods wrap their new entity with CreateRbctDotObject, and IntersectWith
 * unwraps its argument with GetAcadObject.
 */
using System;
using System.Runtime.Remoting;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadPolyline : MarshalByRefObject, IRbctDotAcadPolyline
    {
        /// <summary>
        /// The polyline behind this wrapper, read by every member. It is public, so code holding
        /// the concrete class can reach the COM object itself.
        /// </summary>
        public AcadPolyline _acadEnt;

        /// <summary>
        /// Holds on to the passed reference, so the wrapper and the caller share one entity.
        /// </summary>
        public RbctDotAcadPolyline(AcadPolyline acadEnt)
        {
            _acadEnt = acadEnt;
        }

        // AcadPolyline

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
        /// Forwarded without conversion both ways, so its layout is whatever the COM object reads
        /// and writes.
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
        /// Normal and Elevation below are plain forwards; neither value is checked or normalized
        /// here.
        /// </summary>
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
        /// Only appending is offered for this type. The vertex object goes to the COM call as
        /// received.
        /// </summary>
        public virtual void AppendVertex(Object vertex)
        {
            _acadEnt.AppendVertex(vertex);
        }

        /// <summary>
        /// Read-only, and fetched from the COM object on every access with nothing cached.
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
        /// The index reaches the COM method unchecked, so an out-of-range index fails inside
        /// AutoCAD, not here.
        /// </summary>
        public virtual double GetBulge(int index)
        {
            double returnValue = _acadEnt.GetBulge(index);
            return returnValue;
        }

        public virtual void SetBulge(int index, double bulge)
        {
            _acadEnt.SetBulge(index, bulge);
        }

        /// <summary>
        /// The offset result is passed by reference to ExchangeAcadObjectToRbctDotObject, and
        /// whatever that helper leaves in retVal is returned.
        /// </summary>
        public virtual Object Offset(double Distance)
        {
            Object retVal = null;
            retVal = _acadEnt.Offset(Distance);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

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
        /// Write-only. The enum is cast by integer value, so the value 5 becomes the AcColor member
        /// numbered 5, and the enums must keep matching numbers.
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
        /// GetAcadObject turns the caller's wrapper back into a COM object before the native call.
        /// The option is cast by number, and the resulting point data is returned as AutoCAD gives
        /// it.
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
        /// The ref arguments serve only as outputs. The COM call receives them as out parameters,
        /// so any values the caller put in them are lost.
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
        /// Copy, Mirror and Mirror3D share a pattern: the new native entity is wrapped by
        /// CreateRbctDotObject, so callers get an IRbctDotAcadObject back.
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
        /// Shares the exchange step with Offset and Explode, so the raw COM array never reaches the
        /// caller unprocessed.
        /// </summary>
        public virtual Object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            Object retVal = null;
            retVal = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref retVal);
            return retVal;
        }

        /// <summary>
        /// A new RbctDotAcadAcCmColor is built around the current TrueColor on every read, so
        /// repeated reads yield different wrapper instances.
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
                // The setter can only unwrap the concrete RbctDotAcadAcCmColor, so null or any
                // other implementation changes nothing and raises no error.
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

        /// <summary>
        /// Read-only; the object name comes straight from the COM entity.
        /// </summary>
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
