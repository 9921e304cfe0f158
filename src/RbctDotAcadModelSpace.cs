/*
 * Remotable front end to the model space of an AutoCAD drawing. Each Add or Insert method has the
 * COM model space create the entity, then wraps the returned COM object in the matching Rbct
 * wrapper class. The entity lives in the drawing, and the wrapper only holds a reference to it.
 * AddRegion converts in both directions: it turns the caller's list into a COM entity array first
 * and converts the result afterwards. Name, Handle and ObjectName go straight to the COM model
 * space.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; // For MarshalAs

using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

namespace RbctDNetServer
{
    public class RbctDotAcadModelSpace: MarshalByRefObject, IRbctDotAcadModelSpace
    {
        /// <summary>
        /// The single COM model space that every call goes through, set once by the constructor.
        /// </summary>
        protected Autodesk.AutoCAD.Interop.Common.AcadModelSpace _acadSpace;

        public RbctDotAcadModelSpace(Autodesk.AutoCAD.Interop.Common.AcadModelSpace acadSpace)
        {
            _acadSpace = acadSpace;
        }


        #region Implement IRbctDotAcadModelSpace
        public virtual IRbctDotAcadArc AddArc(object center,double radius,double startAngle,double endAngle)
        {
            IRbctDotAcadArc acadArc = new RbctDotAcadArc(_acadSpace.AddArc(center,radius,startAngle,endAngle));
            return acadArc;
        }

        public virtual IRbctDotAcadCircle AddCircle(object center,double radius)
        {
            IRbctDotAcadCircle acadCircle = new RbctDotAcadCircle(_acadSpace.AddCircle(center,radius));
            return acadCircle;
        }

        /// <summary>
        /// The U1 marshalling carries the bool as one byte for unmanaged callers. The COM call is
        /// always given acHatchObject, so this method cannot request any other hatch object type.
        /// </summary>
        public virtual IRbctDotAcadHatch AddHatch(int patternType,string patternName, [MarshalAs(UnmanagedType.U1)] bool associativity)
        {
            AcadHatch tmpHatch = _acadSpace.AddHatch(patternType, patternName, associativity, AcHatchObjectType.acHatchObject);
            IRbctDotAcadHatch acadHatch = new RbctDotAcadHatch(tmpHatch);

            return acadHatch;
        }

        public virtual IRbctDotAcadLine AddLine(object startPoint,object endPoint)
        {
            IRbctDotAcadLine acadLine = new RbctDotAcadLine(_acadSpace.AddLine(startPoint,endPoint));
            return acadLine;
        }

        /// <summary>
        /// The vertex list is a flat array of 3D coordinates, so 4 vertices take 12 doubles.
        /// AddLightWeightPolyline below takes x,y pairs instead, so the same 4 vertices take 8
        /// doubles.
        /// </summary>
        public virtual IRbctDotAcadPolyline AddPolyline(object verticesList)
        {
            IRbctDotAcadPolyline acadPolyline = new RbctDotAcadPolyline(_acadSpace.AddPolyline(verticesList));
            return acadPolyline;
        }

        public virtual IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList)
        {
            IRbctDotAcadLWPolyline acadPolyline = new RbctDotAcadLWPolyline(_acadSpace.AddLightWeightPolyline(verticesList));
            return acadPolyline;
        }

        public virtual IRbctDotAcadText AddText(string textString, object insertionPoint, double height)
        {
            IRbctDotAcadText acadText = new RbctDotAcadText(_acadSpace.AddText(textString, insertionPoint, height));
            return acadText;
        }

        public virtual IRbctDotAcadBlockReference InsertBlock(object insertionPoint,string name,double xScale,double yScale,double zScale,double rotation)
        {
            // The COM InsertBlock takes one more argument than this method exposes, and it is
            // always passed null here.
            IRbctDotAcadBlockReference acadBlockRef = new RbctDotAcadBlockReference(_acadSpace.InsertBlock(insertionPoint, name, xScale, yScale, zScale, rotation, null));
            return acadBlockRef;
        }

        /// <summary>
        /// pointsMatrix must hold m times n 3D points; for example, m=3 and n=4 need 12 points, or
        /// 36 doubles.
        /// </summary>
        public virtual IRbctDotAcadPolygonMesh Add3DMesh(int m,int n,object pointsMatrix)
        {
            IRbctDotAcadPolygonMesh acadPolygonMesh = new RbctDotAcadPolygonMesh(_acadSpace.Add3DMesh(m,n,pointsMatrix));
            return acadPolygonMesh;
        }

        public virtual IRbctDotAcad3DPolyline Add3DPoly(object pointsArray)
        {
            IRbctDotAcad3DPolyline acad3DPolyline = new RbctDotAcad3DPolyline(_acadSpace.Add3DPoly(pointsArray));
            return acad3DPolyline;
        }

        /// <summary>
        /// A ray starts at point1 and extends without end through point2. The xline below extends
        /// without end in both directions.
        /// </summary>
        public virtual IRbctDotAcadRay AddRay(object point1,object point2)
        {
            IRbctDotAcadRay acadRay = new RbctDotAcadRay(_acadSpace.AddRay(point1,point2));
            return acadRay;
        }

        public virtual IRbctDotAcadXline AddXline(object point1,object point2)
        {
            IRbctDotAcadXline acadXline = new RbctDotAcadXline(_acadSpace.AddXline(point1,point2));
            return acadXline;
        }

        public virtual IRbctDotAcadDimAligned AddDimAligned(object extLine1Point,object extLine2Point,object textPosition)
        {
            IRbctDotAcadDimAligned acadDimAlign = new RbctDotAcadDimAligned(_acadSpace.AddDimAligned(extLine1Point,extLine2Point,textPosition));
            return acadDimAlign;
        }

        public virtual IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint,object farChordPoint,double leaderLength)
        {
            IRbctDotAcadDimDiametric acadDimDiametric = new RbctDotAcadDimDiametric(_acadSpace.AddDimDiametric(chordPoint,farChordPoint,leaderLength));
            return acadDimDiametric;
        }

        public virtual IRbctDotAcadDimRadial AddDimRadial(object center,object chordPoint,double leaderLength)
        {
            IRbctDotAcadDimRadial acadDimRadial = new RbctDotAcadDimRadial(_acadSpace.AddDimRadial(center,chordPoint,leaderLength));
            return acadDimRadial;
        }

        public virtual IRbctDotAcadDimAngular AddDimAngular(object angleVertex,object firstEndPoint,object secondEndPoint,object textPoint)
        {

            IRbctDotAcadDimAngular acadDimAngular = new RbctDotAcadDimAngular(_acadSpace.AddDimAngular(angleVertex,firstEndPoint,secondEndPoint,textPoint));
            return acadDimAngular;
        }

        public virtual object AddRegion(object objectList)
        {
            Object obj = null;
            Object entityList = null;
            obj = null;
			// Callers pass Rbct wrappers, but the COM AddRegion needs native entities, so the list
			// is converted to a COM entity array first.
			entityList = RbctDotAcadTool.CreateAcadEntityArray(objectList);
			obj = _acadSpace.AddRegion(entityList);
			// AddRegion yields an array of regions, not a single entity. That is why the result is
			// converted in place and returned as object rather than a typed wrapper.
			RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref obj);
            return obj;
        }

        public virtual string Name
        {
     get
     {
       string name;
       name = this._acadSpace.Name;
       return name;
     }
      set
     {
        // The new name is forwarded unchecked; whether it is accepted is decided by AutoCAD.
        this._acadSpace.Name=value;
     }
        }

        public virtual string Handle
        {
            get
            {
                string handle;
                handle = this._acadSpace.Handle;
                return handle;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string objectName;
                objectName = this._acadSpace.ObjectName;
                return objectName;
            }
        }        
        #endregion
    }
}
