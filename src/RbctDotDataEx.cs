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
        /// Always returns null, whatever the attribute id or index.
        /// </summary>
        public virtual IRbctDotAttribute GetAttribute(RbctAttribute aId, int idx)
        {
            IRbctDotAttribute result = null;
            return result;
        }

        public virtual int GetAttributeNumber(RbctAttribute aId)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Always returns false and changes nothing.
        /// </summary>
        public virtual bool SetAttributeNumber(RbctAttribute aId, int num)
        {
            bool result = false;
            return result;
        }
    }
}
