/*
 * Wraps one AutoCAD COM block reference behind Autodesk.ASD.Root.IRbctDotAcadBlockReference. It
 * derives from MarshalByRefObject, so callers in another application domain reach this one
 * instance through a proxy instead of receiving a copy. Most members pass straight through to the
 * held _acadEnt. Some members pass COM values through RbctDotAcadTool helpers instead: Explode and
 * ArrayRectangular let a helper replace their result, Copy and both Mirror methods have the new
 * entity wrapped, and IntersectWith unwraps its argument. Enum values cross between the interface
 * and COM only by numeric casts.
 */
using System;

namespace RbctDNetServer
{
    public class RbctDotAcadBlockReference : MarshalByRefObject, Autodesk.ASD.Root.IRbctDotAcadBlockReference
    {
       /// <summary>
       /// The wrapped COM entity. It is public so other wrappers and helpers can read it. No member
       /// checks it for null, so a null given to the constructor shows up as a
       /// NullReferenceException on the first member call.
       /// </summary>
       public Autodesk.AutoCAD.Interop.Common.AcadBlockReference _acadEnt;

       /// <summary>
       /// Stores the reference as given, so every call through this wrapper acts on that same live
       /// entity.
       /// </summary>
       public RbctDotAcadBlockReference(Autodesk.AutoCAD.Interop.Common.AcadBlockReference acadEnt)
       {
            _acadEnt = acadEnt;
       }
        
        #region IAcadBlockReference Members

        /// <summary>
        /// The COM result is passed by reference to
        /// RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject, and whatever that helper leaves in
        /// the variable is what the caller receives.
        /// </summary>
        public virtual object Explode()
        {
            
            object returnValue=null;
             returnValue=_acadEnt.Explode();
             RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnValue);
            return returnValue;
        }

        /// <summary>
        /// Passes the raw object both ways with no conversion or validation.
        /// </summary>
        public virtual object Normal
        {
            get {
                object returnValue;
                returnValue=_acadEnt.Normal;
                return returnValue;
            }
            set {
                _acadEnt.Normal=value;
            }
        }

        public virtual string Linetype
        {
            get {
                string  returnValue;
                returnValue=_acadEnt.Linetype;
                return returnValue;
            }
            set {
                _acadEnt.Linetype=value;
            }
        }

        /// <summary>
        /// Write-only. The interface enum is cast to AcColor by its underlying number, so a member
        /// with value 3 becomes AcColor 3 whatever its name. Both enums must keep matching numbers.
        /// </summary>
        public virtual Autodesk.ASD.Root.eRBCT_ACADCOLOR Color
        {
            set {
                _acadEnt.color=(Autodesk.AutoCAD.Interop.Common.AcColor)value;
            }
        }

        public virtual string Layer
        {
            get {
                string  returnValue;
                returnValue=_acadEnt.Layer;
                return returnValue;
            }
            set {
                _acadEnt.Layer=value;
            }
        }

        public virtual void Update()
        {
            _acadEnt.Update();
        }

        /// <summary>
        /// The argument is unwrapped with RbctDotAcadTool.GetAcadObject, and the option is cast by
        /// number to AcExtendOption. Unlike Explode's result, the COM return value goes back to the
        /// caller untouched.
        /// </summary>
        public virtual object IntersectWith(Autodesk.ASD.Root.IRbctDotAcadObject obj, Autodesk.ASD.Root.eRBCT_ACEXTENDOPTION option)
        {
            
            object acadObj=null;
            acadObj=RbctDotAcadTool.GetAcadObject(obj);
            object returnValue=_acadEnt.IntersectWith(acadObj, (Autodesk.AutoCAD.Interop.Common.AcExtendOption)option);
            return returnValue;
        }

        #endregion

        #region IAcadEntity Members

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
        /// The caller's ref variables are handed to COM as out parameters, so any values they held
        /// before are replaced by the corners COM returns.
        /// </summary>
        public virtual void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint)
        {
            _acadEnt.GetBoundingBox(out pMinPoint, out pMaxPoint);
        }

        public virtual double LinetypeScale
        {
            get {
                double returnValue;
                returnValue=_acadEnt.LinetypeScale;
                return returnValue;
            }
            set {
                _acadEnt.LinetypeScale=value;
            }
        }

        /// <summary>
        /// The COM copy is wrapped by RbctDotAcadTool.CreateRbctDotObject, and the caller gets
        /// whatever that helper builds. This wrapper keeps pointing at the original entity.
        /// </summary>
        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Copy()
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Copy();
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual void Rotate(object basePoint, double rotationAngle)
        {
            _acadEnt.Rotate(basePoint,rotationAngle);
        }

        public virtual void Rotate3D(object point1, object point2, double rotationAngle)
        {
            _acadEnt.Rotate3D(point1 ,point2,rotationAngle);
        }

        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Mirror(object point1, object point2)
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Mirror(point1,point2);
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual Autodesk.ASD.Root.IRbctDotAcadObject Mirror3D(object point1, object point2, object point3)
        {
            Autodesk.ASD.Root.IRbctDotAcadObject returnValue=null;
            object tempAcadEnt=null;
            returnValue=null;
            tempAcadEnt=_acadEnt.Mirror3D(point1,point2,point3);
            returnValue=RbctDotAcadTool.CreateRbctDotObject(tempAcadEnt);
            return returnValue;
        }

        public virtual void ScaleEntity(object basePoint, double scaleFactor)
        {
            _acadEnt.ScaleEntity(basePoint,scaleFactor);
        }

        public virtual void TransformBy(object transformationMatrix)
        {
            _acadEnt.TransformBy(transformationMatrix);
        }

        /// <summary>
        /// Uses the same exchange step as Explode: the helper may replace the COM result before it
        /// is returned.
        /// </summary>
        public virtual object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels)
        {
            object returnValue;
            returnValue=_acadEnt.ArrayRectangular(NumberOfRows,NumberOfColumns,NumberOfLevels,DistBetweenRows,DistBetweenCols,DistBetweenLevels);
            RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref returnValue);
            return returnValue;
        }

        /// <summary>
        /// Each get builds a new RbctDotAcadAcCmColor around the current COM colour, so two reads
        /// give two distinct wrapper objects. The set applies only RbctDotAcadAcCmColor instances,
        /// using their _acadAcCmColor. A null value or any other implementation of the interface is
        /// ignored without error.
        /// </summary>
        public virtual Autodesk.ASD.Root.IRbctDotAcadAcCmColor TrueColor
        {
            get {
                Autodesk.ASD.Root.IRbctDotAcadAcCmColor returnValue;
                returnValue = new RbctDotAcadAcCmColor(_acadEnt.TrueColor);
                return returnValue;
            }
            set {
                RbctDotAcadAcCmColor color=null;
                color = value as RbctDotAcadAcCmColor;
                if (color != null)
                {
                    _acadEnt.TrueColor = color._acadAcCmColor;
                }
                
            }
        }

        /// <summary>
        /// Read-only, like ObjectName below; both ask COM on every read.
        /// </summary>
        public virtual string Handle
        {
            get
            {
                string returnValue;
                returnValue = _acadEnt.Handle;
                return returnValue;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                string returnValue=null;
                returnValue = _acadEnt.ObjectName;
                return returnValue;
            }
        }
        #endregion
    }
}
