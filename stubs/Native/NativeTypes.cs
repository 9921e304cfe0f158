// Stand-in for the native side's types (window system, the CAD host's native API, the native core):
// plain unmanaged structs reached only through pointers. Fixed state sits in their fields; lists
// live in NativeModule, keyed by the pointer.
public struct RbctIAppSet { }
public struct RcITextData { }
public struct RcIData { }
public struct RcIAttribute { }
public struct RcITextAttribute { }
public struct RBCTUsrOpt { }
public struct RBCTObjectMaps { }
public struct NativeIterator { }
public struct RbctIVBADataEditor { }
public struct RbctIDataEditor { }
public struct NativeWindowVector { }
public struct CWaitCursor { }
public struct HWND__ { }
public struct RbctRegenAllCache { }
public struct AcApDocument { }

/// <summary>A style of a style document, with its text data.</summary>
public unsafe struct RbctBaseStyle
{
    public RcITextData* Data;
}

/// <summary>A style document: its current position among its styles, and its default style.</summary>
public unsafe struct RbctStyleDoc
{
    public int Position;
    public RbctBaseStyle* DefaultStyle;
}

/// <summary>The drawing view: how often it was redrawn and the flags of the last redraw.</summary>
public struct CView
{
    public int Redraws;
    public uint Flags;
}

/// <summary>Holds its document locked while it lives.</summary>
public unsafe struct RbctLockDocScope
{
    public AcApDocument* Document;
}

/// <summary>DB properties; RestoreDefaultValues puts the defaults back.</summary>
public struct RBCTDBProps
{
    public int Units;
    public double Scale;
}
