using System;
using Autodesk.ASD.Root;

namespace RbctDNetServer
{
    /// <summary>
    /// Also a MarshalByRefObject, so remote callers work through a proxy.
    /// </summary>
    public class RbctDotDataEx : MarshalByRefObject , IRbctDotDataEx
    {
        protected unsafe RcITextData* _pData;

        /// <summary>
        /// Stores the pointer without copying it; nothing here releases it.
        /// </summary>
        public unsafe RbctDotDataEx(RcITextData* pData)
        {
            this._pData = pData;
        }

        /// <summary>
        /// The attribute at the index among those of the given id; null beyond their count.
        /// </summary>
        public virtual unsafe IRbctDotAttribute GetAttribute(RbctAttribute aId, int idx)
        {
            IRbctDotAttribute result = null;
            RcITextAttribute* pAtt = NativeModule.GetAttribute(this._pData, Module1.GetAttributeTypeMap()[aId], idx);
            if (pAtt != null)
                result = new RbctDotAttributeEx(pAtt);
            return result;
        }

        public virtual unsafe int GetAttributeNumber(RbctAttribute aId)
        {
            int result = NativeModule.GetAttributeNumber(this._pData, Module1.GetAttributeTypeMap()[aId]);
            return result;
        }

        /// <summary>
        /// Sets how many attributes of the id the data holds; added ones start empty. False for a
        /// negative number.
        /// </summary>
        public virtual unsafe bool SetAttributeNumber(RbctAttribute aId, int num)
        {
            bool result = NativeModule.SetAttributeNumber(this._pData, Module1.GetAttributeTypeMap()[aId], num);
            return result;
        }
    }
}
