using Autodesk.ASD.Root;
using System;

// The C++ implementation of the iterator does not copy the DbObject style that is handed over in the constructor !!!
// It only keeps track of the index and calls the RBCT_SDK whenever it needs an new element.
// Since the document is closed after the export to REXETERNAL, the iterator is useless afterwards.
// To prevent this, the current DbObject-Style is actually walked through.

namespace RbctDNetServer
{
public partial class RbctDotSymbolStyleIterator : System.MarshalByRefObject, IRbctDotSymbolStyleIterator
{
    protected int _styleEnum;
    protected unsafe RbctBaseStyle* _pStyle;

    public RbctDotSymbolStyleIterator(int sEnum)
    {
        _styleEnum = sEnum;
        Reset();
    }

    /// <summary>
    /// A null style pointer marks the end of iteration.
    /// </summary>
    public virtual unsafe bool IsEnd()
    {
        bool result = (_pStyle==null);
        return result;
    }

    /// <summary>
    /// Each step queries the symbol style document for its next style instead of walking a stored
    /// copy.
    /// </summary>
    public virtual void Next()
    {
        unsafe
        {
            _pStyle = Module1.edv(Module1.DESC_SYMBOL());
        }
    }


    /// <summary>
    /// The default style is swapped in only long enough for GetData to read it, then the current
    /// position is put back so iteration continues where it was.
    /// </summary>
    public virtual IRbctDotData GetDefaultData()
    {
        IRbctDotData pData = null;
        unsafe
        {
            RbctBaseStyle* pSavedStyle;

            pSavedStyle = _pStyle;
            _pStyle = Module1.edt(Module1.DESC_SYMBOL());
            pData = this.GetData();

            _pStyle = pSavedStyle;
            return pData;
        }

    }

    /// <summary>
    /// Goes back to the first style of the symbol style document.
    /// </summary>
    public virtual void Reset()
    {
        unsafe
        {
            _pStyle = NativeModule.GetFirstStyle(Module1.DESC_SYMBOL());
        }
    }

    /// <summary>
    /// The text data of the current style; null at the end.
    /// </summary>
    public virtual IRbctDotData GetData()
    {
        IRbctDotData pData = null;
        unsafe
        {
            if (_pStyle != null)
                pData = new RbctDotDataEx(_pStyle->Data);
        }
        return pData;
    }
}
}
