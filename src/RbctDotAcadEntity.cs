/*
 * Wraps any COM entity and exposes the members shared by all entity kinds: linetype, layer, color,
 * transforms, copying and bounds. Each call forwards to the held entity, and no state is kept
 * besides that reference. Conversion happens only at the edges. IntersectWith unwraps its argument
 * through RbctDotAcadTool, and Copy, Mirror, Mirror3D and ArrayRectangular wrap what COM returns
 * through the same tool.
 */
using System;
using Autodesk.AutoCAD.Interop.Common;  
using Autodesk.ASD.Root;
using System.Runtime.InteropServices;


namespace RbctDNetServer
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes remote callers work through a proxy, so changes apply
    /// to the live entity rather than to a copy.
    /// </summary>
    public class RbctDotAcadEntity : System.MarshalByRefObject, IRbctDotAcadEntity
    {
        /// <summary>
        /// This field is public so other code can unwrap the entity. The constructor stores it
        /// without a null check, so a null entity fails only on first use.
        /// </summary>
        public AcadEntity _acadEnt;

        public RbctDotAcadEntity( AcadEntity acadEnt)
        {
            _acadEnt = acadEnt;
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
        /// Color has only a setter. The enum is cast to AcColor by its number, with no range check,
        /// so unknown values still reach COM.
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
        /// GetAcadObject turns the wrapper argument back into its raw object before COM intersects
        /// the two entities. The option is cast by its number, and the result is returned
        /// unwrapped.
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
        /// The caller's ref values are discarded because they are passed as out arguments. The COM
        /// call fills both with the box corners.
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
        /// The copy is wrapped by CreateRbctDotObject, so its wrapper type depends on that helper,
        /// not on this class.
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
        /// The object COM returns from mirroring is wrapped the same way as in Copy.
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
        /// ExchangeAcadObjectToRbctDotObject receives the raw array by reference and may replace
        /// it. Its result is what gets returned.
        /// </summary>
        public virtual object ArrayRectangular(int NumberOfRows,int NumberOfColumns,int NumberOfLevels,double DistBetweenRows,double DistBetweenCols,double DistBetweenLevels)
        {
            object copies = null;

            copies = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);

            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref copies);
            return copies;
        }

        /// <summary>
        /// Every read makes a fresh RbctDotAcadAcCmColor around the entity's current TrueColor, so
        /// separate reads never share a wrapper.
        /// </summary>
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                IRbctDotAcadAcCmColor trueColor = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return trueColor;
            }
            // The value is applied only when it is the concrete RbctDotAcadAcCmColor, whose raw
            // color is copied across. A null value or another implementation is silently ignored,
            // and the existing color stays.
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
