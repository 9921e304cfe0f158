/*
 * Wraps one AutoCAD COM circle so it can be used through the IRbctDotAcadCircle interface. As a
 * MarshalByRefObject it is handed out by reference, so a caller in another application domain gets
 * a proxy and every call runs here against the held circle. Most members forward straight to
 * _acadEnt. The rest convert between wrapper and COM objects: IntersectWith unwraps its argument,
 * Copy, Mirror and Mirror3D pass the new COM object to RbctDotAcadTool.CreateRbctDotObject,
 * ArrayRectangular hands its result to RbctDotAcadTool for exchange, and TrueColor wraps or
 * unwraps an RbctDotAcadAcCmColor.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadCircle : MarshalByRefObject, IRbctDotAcadCircle
    {

        /// <summary>
        /// The wrapped circle, public so other server code such as the tool class can reach the COM
        /// object behind a wrapper. The constructor does not check it, so a null is only noticed at
        /// the first member call.
        /// </summary>
        public AcadCircle _acadEnt;
        public RbctDotAcadCircle(AcadCircle acadEnt)
        {
            _acadEnt = acadEnt;
        }

        //抽象属性Diameter
        public virtual double Diameter
        {
            get
            {
                return _acadEnt.Diameter;
            }
            set
            {
                _acadEnt.Diameter = value;
            }
        }

        //抽象属性Center
        public virtual object Center
        {
            get
            {
                // Center is returned as the raw object the COM property gives, with no conversion,
                // and the setter passes the caller's object through the same way.
                return _acadEnt.Center;
            }
            set
            {
                _acadEnt.Center = value;
            }
        }

        //抽象属性Area
        public virtual double Area
        {
            get
            {
                return _acadEnt.Area;
            }
            set
            {
                _acadEnt.Area = value;
            }
        }

        //抽象属性Normal
        public virtual object Normal
        {
            get
            {
                return _acadEnt.Normal;
            }
            set
            {
                _acadEnt.Normal = value;
            }
        }

        //抽象属性Linetype
        public virtual string Linetype
        {
            get
            {
                return _acadEnt.Linetype;
            }
            set
            {
                _acadEnt.Linetype = value;
            }
        }


        //抽象属性Color
        public virtual eRBCT_ACADCOLOR Color
        {
            set
            {
                // Color can only be written. The value is cast by number, so it is right only
                // while eRBCT_ACADCOLOR keeps the same numeric values as AcColor.
                _acadEnt.color = (AcColor)value;
            }
        }

        //抽象属性Layer
        public virtual string Layer
        {
            get
            {
                return _acadEnt.Layer;
            }
            set
            {
                _acadEnt.Layer = value;
            }
        }

        //抽象方法Update
        public virtual void Update()
        {
            _acadEnt.Update();
        }

        //抽象方法IntersectWith
        public virtual object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
        {

            // The argument arrives as a wrapper interface, so RbctDotAcadTool.GetAcadObject is
            // asked for the COM object that COM IntersectWith needs. The option is cast by number
            // to AcExtendOption. The result goes back exactly as COM returns it, without the
            // exchange that ArrayRectangular applies.
            object acadObj = null;
            acadObj = RbctDotAcadTool.GetAcadObject(obj);
            return _acadEnt.IntersectWith(acadObj, (AcExtendOption)option);

        }

        //抽象方法Delete
        public virtual void Delete()
        {
            _acadEnt.Delete();
        }

        //抽象方法Highlight
        public virtual void Highlight(bool highlightFlag)
        {
            _acadEnt.Highlight(highlightFlag);
        }

        //抽象方法Move
        public virtual void Move(object fromPoint, object toPoint)
        {
            _acadEnt.Move(fromPoint, toPoint);
        }

        //抽象方法GetBoundingBox
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            // The interface takes ref parameters but the COM call takes out parameters. Whatever
            // the caller passes in is ignored, and both values are overwritten with the box
            // corners.
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        //抽象属性LinetypeScale
        public virtual double LinetypeScale
        {
            get
            {
                return _acadEnt.LinetypeScale;
            }
            set
            {
                _acadEnt.LinetypeScale = value;
            }
        }

        //抽象方法Copy
        public virtual IRbctDotAcadObject Copy()
        {
            IRbctDotAcadObject newObj = null;
            object newAcadObj = null;
            newObj = null;
            // The copy is made on the COM side first. The new COM object is then given to
            // RbctDotAcadTool.CreateRbctDotObject, and the caller receives that result rather than
            // the raw COM object.
            newAcadObj = _acadEnt.Copy();
            //获得对应的RbctDot对象
            newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

            return newObj;
        }

        //抽象方法Rotate
        public virtual void Rotate(object basePoint, double rotationAngle)
        {
            _acadEnt.Rotate(basePoint, rotationAngle);
        }

        //抽象方法Rotate3D
        public virtual void Rotate3D(object point1, object point2, double rotationAngle)
        {
            _acadEnt.Rotate3D(point1, point2, rotationAngle);
        }

        //抽象方法Mirror
        public virtual IRbctDotAcadObject Mirror(object point1, object point2)
        {

            IRbctDotAcadObject newObj = null;
            object newAcadObj = null;
            newObj = null;
            // Same pattern as Copy: the COM result of Mirror goes through CreateRbctDotObject
            // before it is returned.
            newAcadObj = _acadEnt.Mirror(point1, point2);
            //获得对应的RbctDot对象
            newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

            return newObj;
        }

        //抽象方法Mirror3D
        public virtual IRbctDotAcadObject Mirror3D(object point1, object point2, object point3)
        {
            IRbctDotAcadObject newObj = null;
            object newAcadObj = null;
            newObj = null;
            newAcadObj = _acadEnt.Mirror3D(point1, point2, point3);
            //获得对应的RbctDot对象
            newObj = RbctDotAcadTool.CreateRbctDotObject(newAcadObj);

            return newObj;
        }

        //抽象方法ScaleEntity
        public virtual void ScaleEntity(object basePoint, double scaleFactor)
        {
            _acadEnt.ScaleEntity(basePoint, scaleFactor);
        }

        //抽象方法TransformBy
        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(transformationMatrix);
        }

        //抽象方法ArrayRectangular
        public virtual object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            object outObj = null;
            // The COM result is passed by ref to
            // RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject, which may replace it in place.
            // The variable is returned as that call leaves it.
            outObj = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref outObj);
            return outObj;
        }

        //抽象属性TrueColor
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                // Each read builds a new RbctDotAcadAcCmColor around the COM color, so two reads
                // give two distinct wrapper objects.
                IRbctDotAcadAcCmColor trueColor = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return trueColor;
            }
            set
            {
                RbctDotAcadAcCmColor rbctcolor = null;
                // Only an RbctDotAcadAcCmColor carries the COM color, in _acadAcCmColor. If the
                // value is any other implementation of the interface, or null, the as-cast gives
                // null and the write is skipped without an error.
                rbctcolor = value as RbctDotAcadAcCmColor;
                if (rbctcolor != null)
                {
                    _acadEnt.TrueColor = rbctcolor._acadAcCmColor;
                }
            }
        }

        //抽象属性Handle
        public virtual string Handle
        {
            // Handle and ObjectName have no setters, so callers can only read them through the
            // wrapper.
            get
            {
                return _acadEnt.Handle;
            }
        }

        //抽象属性ObjectName
        public virtual string ObjectName
        {
            get
            {
                return _acadEnt.ObjectName;
            }
        }

    }
}
