/*
 * Wraps an AutoCAD paper space so callers add entities to it through the IRbct interfaces. Each
 * Add or Insert method forwards its arguments to the matching COM method and wraps the new COM
 * entity in a fresh Rbct wrapper. Points and vertex lists pass through as untyped COM variants.
 * AddRegion alone converts its input and its output through RbctDotAcadTool, and Name, Handle and
 * ObjectName read or write the space itself.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadPaperSpace : MarshalByRefObject, IRbctDotAcadPaperSpace
    {
        protected AcadPaperSpace _acadSpace;
        
        public RbctDotAcadPaperSpace(AcadPaperSpace acadSpace)
        {
            _acadSpace = acadSpace;
        }
        
        public virtual IRbctDotAcadArc AddArc(object center, double radius, double startAngle, double endAngle)
        {
            IRbctDotAcadArc result = null;
            // startAngle and endAngle go to AutoCAD unchanged, so they are in radians, as its
            // ActiveX API takes them; center is a point variant, a three-element double array.
            AcadArc acadArc = _acadSpace.AddArc(center, radius, startAngle, endAngle);
            result = new RbctDotAcadArc(acadArc);

            return result;
        }

        public virtual IRbctDotAcadCircle AddCircle(object center, double radius)
        {
            IRbctDotAcadCircle result = null;
            AcadCircle acadCirc = _acadSpace.AddCircle(center, radius);
            result = new RbctDotAcadCircle(acadCirc);
            
            return result;
        }
        
        public virtual IRbctDotAcadHatch AddHatch(int patternType, string patternName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool associativity)
        {
            IRbctDotAcadHatch result = null;

            // The fourth COM argument is always null, so callers set only the pattern type, name
            // and associativity here; associativity crosses as a one-byte bool.
            AcadHatch acadHatch = _acadSpace.AddHatch(patternType, patternName, associativity, null);
            result = new RbctDotAcadHatch(acadHatch);

            return result;
        }

        public virtual IRbctDotAcadLine AddLine(object startPoint, object endPoint)
        {
            IRbctDotAcadLine result = null;
            AcadLine acadLine = _acadSpace.AddLine(startPoint, endPoint);
            result = new RbctDotAcadLine(acadLine);

            return result;
        }

        public virtual IRbctDotAcadPolyline AddPolyline(object verticesList)
        {
            IRbctDotAcadPolyline result = null;
            // verticesList is a flat list of 3D coordinates with three doubles per vertex, so a
            // triangle needs nine values.
            AcadPolyline acadPoly = _acadSpace.AddPolyline(verticesList);
            result = new RbctDotAcadPolyline(acadPoly);

            return result;
        }

        public virtual IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList)
        {
            IRbctDotAcadLWPolyline result = null;
            // Unlike AddPolyline, vertices here are 2D with two doubles per vertex, so four
            // vertices take eight values.
            AcadLWPolyline acadLWPoly = _acadSpace.AddLightWeightPolyline(verticesList);
            result = new RbctDotAcadLWPolyline(acadLWPoly);

            return result;
        }

        public virtual IRbctDotAcadText AddText(string textString, object insertionPoint, double height)
        {
            IRbctDotAcadText result = null;
            AcadText acadText = _acadSpace.AddText(textString, insertionPoint, height);
            result = new RbctDotAcadText(acadText);

            return result;
        }

        public virtual IRbctDotAcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation)
        {
            IRbctDotAcadBlockReference result = null;
            // The seventh COM argument is always null; name must be a block defined in the drawing
            // or a drawing file AutoCAD can find.
            AcadBlockReference acadBlockRef = _acadSpace.InsertBlock(insertionPoint, name, xScale, yScale, zScale, rotation, null);
            result = new RbctDotAcadBlockReference(acadBlockRef);

            return result;
        }

        public virtual IRbctDotAcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix)
        {
            IRbctDotAcadPolygonMesh result = null;
            // pointsMatrix holds m times n vertices of three doubles each, so m = 3 and n = 4
            // needs 36 values.
            AcadPolygonMesh acadPolygonMesh = _acadSpace.Add3DMesh(m, n, pointsMatrix);
            result = new RbctDotAcadPolygonMesh(acadPolygonMesh);

            return result;
        }

        public virtual IRbctDotAcad3DPolyline Add3DPoly(object pointsArray)
        {
            IRbctDotAcad3DPolyline result = null;
            Acad3DPolyline acad3dPoly = _acadSpace.Add3DPoly(pointsArray);
            result = new RbctDotAcad3DPolyline(acad3dPoly);

            return result;
        }

        public virtual IRbctDotAcadRay AddRay(object point1, object point2)
        {
            IRbctDotAcadRay result = null;
            // A ray starts at point1 and runs without end through point2, while AddXline uses the
            // same two points but extends both ways.
            AcadRay acadRay = _acadSpace.AddRay(point1, point2);
            result = new RbctDotAcadRay(acadRay);

            return result;
        }

        public virtual IRbctDotAcadXline AddXline(object point1, object point2)
        {
            IRbctDotAcadXline result = null;
            AcadXline acadXline = _acadSpace.AddXline(point1, point2);
            result = new RbctDotAcadXline(acadXline);

            return result;
        }

        public virtual IRbctDotAcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition)
        {
            IRbctDotAcadDimAligned result = null;
            AcadDimAligned acadDim = _acadSpace.AddDimAligned(extLine1Point, extLine2Point, textPosition);
            result = new RbctDotAcadDimAligned(acadDim);

            return result;
        }

        public virtual IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength)
        {
            IRbctDotAcadDimDiametric result = null;
            AcadDimDiametric acadDim = _acadSpace.AddDimDiametric(chordPoint, farChordPoint, leaderLength);
            result = new RbctDotAcadDimDiametric(acadDim);

            return result;
        }

        public virtual IRbctDotAcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength)
        {
            IRbctDotAcadDimRadial result = null;
            AcadDimRadial acadDim = _acadSpace.AddDimRadial(center, chordPoint, leaderLength);
            result = new RbctDotAcadDimRadial(acadDim);

            return result;
        }

        public virtual IRbctDotAcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint)
        {
            IRbctDotAcadDimAngular result = null;
            AcadDimAngular acadDim = _acadSpace.AddDimAngular(angleVertex, firstEndPoint, secondEndPoint, textPoint);
            result = new RbctDotAcadDimAngular(acadDim);

            return result;
        }

        public virtual object AddRegion(object objectList)
        {
            object result = null;
            object acadEntArray = null;
            result = null;
            
            // objectList is first turned into a COM entity array; the COM result is then replaced
            // in place through the ref call, and it is returned as object rather than as a typed
            // interface.
            acadEntArray = RbctDotAcadTool.CreateAcadEntityArray(objectList);

            result = _acadSpace.AddRegion(acadEntArray);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref result);
            
            return result;
        }


        // --> AcadSpace Properties
        public virtual string Name { get { String result = _acadSpace.Name; return result; } set { _acadSpace.Name = value; } }
        /// <summary>
        /// Handle and ObjectName are read-only, and like Name above they are read from the COM
        /// space on every access.
        /// </summary>
        public virtual string Handle { get { String result = _acadSpace.Handle; return result; } }
        public virtual string ObjectName { get { String result = _acadSpace.ObjectName; return result; } }

    }
}
