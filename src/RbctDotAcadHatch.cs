/*
 * Wraps one AutoCAD COM hatch behind IRbctDotAcadHatch. As a MarshalByRefObject it reaches remote
 * callers as a proxy, while every call runs here on _acadEnt. Besides the members it shares with
 * the other entity wrappers, it adds pattern scale and angle, Evaluate, and AppendOuterLoop.
 * AppendOuterLoop turns the caller's array of wrapper objects into COM objects before it builds
 * the boundary. Results that create new entities, from Copy, Mirror, Mirror3D and
 * ArrayRectangular, go through RbctDotAcadTool so the caller gets wrapper objects back.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadHatch : MarshalByRefObject, IRbctDotAcadHatch
    {

        /// <summary>
        /// Public so RbctDotAcadTool and other server code can reach the COM hatch inside the
        /// wrapper. The constructor sets it without a null check.
        /// </summary>
        public AcadHatch _acadEnt;
        public RbctDotAcadHatch(AcadHatch acadEnt)
        {
            _acadEnt = acadEnt;
        }

        //抽象方法AppendOuterLoop
        public virtual void AppendOuterLoop(object objectArray)
        {
            // The caller's array holds wrapper objects, which COM AppendOuterLoop cannot use.
            // ExchangeRbctDotObjectArrayToAcadObjectArray rewrites the array by ref, so it must
            // run before the COM call sees objectArray.
            RbctDotAcadTool.ExchangeRbctDotObjectArrayToAcadObjectArray(ref objectArray);
            _acadEnt.AppendOuterLoop(objectArray);
        }

        //抽象属性PatternScale
        public virtual double PatternScale
        {
            get
            {
                return _acadEnt.PatternScale;
            }
            set
            {
                _acadEnt.PatternScale = value;
            }
        }

        //抽象属性PatternAngle
        public virtual double PatternAngle
        {
            get
            {
                return _acadEnt.PatternAngle;
            }
            set
            {
                _acadEnt.PatternAngle = value;
            }
        }

        //抽象方法Evaluate
        public virtual void Evaluate()
        {
            // Forwarded as is. Any recomputation of the hatch after its loops or pattern change
            // happens inside the COM object.
            _acadEnt.Evaluate();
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
            // No getter is given, so Color can only be written through this wrapper.
            set
            {
                // Cast by number from eRBCT_ACADCOLOR to AcColor, so both enums must keep the
                // same values.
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
            object acadObj = null;
            acadObj = RbctDotAcadTool.GetAcadObject(obj);
            // GetAcadObject unwraps the other entity, because COM IntersectWith needs the COM
            // object and not the wrapper. The option enum is cast by number, and the COM result is
            // returned without conversion.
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
            // The ref parameters are passed to COM as out parameters. Input values are discarded,
            // and both are replaced with the corner points.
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
            // COM makes the copy, and CreateRbctDotObject supplies the object handed back. Callers
            // therefore never receive the raw COM hatch from this method.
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
            // The mirrored COM entity is converted the same way as in Copy before it is returned.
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
            // Mirror3D follows the same convert-then-return path as Mirror.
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
            // The COM ArrayRectangular result is exchanged in place by
            // RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject. The returned object is whatever
            // that call leaves in outObj.
            outObj = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref outObj);
            return outObj;
        }

        //抽象属性TrueColor
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                // A fresh RbctDotAcadAcCmColor is built on every read, so callers should not
                // expect the same wrapper instance twice.
                IRbctDotAcadAcCmColor trueColor = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return trueColor;
            }
            set
            {
                RbctDotAcadAcCmColor rbctcolor = null;
                // The setter only works with an RbctDotAcadAcCmColor, because it needs that
                // class's _acadAcCmColor. Any other value, null included, leaves the hatch color
                // unchanged and raises no error.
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
            // Read-only here: only a getter is given, passing through the COM handle string.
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
