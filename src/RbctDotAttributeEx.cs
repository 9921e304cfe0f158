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
        /// Always returns 0 for any name, including null or an unknown name.
        /// </summary>
        public virtual int GetParamNum(string vName)
        {
            int result = 0;
            return result;
        }

        public virtual int GetParamNum(RbctParameter vId)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Always returns false, and the attribute's stored count stays the same.
        /// </summary>
        public virtual bool SetParamNum(string vName, int num)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetParamNum(RbctParameter vId, int num)
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// The index is not range-checked; every index, including a negative one, yields 0.
        /// </summary>
        public virtual int GetLongValue(RbctParameter vId, int idx)
        {
            int result = 0;
            return result;
        }

        public virtual int GetObjectIdValue(RbctParameter vId, int idx)
        {
            int result = 0;
            return result;
        }

        public virtual double GetDoubleValue(RbctParameter vId, int idx)
        {
            double result = 0d;
            return result;
        }

        /// <summary>
        /// Always returns null rather than a zero point, so callers must check for null before
        /// reading coordinates.
        /// </summary>
        public virtual RbctDotPoint2d GetPoint2dValue(RbctParameter vId, int idx)
        {
            RbctDotPoint2d result = null;
            return result;
        }

        public virtual RbctDotPoint3d GetPoint3dValue(RbctParameter vId, int idx)
        {
            RbctDotPoint3d result = null;
            return result;
        }

        /// <summary>
        /// Always returns null, so callers cannot tell a missing entry from an empty one.
        /// </summary>
        public virtual IRbctDotData GetDataPointerValue(string vName, int idx)
        {
            IRbctDotData result = null;
            return result;
        }

        public virtual IRbctDotData GetDataPointerValue(RbctParameter vId, int idx)
        {
            IRbctDotData result = null;
            return result;
        }

        /// <summary>
        /// Returns null, not an empty string.
        /// </summary>
        public virtual string GetStringValue(RbctParameter vId, int idx)
        {
            string result = null;
            return result;
        }

        /// <summary>
        /// Every setter always reports failure and leaves the value unchanged, whatever index or
        /// value it is given.
        /// </summary>
        public virtual bool SetLongValue(RbctParameter vId, int value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetObjectIdValue(RbctParameter vId, int value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetDoubleValue(RbctParameter vId, double value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetPoint2dValue(RbctParameter vId, RbctDotPoint2d value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetPoint3dValue(RbctParameter vId, RbctDotPoint3d value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetDataPointerValue(string vName, IRbctDotData value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetDataPointerValue(RbctParameter vId, IRbctDotData value, int idx)
        {
            bool result = false;
            return result;
        }

        public virtual bool SetStringValue(RbctParameter vId, string value, int idx)
        {
            bool result = false;
            return result;
        }
    }
}
