/*
 * Wraps one COM arc so it can be passed by reference across a remoting boundary. Each property and
 * method forwards straight to the held arc. The only extra work happens where objects cross the
 * wrapper's edge. Copy, Mirror, Mirror3D and ArrayRectangular hand their raw results to
 * RbctDotAcadTool, while IntersectWith unwraps its argument through the same tool before calling
 * COM. The arc reference is the only state kept here, so every read reflects the arc as it is at
 * that moment.
 */
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;  
using System.Runtime.InteropServices;


namespace RbctDNetServer
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remote callers receive a proxy. Every
    /// member call then runs here against the one live arc rather than against a serialized copy.
    /// </summary>
    public class RbctDotAcadArc : System.MarshalByRefObject, IRbctDotAcadArc
    {
        /// <summary>
        /// This field is public so other code can reach the raw arc. It is set only by the
        /// constructor, which does not check it, so a null arc fails only when a member is first
        /// used.
        /// </summary>
        public AcadArc _acadEnt;

        public RbctDotAcadArc(AcadArc acadEnt)
        {
            _acadEnt = acadEnt;
        }

        /// <summary>
        /// StartPoint has no setter. The arc's end points follow from Center, Radius and the two
        /// angles, so change those to move them.
        /// </summary>
        public virtual object StartPoint
        {
            get
            {
                object Value = _acadEnt.StartPoint;
                return Value;
            }
        }

        public virtual object Center
        {
            get
            {
                object Value = _acadEnt.Center;
                return Value;
            }
            set
            {
                _acadEnt.Center = value;
            }
        }

        public virtual object EndPoint
        {
            get
            {
                object Value = _acadEnt.EndPoint;
                return Value;
            }
        }

        public virtual double Radius
        {
            get
            {
                double Value = _acadEnt.Radius;
                return Value;
            }
            set
            {
                _acadEnt.Radius = value;
            }
        }

        /// <summary>
        /// The angle is passed through unchanged, in whatever units the COM arc uses. No
        /// normalizing or range check happens here.
        /// </summary>
        public virtual double StartAngle
        {
            get
            {
                double Value = _acadEnt.StartAngle;
                return Value;
            }
            set
            {
                _acadEnt.StartAngle = value;
            }
        }

        public virtual double EndAngle
        {
            get
            {
                double Value = _acadEnt.EndAngle;
                return Value;
            }
            set
            {
                _acadEnt.EndAngle = value;
            }
        }

        /// <summary>
        /// ArcLength and Area are derived by the arc itself and are read-only here.
        /// </summary>
        public virtual double ArcLength
        {
            get
            {
                double Value = _acadEnt.ArcLength;
                return Value;
            }
        }

        public virtual double Area
        {
            get
            {
                double Value = _acadEnt.Area;
                return Value;
            }
        }

        public virtual object Normal
        {
            get
            {
                object Value = _acadEnt.Normal;
                return Value;
            }
            set
            {
                _acadEnt.Normal = value;
            }
        }

        public virtual string Linetype
        {
            get
            {

                string linetype = _acadEnt.Linetype;
                return linetype;
            }
            set
            {
                _acadEnt.Linetype = value;
            }
        }

        /// <summary>
        /// Color is write-only. The enum is cast to AcColor by its number, and C# does not
        /// range-check enum casts, so a value with no matching AcColor member is still passed on.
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
                string layer = _acadEnt.Layer;
                return layer;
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
        /// The argument is first unwrapped to its raw object through RbctDotAcadTool.GetAcadObject,
        /// and the option is cast to AcExtendOption by its number. The intersection result from COM
        /// is returned as is, not wrapped.
        /// </summary>
        public virtual object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
        {
            object acadObject = null;

            acadObject = RbctDotAcadTool.GetAcadObject(obj);

            object retobject = _acadEnt.IntersectWith(acadObject, (AcExtendOption)option);
            return retobject;
        }

        public virtual void Delete()
        {
            _acadEnt.Delete();
        }

        public virtual void Highlight([MarshalAs(UnmanagedType.U1)] bool highlightFlag)
        {
            _acadEnt.Highlight(highlightFlag);
        }

        public virtual void Move(object fromPoint, object toPoint)
        {
            _acadEnt.Move(fromPoint, toPoint);
        }

        /// <summary>
        /// Whatever the caller passes in is ignored. Both refs are forwarded as out arguments, so
        /// the COM call overwrites them with the box corners.
        /// </summary>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        public virtual double LinetypeScale 
        {
            get
            {
                double linetypeScale;

                linetypeScale = _acadEnt.LinetypeScale;
                return linetypeScale;
            }
            set
            {
                _acadEnt.LinetypeScale = value;
            }
        }

        /// <summary>
        /// COM returns the copy as a plain object, and RbctDotAcadTool.CreateRbctDotObject wraps
        /// it. The caller therefore gets an IRbctDotAcadObject, not an IRbctDotAcadArc.
        /// </summary>
        public virtual IRbctDotAcadObject Copy()
        {
            IRbctDotAcadObject RDOObject;
            object acadObject;

            RDOObject = null;
            acadObject = null;

            acadObject = _acadEnt.Copy();
            RDOObject = RbctDotAcadTool.CreateRbctDotObject(acadObject);

            return RDOObject;
        }

        public virtual void Rotate(object basePoint, double rotationAngle)
        {
            _acadEnt.Rotate(basePoint,rotationAngle);
        }

        public virtual void Rotate3D(object point1,object point2,double rotationAngle)
        {
            _acadEnt.Rotate3D(point1,point2,rotationAngle);
        }

        /// <summary>
        /// As with Copy, the object COM returns is wrapped before it goes back to the caller.
        /// </summary>
        public virtual IRbctDotAcadObject Mirror(object point1,object point2)
        {
            IRbctDotAcadObject RDOObject;
            object acadObject;

            RDOObject = null;
            acadObject = null;

            acadObject = _acadEnt.Mirror(point1, point2);
            RDOObject = RbctDotAcadTool.CreateRbctDotObject(acadObject);

            return RDOObject;
        }

        public virtual IRbctDotAcadObject Mirror3D(object point1,object point2,object point3)
        {
            IRbctDotAcadObject RDOObject;
            object acadObject;

            RDOObject = null;
            acadObject = null;

            acadObject = _acadEnt.Mirror3D(point1,point2,point3);
            RDOObject = RbctDotAcadTool.CreateRbctDotObject(acadObject);

            return RDOObject;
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
        /// The raw result is passed by reference to ExchangeAcadObjectToRbctDotObject, which may
        /// replace it. Whatever value that helper leaves is what the caller receives.
        /// </summary>
        public virtual object ArrayRectangular(int NumberOfRows,int NumberOfColumns,int NumberOfLevels,double DistBetweenRows,double DistBetweenCols,double DistBetweenLevels)
        {
            object copies = null;

            copies = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);

            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref copies);
            return copies;
        }

        /// <summary>
        /// Each get builds a new RbctDotAcadAcCmColor around the arc's current TrueColor, so two
        /// reads return two distinct wrapper objects.
        /// </summary>
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                IRbctDotAcadAcCmColor trueColor = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return trueColor;
            }
            // Only the concrete RbctDotAcadAcCmColor type is applied, through its raw color field.
            // A null value, or any other IRbctDotAcadAcCmColor implementation, is dropped without
            // an error and the arc keeps its color.
            set
            {
                RbctDotAcadAcCmColor RDOAcadAcCmColor = null;

                RDOAcadAcCmColor = value as RbctDotAcadAcCmColor;

                if( RDOAcadAcCmColor != null)
                   _acadEnt.TrueColor = RDOAcadAcCmColor._acadAcCmColor;
            }
        }

        public virtual string Handle
        {
            get
            {
                string hRetVal = _acadEnt.Handle;
                return hRetVal;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string Value = _acadEnt.ObjectName;
                return Value;
            }
        }
    }
}
