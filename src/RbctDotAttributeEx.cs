using System;
using Autodesk.ASD.Common;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain reach this object
    /// through a proxy and never hold a copy of it.
    /// </summary>
    public class RbctDotAttributeEx : MarshalByRefObject , IRbctDotAttribute
    {
        protected unsafe RcITextAttribute* attributePointer;

        /// <summary>
        /// Keeps the pointer as given and never frees it, so the native attribute must outlive this
        /// wrapper.
        /// </summary>
        public unsafe RbctDotAttributeEx(RcITextAttribute* pAtt)
        {
            this.attributePointer = pAtt;
        }

        /// <summary>
        /// The number of values the named parameter holds; 0 for an unknown name.
        /// </summary>
        public virtual unsafe int GetParamNum(string vName)
        {
            int result = NativeModule.GetParamNum(this.attributePointer, vName);
            return result;
        }

        public virtual unsafe int GetParamNum(RbctParameter vId)
        {
            int result = NativeModule.GetParamNum(this.attributePointer, Module1.GetParameterTypeMap()[vId]);
            return result;
        }

        /// <summary>
        /// Sets how many values the parameter holds; added ones start empty. False for a negative
        /// number.
        /// </summary>
        public virtual unsafe bool SetParamNum(string vName, int num)
        {
            bool result = NativeModule.SetParamNum(this.attributePointer, vName, num);
            return result;
        }

        public virtual unsafe bool SetParamNum(RbctParameter vId, int num)
        {
            bool result = NativeModule.SetParamNum(this.attributePointer, Module1.GetParameterTypeMap()[vId], num);
            return result;
        }

        /// <summary>
        /// An index outside the parameter's count, or a value of another kind there, yields 0.
        /// </summary>
        public virtual unsafe int GetLongValue(RbctParameter vId, int idx)
        {
            int result = NativeModule.GetLongValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            return result;
        }

        public virtual unsafe int GetObjectIdValue(RbctParameter vId, int idx)
        {
            int result = NativeModule.GetObjectIdValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            return result;
        }

        public virtual unsafe double GetDoubleValue(RbctParameter vId, int idx)
        {
            double result = NativeModule.GetDoubleValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            return result;
        }

        /// <summary>
        /// Returns null rather than a zero point where the parameter holds no point at the index,
        /// so callers must check for null before reading coordinates.
        /// </summary>
        public virtual unsafe RbctDotPoint2d GetPoint2dValue(RbctParameter vId, int idx)
        {
            RbctDotPoint2d result = null;
            double[] pt = NativeModule.GetPointValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            if (pt != null)
                result = new RbctDotPoint2d(pt[0], pt[1]);
            return result;
        }

        /// <summary>
        /// A 2D point is read with Z = 0.
        /// </summary>
        public virtual unsafe RbctDotPoint3d GetPoint3dValue(RbctParameter vId, int idx)
        {
            RbctDotPoint3d result = null;
            double[] pt = NativeModule.GetPointValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            if (pt != null)
                result = new RbctDotPoint3d(pt[0], pt[1], pt.Length > 2 ? pt[2] : 0d);
            return result;
        }

        /// <summary>
        /// Returns null where the parameter holds no data pointer at the index.
        /// </summary>
        public virtual unsafe IRbctDotData GetDataPointerValue(string vName, int idx)
        {
            IRbctDotData result = null;
            RcIData* pData = NativeModule.GetDataPointerValue(this.attributePointer, vName, idx);
            if (pData != null)
                result = new RbctDotData { _pData = pData };
            return result;
        }

        public virtual unsafe IRbctDotData GetDataPointerValue(RbctParameter vId, int idx)
        {
            IRbctDotData result = null;
            RcIData* pData = NativeModule.GetDataPointerValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            if (pData != null)
                result = new RbctDotData { _pData = pData };
            return result;
        }

        /// <summary>
        /// Returns null, not an empty string, where the parameter holds no string at the index.
        /// </summary>
        public virtual unsafe string GetStringValue(RbctParameter vId, int idx)
        {
            string result = NativeModule.GetStringValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], idx);
            return result;
        }

        /// <summary>
        /// Every setter stores the value at the index and returns true; an index outside the
        /// parameter's count returns false and changes nothing. A data pointer is taken from an
        /// RbctDotData; null stores no pointer.
        /// </summary>
        public virtual unsafe bool SetLongValue(RbctParameter vId, int value, int idx)
        {
            bool result = NativeModule.SetLongValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], value, idx);
            return result;
        }

        public virtual unsafe bool SetObjectIdValue(RbctParameter vId, int value, int idx)
        {
            bool result = NativeModule.SetObjectIdValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], value, idx);
            return result;
        }

        public virtual unsafe bool SetDoubleValue(RbctParameter vId, double value, int idx)
        {
            bool result = NativeModule.SetDoubleValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], value, idx);
            return result;
        }

        public virtual unsafe bool SetPoint2dValue(RbctParameter vId, RbctDotPoint2d value, int idx)
        {
            bool result = NativeModule.SetPointValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], new double[] { value.X, value.Y }, idx);
            return result;
        }

        public virtual unsafe bool SetPoint3dValue(RbctParameter vId, RbctDotPoint3d value, int idx)
        {
            bool result = NativeModule.SetPointValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], new double[] { value.X, value.Y, value.Z }, idx);
            return result;
        }

        public virtual unsafe bool SetDataPointerValue(string vName, IRbctDotData value, int idx)
        {
            bool result = NativeModule.SetDataPointerValue(this.attributePointer, vName, value == null ? null : ((RbctDotData)value)._pData, idx);
            return result;
        }

        public virtual unsafe bool SetDataPointerValue(RbctParameter vId, IRbctDotData value, int idx)
        {
            bool result = NativeModule.SetDataPointerValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], value == null ? null : ((RbctDotData)value)._pData, idx);
            return result;
        }

        public virtual unsafe bool SetStringValue(RbctParameter vId, string value, int idx)
        {
            bool result = NativeModule.SetStringValue(this.attributePointer, Module1.GetParameterTypeMap()[vId], value, idx);
            return result;
        }
    }
}
