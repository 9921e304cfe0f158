/*
 * Exposes one AutoCAD diametric dimension through IRbctDotAcadDimDiametric by forwarding every
 * property and method to the AutoCAD object it holds. As a MarshalByRefObject, it is used across
 * application-domain boundaries by reference through a proxy. Enum arguments are cast by number to
 * their AutoCAD interop counterparts. IntersectWith unwraps its argument with
 * RbctDotAcadTool.GetAcadObject, and the TrueColor setter reads the color wrapper's field. New
 * entities that AutoCAD creates through Copy, Mirror and Mirror3D are wrapped with
 * RbctDotAcadTool.CreateRbctDotObject, and ArrayRectangular's result goes through
 * RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject before it is returned.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadDimDiametric : MarshalByRefObject, IRbctDotAcadDimDiametric
    {
        /// <summary>
        /// Holds the AutoCAD diametric dimension that all members operate on; the wrapper itself
        /// stores nothing else.
        /// </summary>
        public AcadDimDiametric _acadEnt;

        /// <summary>
        /// Accepts the entity as given with no null check, so a null makes the first forwarding
        /// member throw NullReferenceException.
        /// </summary>
        public RbctDotAcadDimDiametric(AcadDimDiametric acadEnt)
        {
            _acadEnt = acadEnt;
        }


        #region IRbctDotAcadDimDiametric メンバ

        public virtual string TextOverride
        {
            set
            {
                _acadEnt.TextOverride = value;
            }
            get
            {
                return _acadEnt.TextOverride;
            }
        }

        /// <summary>
        /// Has only a setter; the cast to AcDimTextMovement copies the underlying number unchecked,
        /// so an out-of-range value reaches AutoCAD as is.
        /// </summary>
        public virtual eRBCT_ACDIMTEXTMOVEMENT TextMovement
        {
            set
            {
                _acadEnt.TextMovement = (AcDimTextMovement)value;
            }

        }

        public virtual double TextHeight
        {
            set
            {
                _acadEnt.TextHeight = value;
            }
            get
            {
                return _acadEnt.TextHeight;
            }
        }

        public virtual double TextGap
        {
            set
            {
                _acadEnt.TextGap = value;
            }
            get
            {
                return _acadEnt.TextGap;
            }
        }

        public virtual string Linetype
        {
            set
            {
                _acadEnt.Linetype = value;
            }
            get
            {
                return _acadEnt.Linetype;
            }
        }

        /// <summary>
        /// Also setter-only; eRBCT_ACADCOLOR is converted to AcColor purely by numeric value.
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
            set
            {
                _acadEnt.Layer = value;
            }
            get
            {
                return _acadEnt.Layer;
            }
        }

        public virtual void Update()
        {
            _acadEnt.Update();
        }

        /// <summary>
        /// The other entity is unwrapped to its AutoCAD object before the COM call, and the
        /// intersection result is returned as AutoCAD gives it, with no rewrapping.
        /// </summary>
        public virtual object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option)
        {
            object acapiObj = null;
            acapiObj = RbctDotAcadTool.GetAcadObject(obj);
            object intersectionPoints = _acadEnt.IntersectWith(
                                acapiObj, (Autodesk.AutoCAD.Interop.Common.AcExtendOption)option);
            return intersectionPoints;
        }

        public virtual void Delete()
        {
            _acadEnt.Delete();
        }

        public virtual void Highlight(bool highlightFlag)
        {
            _acadEnt.Highlight(highlightFlag);
        }

        public virtual void Move(object fromPoint, object toPoint)
        {
            _acadEnt.Move(fromPoint, toPoint);
        }

        /// <summary>
        /// The ref parameters go to AutoCAD as out, so values supplied by the caller are
        /// overwritten with the box's minimum and maximum corner points.
        /// </summary>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        public virtual double LinetypeScale
        {
            set
            {
                _acadEnt.LinetypeScale = value;
            }
            get
            {
                return _acadEnt.LinetypeScale;
            }
        }

        /// <summary>
        /// The duplicate created in the drawing is returned wrapped by CreateRbctDotObject rather
        /// than as the bare COM object.
        /// </summary>
        public virtual IRbctDotAcadObject Copy()
        {
            IRbctDotAcadObject rbctEnt;
            object acadEnt = null;
            rbctEnt = null;
            acadEnt = _acadEnt.Copy();
            rbctEnt = RbctDotAcadTool.CreateRbctDotObject(acadEnt);
            return rbctEnt;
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
            IRbctDotAcadObject rbctEnt;
            object acadEnt = null;
            rbctEnt = null;
            acadEnt = _acadEnt.Mirror(point1, point2);
            rbctEnt = RbctDotAcadTool.CreateRbctDotObject(acadEnt);
            return rbctEnt;
        }

        /// <summary>
        /// Mirror3D reflects across the plane through the three points and wraps the returned
        /// entity, as Mirror and Copy do.
        /// </summary>
        public virtual IRbctDotAcadObject Mirror3D(
                     object point1, object point2, object point3)
        {
            IRbctDotAcadObject rbctEnt;
            object acadEnt = null;
            rbctEnt = null;
            acadEnt = _acadEnt.Mirror3D(point1, point2, point3);
            rbctEnt = RbctDotAcadTool.CreateRbctDotObject(acadEnt);
            return rbctEnt;
        }

        public virtual void ScaleEntity(object basePoint, double scaleFactor)
        {
            _acadEnt.ScaleEntity(basePoint, scaleFactor);
        }

        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(transformationMatrix);
        }

        public virtual object ArrayRectangular(
                        int NumberOfRows, int NumberOfColumns, int NumberOfLevels,
                        double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            object copies = null;
            copies = _acadEnt.ArrayRectangular(
                        NumberOfRows, NumberOfColumns, NumberOfLevels,
                        DistBetweenRows, DistBetweenCols, DistBetweenLevels);
            // The conversion helper may replace copies through ref, and its output is what the
            // caller receives.
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref copies);
            return copies;
        }

        public virtual IRbctDotAcadAcCmColor TrueColor
        {
            set
            {
                // A value that is null or not an RbctDotAcadAcCmColor fails the as-cast and is
                // dropped without an error, leaving TrueColor unchanged.
                RbctDotAcadAcCmColor color = null;
                color = value as RbctDotAcadAcCmColor;
                if (color != null)
                {
                    _acadEnt.TrueColor = color._acadAcCmColor;
                }
            }
            get
            {
                // Returns a fresh wrapper on every read, built around the AcCmColor AutoCAD
                // reports at that moment.
                IRbctDotAcadAcCmColor returnObj = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return returnObj;
            }
        }

        public virtual string Handle
        {
            get
            {
                return _acadEnt.Handle;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                return _acadEnt.ObjectName;
            }
        }

        #endregion
    }
}
