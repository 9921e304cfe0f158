using System;
using System.Runtime.InteropServices;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    #region Class RbctDotAcadRay
    /// <summary>
    /// the RbctDotAcadRay
    /// </summary>
    public class RbctDotAcadRay : MarshalByRefObject, IRbctDotAcadRay
    {
        /// <summary>
        /// The wrapped COM ray. Every member forwards the call to it.
        /// </summary>
        public Autodesk.AutoCAD.Interop.Common.AcadRay
                  _acadEnt;

        /// <summary>
        /// The constructor stores the ray reference without checking it.
        /// </summary>
        public RbctDotAcadRay(Autodesk.AutoCAD.Interop.Common.AcadRay acadEnt)
        {
            _acadEnt = acadEnt;
        }

        /// <summary>
        /// the Linetype of the AutoCAD Object.
        /// </summary>
        public virtual System.String Linetype
        {
            get
            {
                System.String result;
                result = _acadEnt.Linetype;
                return result;
            }
            set
            {
                _acadEnt.Linetype = value;
            }
        }
        /// <summary>
        /// the Color of the AutoCAD Object.
        /// </summary>
        public virtual eRBCT_ACADCOLOR Color
        {
            // Color can only be set, not read, here. The value is cast by number, so the enum
            // values must line up with AcColor.
            set
            {
                _acadEnt.color = (Autodesk.AutoCAD.Interop.Common.AcColor
                    )value;
            }
        }
        /// <summary>
        /// the Layer of the AutoCAD Object.
        /// </summary>
        public virtual System.String Layer
        {
            get
            {
                System.String result;
                result = _acadEnt.Layer;
                return result;
            }
            set
            {
                _acadEnt.Layer = value;
            }
        }
        /// <summary>
        /// the Update function of the AutoCAD Object.
        /// </summary>
        public virtual void Update()
        {
            _acadEnt.Update(
               );
        }
        /// <summary>
        /// the IntersectWith function of the AutoCAD Object.
        /// </summary>
        /// <param name="obj">the obj.</param>
        /// <param name="option">the option.</param>
        public virtual Object IntersectWith
            (
            IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
        {
            object acadObject = null;
            // The argument wrapper is replaced by its underlying COM entity before intersecting.
            acadObject = RbctDotAcadTool.GetAcadObject(obj);
            Object result;
            // The extend option is cast by number to AcExtendOption. The result is passed back
            // unwrapped.
            result = _acadEnt.IntersectWith
                (acadObject, (Autodesk.AutoCAD.Interop.Common.AcExtendOption)option);
            return result;
        }
        /// <summary>
        /// the Delete function of the AutoCAD Object.
        /// </summary>
        public virtual void Delete()
        {
            _acadEnt.Delete(
               );
        }
        /// <summary>
        /// the Highlight function of the AutoCAD Object.
        /// </summary>
        /// <param name="highlightFlag">the highlightFlag.</param>
        public virtual void Highlight
            ([MarshalAs(UnmanagedType.U1)]bool highlightFlag)
        {
            _acadEnt.Highlight(
                highlightFlag);
        }
        /// <summary>
        /// the Move function of the AutoCAD Object.
        /// </summary>
        /// <param name="fromPoint">the fromPoint.</param>
        /// <param name="toPoint">the toPoint.</param>
        public virtual void Move(object fromPoint, object toPoint)
        {
            _acadEnt.Move(fromPoint, 
                toPoint);
        }
        /// <summary>
        /// the GetBoundingBox function of the AutoCAD Object.
        /// </summary>
        /// <param name="pMinPoint">the pMinPoint.</param>
        /// <param name="pMaxPoint">the pMaxPoint.</param>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox
                (out pMinPoint, out pMaxPoint);
        }
        /// <summary>
        /// the LinetypeScale of the AutoCAD Object.
        /// </summary>
        public virtual System.Double LinetypeScale
        {
            get
            {
                System.Double result;
                result = _acadEnt.LinetypeScale;
                return result;
            }
            set
            {
                _acadEnt.LinetypeScale 
                    = value;
            }
        }
        /// <summary>
        /// the Copy function of the AutoCAD Object.
        /// </summary>
        public virtual IRbctDotAcadObject Copy()
        {
            IRbctDotAcadObject result;
            result = null;
            object acadCopy;
            acadCopy = null;
            // The copy is a new ray in the drawing, wrapped for the remote caller.
            acadCopy = _acadEnt.Copy(
               );
            result = RbctDotAcadTool.CreateRbctDotObject(acadCopy);
            return result;
        }
        /// <summary>
        /// the Rotate function of the AutoCAD Object.
        /// </summary>
        /// <param name="basePoint">the basePoint.</param>
        /// <param name="rotationAngle">the rotationAngle.</param>
        public virtual void Rotate(object basePoint, System.Double rotationAngle)
        {
            _acadEnt.Rotate(basePoint, 
                rotationAngle);
        }
        /// <summary>
        /// the Rotate3D function of the AutoCAD Object.
        /// </summary>
        /// <param name="point1">the point1.</param>
        /// <param name="point2">the point2.</param>
        /// <param name="rotationAngle">the rotationAngle.</param>
        public virtual void Rotate3D
            (
            object point1, object point2, System.Double rotationAngle)
        {
            _acadEnt.Rotate3D(point1, 
                point2, rotationAngle);
        }
        /// <summary>
        /// the Mirror function of the AutoCAD Object.
        /// </summary>
        /// <param name="point1">the point1.</param>
        /// <param name="point2">the point2.</param>
        public virtual IRbctDotAcadObject Mirror(object point1, object point2)
        {
            IRbctDotAcadObject result;
            result = null;
            object acadCopy;
            acadCopy = null;
            // Mirror returns a new wrapped ray and leaves the original in place.
            acadCopy = _acadEnt.Mirror
                (point1, point2);
            result = RbctDotAcadTool.CreateRbctDotObject(acadCopy);
            return result;
        }
        /// <summary>
        /// the Mirror3D function of the AutoCAD Object.
        /// </summary>
        /// <param name="point1">the point1.</param>
        /// <param name="point2">the point2.</param>
        /// <param name="point3">the point3.</param>
        public virtual IRbctDotAcadObject Mirror3D
            (
            object point1, object point2, object point3)
        {
            IRbctDotAcadObject result;
            result = null;
            object acadCopy;
            acadCopy = null;
            acadCopy = _acadEnt.Mirror3D
                (point1, point2, point3);
            result = RbctDotAcadTool.CreateRbctDotObject(acadCopy);
            return result;
        }
        /// <summary>
        /// the ScaleEntity function of the AutoCAD Object.
        /// </summary>
        /// <param name="basePoint">the basePoint.</param>
        /// <param name="scaleFactor">the scaleFactor.</param>
        public virtual void ScaleEntity
            (
            object basePoint, System.Double scaleFactor)
        {
            _acadEnt.ScaleEntity(
                basePoint, scaleFactor);
        }
        /// <summary>
        /// the TransformBy function of the AutoCAD Object.
        /// </summary>
        /// <param name="transformationMatrix">the transformationMatrix.</param>
        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(
                transformationMatrix);
        }
        /// <summary>
        /// the ArrayRectangular function of the AutoCAD Object.
        /// </summary>
        /// <param name="NumberOfRows">the NumberOfRows.</param>
        /// <param name="NumberOfColumns">the NumberOfColumns.</param>
        /// <param name="NumberOfLevels">the NumberOfLevels.</param>
        /// <param name="DistBetweenRows">the DistBetweenRows.</param>
        /// <param name="DistBetweenCols">the DistBetweenCols.</param>
        /// <param name="DistBetweenLevels">the DistBetweenLevels.</param>
        public virtual System.Object ArrayRectangular
            (
            System.Int32 NumberOfRows, System.Int32 NumberOfColumns, System.Int32 NumberOfLevels
            
            , System.Double DistBetweenRows, System.Double DistBetweenCols
            , System.Double DistBetweenLevels)
        {
            object returnval;
            returnval = null;
            // The array copies come back from COM as an array of entities.
            returnval = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, 
                DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            // They are converted to wrappers in place through ref before being returned.
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnval);
            return returnval;
        }
        /// <summary>
        /// the TrueColor of the AutoCAD Object.
        /// </summary>
        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            get
            {
                IRbctDotAcadAcCmColor result;
                result = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return result;
            }
            set
            {
                RbctDotAcadAcCmColor color;
                // Only a RbctDotAcadAcCmColor can supply the COM color. Anything else is ignored
                // without an error.
                color = value as RbctDotAcadAcCmColor;
                if (color != null)
                {
                    _acadEnt.TrueColor
                        = color._acadAcCmColor;
                }
            }
        }
        /// <summary>
        /// the Handle of the AutoCAD Object.
        /// </summary>
        public virtual System.String Handle
        {
            get
            {
                System.String result;
                result = _acadEnt.Handle;
                return result;
            }
        }
        /// <summary>
        /// the ObjectName of the AutoCAD Object.
        /// </summary>
        public virtual System.String ObjectName
        {
            get
            {
                System.String result;
                result = _acadEnt.ObjectName;
                return result;
            }
        }
    }

    #endregion
}
