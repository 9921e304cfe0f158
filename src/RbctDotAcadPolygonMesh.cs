using System;
using System.Runtime.InteropServices;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    #region Class RbctDotAcadPolygonMesh
    /// <summary>
    /// the RbctDotAcadPolygonMesh
    /// </summary>
    public class RbctDotAcadPolygonMesh : MarshalByRefObject, IRbctDotAcadPolygonMesh
    {
        /// <summary>
        /// The wrapped COM entity. Every member forwards the call to it, so it must be set before
        /// any other member is used.
        /// </summary>
        public Autodesk.AutoCAD.Interop.Common.AcadPolygonMesh
                  _acadEnt;

        /// <summary>
        /// The constructor keeps the given reference as it is and does not check it for null.
        /// </summary>
        public RbctDotAcadPolygonMesh(Autodesk.AutoCAD.Interop.Common.AcadPolygonMesh acadEnt)
        {
            // This is the only place the wrapper gets its entity. A null here only surfaces on the
            // first forwarded call.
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
                // The read goes live to the drawing on each call, so two reads can differ if the
                // entity changes in between.
                result = _acadEnt.Linetype;
                return result;
            }
            set
            {
                _acadEnt.Linetype
                     = value;
            }
        }
        /// <summary>
        /// the Color of the AutoCAD Object.
        /// </summary>
        public virtual eRBCT_ACADCOLOR Color
        {
            // Color is write-only on this wrapper. The enum is cast by its numeric value, so each
            // eRBCT_ACADCOLOR member must have the same number as the AcColor value it stands for.
            set
            {
                _acadEnt.color
                    = (Autodesk.AutoCAD.Interop.Common.AcColor)value;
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
            // COM cannot take the remotable wrapper itself. GetAcadObject turns the caller's
            // IRbctDotAcadObject back into the entity it wraps before the call.
            object acadObject = null;
            acadObject = RbctDotAcadTool.GetAcadObject(obj);
            Object result;
            // The extend option is cast by number, so eRBCT_ACEXTENDOPTION must keep the same
            // values as AcExtendOption. The result is returned without wrapping, so the caller
            // receives whatever COM gives back for the intersection points.
            result = _acadEnt.IntersectWith(acadObject, (Autodesk.AutoCAD.Interop.Common.AcExtendOption
                )option);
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
            _acadEnt.Move(
                fromPoint, toPoint);
        }
        /// <summary>
        /// the GetBoundingBox function of the AutoCAD Object.
        /// </summary>
        /// <param name="pMinPoint">the pMinPoint.</param>
        /// <param name="pMaxPoint">the pMaxPoint.</param>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(
                out pMinPoint, out pMaxPoint);
        }
        /// <summary>
        /// the LinetypeScale of the AutoCAD Object.
        /// </summary>
        public virtual System.Double LinetypeScale
        {
            get
            {
                System.Double result;
                // This is read directly from the entity. No caching is done here.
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
            // Copy creates a new entity in the drawing. The raw COM object is wrapped so the
            // remote caller receives a remotable IRbctDotAcadObject instead of a COM reference.
            IRbctDotAcadObject result;
            result = null;
            object acadCopy;
            acadCopy = null;
            acadCopy = _acadEnt.Copy();
            // CreateRbctDotObject chooses the wrapper for the returned COM object. The result type
            // therefore follows that tool, not this class.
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
            _acadEnt.Rotate(basePoint, rotationAngle);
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
            _acadEnt.Rotate3D
                (point1, point2, rotationAngle);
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
            // Mirror leaves this entity in place and returns the mirrored new entity. That entity
            // is wrapped before it is handed back across the boundary.
            acadCopy = _acadEnt.Mirror(point1, point2);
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
            // Mirror3D, like Mirror, returns a new entity. It is wrapped the same way.
            acadCopy = _acadEnt.Mirror3D(point1, point2, point3);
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
            _acadEnt.ScaleEntity
                (basePoint, scaleFactor);
        }
        /// <summary>
        /// the TransformBy function of the AutoCAD Object.
        /// </summary>
        /// <param name="transformationMatrix">the transformationMatrix.</param>
        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy
                (transformationMatrix);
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
            // The array call adds copies to the drawing and returns them as a COM array.
            returnval = _acadEnt.ArrayRectangular(NumberOfRows, NumberOfColumns, NumberOfLevels, 
                DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            // The array is converted in place through the ref argument. Its COM entities become
            // wrapper objects so the caller can use them remotely.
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
                // Each read builds a new color wrapper around the entity's current TrueColor.
                // Callers get a fresh object every time, not a shared one.
                result = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return result;
            }
            set
            {
                // Only a RbctDotAcadAcCmColor instance carries the COM color this setter needs.
                RbctDotAcadAcCmColor color;
                color = value as RbctDotAcadAcCmColor;
                // Null, or any other IRbctDotAcadAcCmColor implementation, is skipped without an
                // exception, and the color stays unchanged.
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
                // Handle is read-only here. It is read from the entity on every call.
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
