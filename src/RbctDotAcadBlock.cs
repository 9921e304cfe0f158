/*
 * Wraps one COM block and builds entities inside it. Most Add and Insert methods follow one
 * pattern: forward the arguments unchanged, wrap the raw result in the matching wrapper class, and
 * return it through that wrapper's interface. AddRegion is the exception, because it converts both
 * its input and its result through RbctDotAcadTool. Wrappers are not cached: each call returns a
 * new one, and the block reference is the only state.
 */
using System;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using System.Runtime.InteropServices;

namespace RbctDNetServer
{
    /// <summary>
    /// As a MarshalByRefObject, this class is used by remote callers through a proxy, so each
    /// entity they create is built in this block.
    /// </summary>
    public class RbctDotAcadBlock : System.MarshalByRefObject, IRbctDotAcadBlock
    {
        /// <summary>
        /// This field is set only by the constructor, and every member forwards to it.
        /// RbctDotAcadBlocks creates one of these wrappers for each block it enumerates.
        /// </summary>
        public AcadBlock _acadBlock;

        public RbctDotAcadBlock(AcadBlock acadBlock)
        {
            _acadBlock = acadBlock;
        }

        /// <summary>
        /// The new arc is wrapped directly in RbctDotAcadArc, not through RbctDotAcadTool, so the
        /// caller gets the arc-specific interface with its geometry members.
        /// </summary>
        public virtual IRbctDotAcadArc AddArc(object center, double radius, double startAngle, double endAngle)
        {
            IRbctDotAcadArc RDOAcadEnt = new RbctDotAcadArc(_acadBlock.AddArc(center, radius, startAngle, endAngle));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadCircle AddCircle(object center, double radius)
        {
            IRbctDotAcadCircle RDOAcadEnt = new RbctDotAcadCircle(_acadBlock.AddCircle(center, radius));
            return RDOAcadEnt;
        }

        /// <summary>
        /// patternType goes to COM as a plain int, and null fills the fourth COM argument, so
        /// callers of this wrapper cannot supply it. The MarshalAs attribute sends the flag as a
        /// one-byte value to unmanaged callers.
        /// </summary>
        public virtual IRbctDotAcadHatch AddHatch(int patternType, string patternName, [MarshalAs(UnmanagedType.U1)] bool associativity)
        {
            IRbctDotAcadHatch RDOAcadEnt = new RbctDotAcadHatch(_acadBlock.AddHatch(patternType, patternName, associativity, null));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadLine AddLine(object startPoint, object endPoint)
        {
            IRbctDotAcadLine RDOAcadEnt = new RbctDotAcadLine(_acadBlock.AddLine(startPoint, endPoint));
            return RDOAcadEnt;
        }

        /// <summary>
        /// The vertex list is forwarded untouched, and no count or layout check happens here. Any
        /// error in it comes from the COM call.
        /// </summary>
        public virtual IRbctDotAcadPolyline AddPolyline(object verticesList)
        {
            IRbctDotAcadPolyline RDOAcadEnt = new RbctDotAcadPolyline(_acadBlock.AddPolyline(verticesList));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList)
        {
            IRbctDotAcadLWPolyline RDOAcadEnt = new RbctDotAcadLWPolyline(_acadBlock.AddLightWeightPolyline(verticesList));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadText AddText(string textString, object insertionPoint, double height)
        {
            IRbctDotAcadText RDOAcadEnt = new RbctDotAcadText(_acadBlock.AddText(textString, insertionPoint, height));
            return RDOAcadEnt;
        }
        /// <summary>
        /// Null fills the last COM argument. Scales and rotation pass through unchanged.
        /// </summary>
        public virtual IRbctDotAcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation)
        {
            IRbctDotAcadBlockReference RDOAcadEnt = new RbctDotAcadBlockReference(_acadBlock.InsertBlock(insertionPoint, name, xScale, yScale, zScale, rotation, null));
            return RDOAcadEnt;
        }
        /// <summary>
        /// m, n and pointsMatrix go to Add3DMesh unchanged. No size check happens in this wrapper.
        /// </summary>
        public virtual IRbctDotAcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix)
        {
            IRbctDotAcadPolygonMesh RDOAcadEnt = new RbctDotAcadPolygonMesh(_acadBlock.Add3DMesh(m, n, pointsMatrix));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcad3DPolyline Add3DPoly(object pointsArray)
        {
            IRbctDotAcad3DPolyline RDOAcadEnt = new RbctDotAcad3DPolyline(_acadBlock.Add3DPoly(pointsArray));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadRay AddRay(object point1, object point2)
        {
            IRbctDotAcadRay RDOAcadEnt = new RbctDotAcadRay(_acadBlock.AddRay(point1, point2));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadXline AddXline(object point1, object point2)
        {
            IRbctDotAcadXline RDOAcadEnt = new RbctDotAcadXline(_acadBlock.AddXline(point1, point2));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition)
        {
            IRbctDotAcadDimAligned RDOAcadEnt = new RbctDotAcadDimAligned(_acadBlock.AddDimAligned(extLine1Point, extLine2Point, textPosition));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength)
        {
            IRbctDotAcadDimDiametric RDOAcadEnt = new RbctDotAcadDimDiametric(_acadBlock.AddDimDiametric(chordPoint, farChordPoint, leaderLength));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength)
        {
            IRbctDotAcadDimRadial RDOAcadEnt = new RbctDotAcadDimRadial(_acadBlock.AddDimRadial(center, chordPoint, leaderLength));
            return RDOAcadEnt;
        }

        public virtual IRbctDotAcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint)
        {
            IRbctDotAcadDimAngular RDOAcadEnt = new RbctDotAcadDimAngular(_acadBlock.AddDimAngular(angleVertex, firstEndPoint,
                                                                    secondEndPoint, textPoint));
            return RDOAcadEnt;
        }

        /// <summary>
        /// objectList is converted by RbctDotAcadTool.CreateAcadEntityArray before COM sees it. The
        /// regions COM returns are then passed by reference to ExchangeAcadObjectToRbctDotObject,
        /// and the caller receives whatever value that helper leaves.
        /// </summary>
        public virtual object AddRegion(object objectList)
        {
            object regions = null;
            object entityList = null;

            regions = null;
            entityList = RbctDotAcadTool.CreateAcadEntityArray(objectList);

            regions = _acadBlock.AddRegion(entityList);

            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref regions);
            return regions;
        }

        public virtual string Name
        {
            get
            {
                string Value = _acadBlock.Name;
                return Value;
            }
           // The new name is written straight to the COM block, and nothing in this class checks
           // it.
           set
            {
                _acadBlock.Name = value;
            }
        }

        public virtual string Handle
        {
            get
            {
                string hRetVal = _acadBlock.Handle;
                return hRetVal;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string Value = _acadBlock.ObjectName;
                return Value;
            }
        }
    }
}
