/*
 * Forwards user-input and conversion calls to AutoCAD's COM utility object. The prompting methods
 * return what COM returns, with no conversion. Enum arguments are cast by numeric value to the
 * AutoCAD enums, and GetEntity alone wraps its result through RbctDotAcadTool.
 */
using System;
using System.Text;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    public class RbctDotAcadUtility : MarshalByRefObject, IRbctDotAcadUtility
    {
        protected Autodesk.AutoCAD.Interop.AcadUtility _acadUtility;
        
        public RbctDotAcadUtility(AcadUtility acadUtility)
        {
            _acadUtility = acadUtility;
        }
        
        // -->  utility
        public virtual void InitializeUserInput(int bits, object keyWordList)
        {
            // The bits and keywords set here apply to the next Get call, such as GetKeyword or
            // GetInteger, following AutoCAD's input model.
            _acadUtility.InitializeUserInput(bits, keyWordList);
        }

        public virtual double GetDistance(object point, object prompt)
        {
            double result = 0.0;
            
            result = _acadUtility.GetDistance(point, prompt);
            
            return result;
        }

        public virtual string GetString(int hasSpaces, object prompt)
        {
            string result = null;
            
            // A nonzero hasSpaces lets the typed string contain spaces; zero ends the input at the
            // first space.
            result = _acadUtility.GetString(hasSpaces, prompt);
            
            return result;
        }

        public virtual string GetKeyword(object prompt)
        {
            string result = null;
            
            result = _acadUtility.GetKeyword(prompt);
            
            return result;
        }

        public virtual void Prompt(string message)
        {
            _acadUtility.Prompt(message);
        }

        public virtual object GetPoint(object point, object prompt)
        {
            object result = null;
            
            result = _acadUtility.GetPoint(point, prompt);
            
            return result;
        }

        public virtual void GetEntity(ref object obj, ref object pickedPoint, object prompt)
        {
            object acadObj = null;
            
            // The incoming values of obj and pickedPoint are not read: COM fills acadObj and
            // pickedPoint as out values, and only the entity is wrapped, while the picked point
            // stays a COM variant.
            _acadUtility.GetEntity(out acadObj, out pickedPoint, prompt);
            obj = RbctDotAcadTool.CreateRbctDotObject(acadObj);
        }

        public virtual object TranslateCoordinates(object point, eRBCT_ACCOORDINATESYSTEM fromCoordSystem, eRBCT_ACCOORDINATESYSTEM toCoordSystem, int displacement, object ocsNormal)
        {
            object result = null;

            // Both casts rely on eRBCT_ACCOORDINATESYSTEM matching AcCoordinateSystem numerically;
            // a nonzero displacement treats point as a vector rather than a position.
            result = _acadUtility.TranslateCoordinates(point, (AcCoordinateSystem)fromCoordSystem, (AcCoordinateSystem)toCoordSystem, displacement, ocsNormal);
            return result;
        }

        public virtual double GetAngle(object point, object prompt)
        {
            double result = 0.0;

            result = _acadUtility.GetAngle(point, prompt);
            return result;
        }

        public virtual string AngleToString(double angle, eRBCT_ACANGLEUNITS unit, int precision)
        {
            string result = null;

            result = _acadUtility.AngleToString(angle, (AcAngleUnits)unit, precision);
            return result;
        }

        public virtual int GetInteger(object prompt)
        {
            int result = 0;

            result = _acadUtility.GetInteger(prompt);
            return result;
        }

        public virtual double GetReal(object prompt)
        {
            double result = 0.0;

            result = _acadUtility.GetReal(prompt);
            
            return result;
        }

        public virtual string GetInput()
        {
            string result = null;

            // This returns the keyword text typed in answer to a preceding Get call, when
            // InitializeUserInput allowed arbitrary input.
            result = _acadUtility.GetInput();
            
            return result;
        }
    }
}
