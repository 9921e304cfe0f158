// Stand-in for the native side's functions (window system, the CAD host's native API, the native core):
// objects are unmanaged blocks that stay valid until their Delete*; their lists are kept here by pointer.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Table = System.Collections.Generic.Dictionary<object, System.Collections.Generic.List<object>>;

public static unsafe class NativeModule
{
    // Live objects by address, with their managed state (a Table for text data and attributes,
    // the style list for a style document, else null).
    static readonly Dictionary<IntPtr, object> Objects = new Dictionary<IntPtr, object>();
    static int waitCursors;
    static RbctIAppSet* appSet;
    static CView* view;
    static RBCTDBProps* dbProps;
    static AcApDocument* activeDoc;
    static RbctStyleDoc* symbolDoc;

    /// <summary>How many Delete* calls were made.</summary>
    public static int DeleteCount { get; private set; }
    public static bool IsAlive(void* p) => Objects.ContainsKey((IntPtr)p);
    /// <summary>True while a wait cursor lives.</summary>
    public static bool WaitCursorShown => waitCursors > 0;
    public static IntPtr ForegroundWindow { get; private set; }
    public static IntPtr ActiveWindow { get; private set; }
    public static IntPtr FocusWindow { get; private set; }

    static T* New<T>(object state = null) where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
        *p = default(T);
        lock (Objects)
            Objects[(IntPtr)p] = state;
        return p;
    }

    /// <summary>Destroys the object; flag 1u also frees its memory. A second delete is counted but frees nothing.</summary>
    static void Delete(void* p, uint flags)
    {
        bool alive;
        lock (Objects)
        {
            alive = Objects.Remove((IntPtr)p);
            DeleteCount++;
        }
        if (alive && (flags & 1u) != 0)
            Marshal.FreeHGlobal((IntPtr)p);
    }

    public static CWaitCursor* NewWaitCursor()
    {
        waitCursors++;
        return New<CWaitCursor>();
    }

    public static void DeleteWaitCursor(CWaitCursor* p, uint flags)
    {
        waitCursors--;
        Delete(p, flags);
    }

    public static NativeWindowVector* NewWindowVector() => New<NativeWindowVector>();
    public static void DeleteWindowVector(NativeWindowVector* p, uint flags) => Delete(p, flags);
    public static NativeIterator* NewIterator() => New<NativeIterator>();
    public static void DeleteIterator(NativeIterator* p, uint flags) => Delete(p, flags);
    public static RbctIDataEditor* NewDataEditor() => New<RbctIDataEditor>();
    public static void DeleteDataEditor(RbctIDataEditor* p, uint flags) => Delete(p, flags);
    public static RbctIVBADataEditor* NewVBADataEditor() => New<RbctIVBADataEditor>();
    public static void DeleteVBADataEditor(RbctIVBADataEditor* p, uint flags) => Delete(p, flags);
    public static RbctRegenAllCache* NewRegenAllCache() => New<RbctRegenAllCache>();
    public static void DeleteRegenAllCache(RbctRegenAllCache* p, uint flags) => Delete(p, flags);

    public static void SetForegroundWindow(HWND__* hWnd) => ForegroundWindow = (IntPtr)hWnd;
    public static void SetActiveWindow(HWND__* hWnd) => ActiveWindow = (IntPtr)hWnd;
    public static void SetFocus(HWND__* hWnd) => FocusWindow = (IntPtr)hWnd;

    public static CView* acedGetAcadDwgView()
    {
        if (view == null)
            view = New<CView>();
        return view;
    }

    public static void RedrawWindow(CView* pView, void* rect, void* region, uint flags)
    {
        pView->Redraws++;
        pView->Flags = flags;
    }

    public static AcApDocument* GetActiveDocument()
    {
        if (activeDoc == null)
            activeDoc = New<AcApDocument>();
        return activeDoc;
    }

    public static RbctLockDocScope* NewLockDocScope(AcApDocument* doc)
    {
        RbctLockDocScope* scope = New<RbctLockDocScope>();
        scope->Document = doc;
        return scope;
    }

    public static AcApDocument* GetLockedDocument(RbctLockDocScope* scope) => scope->Document;
    public static void DeleteLockDocScope(RbctLockDocScope* p, uint flags) => Delete(p, flags);

    public static RBCTDBProps* GetRbctDBProps()
    {
        if (dbProps == null)
        {
            dbProps = New<RBCTDBProps>();
            RestoreDefaultValues(dbProps);
        }
        return dbProps;
    }

    public static void RestoreDefaultValues(RBCTDBProps* props)
    {
        props->Units = 1;
        props->Scale = 1d;
    }

    /// <summary>The current application settings.</summary>
    public static RbctIAppSet* GetCurrentAppSet()
    {
        if (appSet == null)
            appSet = New<RbctIAppSet>();
        return appSet;
    }

    //---------------------------------------------------------------------
    // Style documents
    //---------------------------------------------------------------------
    /// <summary>The symbol style document; it starts with no styles and a default style with empty text data.</summary>
    public static RbctStyleDoc* GetSymbolStyleDoc()
    {
        if (symbolDoc == null)
        {
            symbolDoc = New<RbctStyleDoc>(new List<IntPtr>());
            symbolDoc->DefaultStyle = New<RbctBaseStyle>();
            symbolDoc->DefaultStyle->Data = NewTextData();
        }
        return symbolDoc;
    }

    /// <summary>Appends a style with the given text data to the document.</summary>
    public static RbctBaseStyle* AddStyle(RbctStyleDoc* doc, RcITextData* data)
    {
        RbctBaseStyle* style = New<RbctBaseStyle>();
        style->Data = data;
        ((List<IntPtr>)Objects[(IntPtr)doc]).Add((IntPtr)style);
        return style;
    }

    /// <summary>Moves to the first style and returns it; null when there is none.</summary>
    public static RbctBaseStyle* GetFirstStyle(RbctStyleDoc* doc)
    {
        doc->Position = 0;
        return CurrentStyle(doc);
    }

    /// <summary>Moves to the next style and returns it; null at the end.</summary>
    public static RbctBaseStyle* NextStyle(RbctStyleDoc* doc)
    {
        doc->Position++;
        return CurrentStyle(doc);
    }

    public static RbctBaseStyle* GetDefaultStyle(RbctStyleDoc* doc) => doc->DefaultStyle;

    static RbctBaseStyle* CurrentStyle(RbctStyleDoc* doc)
    {
        List<IntPtr> styles = (List<IntPtr>)Objects[(IntPtr)doc];
        return doc->Position < styles.Count ? (RbctBaseStyle*)styles[doc->Position] : null;
    }

    //---------------------------------------------------------------------
    // Text data holds attributes by native id; an attribute holds parameter values by native id
    // or by name. Each count bounds its indexes: a get beyond it answers the empty value, a set fails.
    //---------------------------------------------------------------------
    public static RcITextData* NewTextData() => New<RcITextData>(new Table());
    public static RcIData* NewData() => New<RcIData>();

    public static RcITextAttribute* GetAttribute(RcITextData* data, int id, int idx) => (RcITextAttribute*)Get<IntPtr>(data, id, idx);
    public static int GetAttributeNumber(RcITextData* data, int id) => Values(data, id).Count;

    /// <summary>New attributes start without parameters.</summary>
    public static bool SetAttributeNumber(RcITextData* data, int id, int num) =>
        Resize(Values(data, id), num, () => (IntPtr)New<RcITextAttribute>(new Table()));

    public static int GetParamNum(RcITextAttribute* att, int id) => Values(att, id).Count;
    public static int GetParamNum(RcITextAttribute* att, string name) => Values(att, name).Count;
    public static bool SetParamNum(RcITextAttribute* att, int id, int num) => Resize(Values(att, id), num, () => null);
    public static bool SetParamNum(RcITextAttribute* att, string name, int num) => Resize(Values(att, name), num, () => null);
    public static int GetLongValue(RcITextAttribute* att, int id, int idx) => Get<int>(att, id, idx);
    public static bool SetLongValue(RcITextAttribute* att, int id, int value, int idx) => Set(att, id, value, idx);
    public static int GetObjectIdValue(RcITextAttribute* att, int id, int idx) => Get<int>(att, id, idx);
    public static bool SetObjectIdValue(RcITextAttribute* att, int id, int value, int idx) => Set(att, id, value, idx);
    public static double GetDoubleValue(RcITextAttribute* att, int id, int idx) => Get<double>(att, id, idx);
    public static bool SetDoubleValue(RcITextAttribute* att, int id, double value, int idx) => Set(att, id, value, idx);
    /// <summary>A point as its coordinates (2 or 3); null where there is none.</summary>
    public static double[] GetPointValue(RcITextAttribute* att, int id, int idx) => Get<double[]>(att, id, idx);
    public static bool SetPointValue(RcITextAttribute* att, int id, double[] value, int idx) => Set(att, id, value, idx);
    public static RcIData* GetDataPointerValue(RcITextAttribute* att, int id, int idx) => (RcIData*)Get<IntPtr>(att, id, idx);
    public static RcIData* GetDataPointerValue(RcITextAttribute* att, string name, int idx) => (RcIData*)Get<IntPtr>(att, name, idx);
    public static bool SetDataPointerValue(RcITextAttribute* att, int id, RcIData* value, int idx) => Set(att, id, (IntPtr)value, idx);
    public static bool SetDataPointerValue(RcITextAttribute* att, string name, RcIData* value, int idx) => Set(att, name, (IntPtr)value, idx);
    /// <summary>A plain attribute shares the text attribute's parameters at the same address.</summary>
    public static bool SetDataPointerValue(RcIAttribute* att, int id, RcIData* value, int idx) => Set(att, id, (IntPtr)value, idx);
    public static string GetStringValue(RcITextAttribute* att, int id, int idx) => Get<string>(att, id, idx);
    public static bool SetStringValue(RcITextAttribute* att, int id, string value, int idx) => Set(att, id, value, idx);

    static List<object> Values(void* p, object key)
    {
        Table table = (Table)Objects[(IntPtr)p];
        List<object> values;
        if (!table.TryGetValue(key, out values))
            table[key] = values = new List<object>();
        return values;
    }

    static T Get<T>(void* p, object key, int idx)
    {
        List<object> values = Values(p, key);
        return idx >= 0 && idx < values.Count && values[idx] is T ? (T)values[idx] : default(T);
    }

    static bool Set(void* p, object key, object value, int idx)
    {
        List<object> values = Values(p, key);
        if (idx < 0 || idx >= values.Count)
            return false;
        values[idx] = value;
        return true;
    }

    static bool Resize(List<object> values, int num, Func<object> newItem)
    {
        if (num < 0)
            return false;
        if (num < values.Count)
            values.RemoveRange(num, values.Count - num);
        while (values.Count < num)
            values.Add(newItem());
        return true;
    }
}
