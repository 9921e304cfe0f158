using System.Collections.Generic;
using Autodesk.ASD.Root;
using Autodesk.REX.Common;

/// <summary>
/// Entry points called from native code.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Runs a REX macro by name in the given context.
    /// </summary>
    /// <param name="pName">The macro name</param>
    /// <param name="pContext">The macro context</param>
    /// <returns>The loader's result code</returns>
    internal static unsafe int RbctRunRexMacro(char* pName, char* pContext)
    {
        // Both pointers are read as null-terminated UTF-16 strings; the native caller must keep
        // them valid until the strings are built.
        int result = RbctRexLoader.RunRexMacro(new string(pName), new string(pContext));
        return result;
    }

    /// <summary>
    /// Releases the REX loader.
    /// </summary>
    internal static void RbctDisposeRexLoader()
    {
        RbctRexLoader.DisposeRex();
    }

    /// <summary>
    /// Registers the remoting channel.
    /// </summary>
    internal static void RbctRemotingRegister()
    {
        RbctRemoting.Register();
    }

    /// <summary>
    /// Runs the pending asynchronous REX command.
    /// </summary>
    internal static bool RbctRunDRexCmd()
    {
        // The cast requires the object held in Arex to be a REXAsyncCommand; a null value gives a
        // NullReferenceException on the next line and any other type gives an
        // InvalidCastException.
        REXAsyncCommand command = (REXAsyncCommand)RbctDotCookieContainer.Arex;
        command.RunCmd();
        // The result is always true here; failures surface only as exceptions thrown back to the
        // native caller.
        return true;
    }

    /// <summary>
    /// Notifies the asynchronous REX command that it has ended.
    /// </summary>
    internal static void RbctDRexCmdEnded()
    {
        REXAsyncCommand command = (REXAsyncCommand)RbctDotCookieContainer.Arex;
        command.CmdEnded();
    }

    /// <summary>
    /// Notifies the asynchronous REX command that it is about to start.
    /// </summary>
    internal static void RbctDRexCmdWillStart()
    {
        REXAsyncCommand command = (REXAsyncCommand)RbctDotCookieContainer.Arex;
        command.CmdWillStart();
    }

    /// <summary>
    /// Notifies the asynchronous REX command that it was cancelled.
    /// </summary>
    internal static void RbctDRexCmdCancelled()
    {
        REXAsyncCommand command = (REXAsyncCommand)RbctDotCookieContainer.Arex;
        command.CmdCancelled();
    }

    /// <summary>
    /// Notifies the asynchronous REX command that it failed.
    /// </summary>
    internal static void RbctDRexCmdFailed()
    {
        REXAsyncCommand command = (REXAsyncCommand)RbctDotCookieContainer.Arex;
        command.CmdFailed();
    }

    /// <summary>
    /// Gets the object type map, filling the maps on first use.
    /// </summary>
    internal static RbctObjectTypeMap GetObjectTypeMap()
    {
        // The flag is set only after all three maps are filled, so if InitTypeMaps throws the next
        // call retries the fill. There is no lock, so two threads arriving before the flag is set
        // can both fill the maps.
        if (!typeMapsInitialized)
        {
            InitTypeMaps();
            typeMapsInitialized = true;
        }
        return ObjectTypeMapInstance();
    }

    /// <summary>
    /// Gets the attribute type map, filling the maps on first use.
    /// </summary>
    internal static RbctAttributeTypeMap GetAttributeTypeMap()
    {
        if (!typeMapsInitialized)
        {
            InitTypeMaps();
            typeMapsInitialized = true;
        }
        return AttributeTypeMapInstance();
    }

    /// <summary>
    /// Gets the parameter type map, filling the maps on first use.
    /// </summary>
    internal static RbctParameterTypeMap GetParameterTypeMap()
    {
        if (!typeMapsInitialized)
        {
            InitTypeMaps();
            typeMapsInitialized = true;
        }
        return ParameterTypeMapInstance();
    }

    /// <summary>
    /// Fills all type maps.
    /// </summary>
    internal static void InitTypeMaps()
    {
        // All three maps are filled together behind one shared flag, so a map left out of this
        // method would stay empty after first use of any getter.
        InitObjectTypeMap();
        InitAttributeTypeMap();
        InitParameterTypeMap();
    }

    /// <summary>
    /// Fills the object type map.
    /// </summary>
    internal static void InitObjectTypeMap()
    {
        RbctObjectTypeMap map = ObjectTypeMapInstance();
        // Identifiers are not in enum order: eRbctObject4 takes 3002 before eRbctObject2 takes
        // 3003, and 3001 is not used.
        AddObjectType(map, eRBCT_OBJ.eRbctObject1, 3000);
        AddObjectType(map, eRBCT_OBJ.eRbctObject4, 3002);
        AddObjectType(map, eRBCT_OBJ.eRbctObject2, 3003);
        AddObjectType(map, eRBCT_OBJ.eRbctObject3, 3004);
    }

    /// <summary>
    /// Fills the attribute type map.
    /// </summary>
    internal static void InitAttributeTypeMap()
    {
        RbctAttributeTypeMap map = AttributeTypeMapInstance();
        AddAttributeType(map, RbctAttribute.eRbctAttribute1, 2000);
        AddAttributeType(map, RbctAttribute.eRbctAttribute2, 2001);
        AddAttributeType(map, RbctAttribute.eRbctAttribute3, 2002);
        AddAttributeType(map, RbctAttribute.eRbctAttribute4, 2003);
        AddAttributeType(map, RbctAttribute.eRbctAttribute5, 2004);
        AddAttributeType(map, RbctAttribute.eRbctAttribute6, 2005);
        // eRbctAttribute7 takes 2017 rather than the next number in sequence, and eRbctAttribute12
        // takes 4100, so these values cannot be computed from the enum position.
        AddAttributeType(map, RbctAttribute.eRbctAttribute7, 2017);
        AddAttributeType(map, RbctAttribute.eRbctAttribute8, 2006);
        AddAttributeType(map, RbctAttribute.eRbctAttribute9, 2007);
        AddAttributeType(map, RbctAttribute.eRbctAttribute10, 2008);
        AddAttributeType(map, RbctAttribute.eRbctAttribute11, 2009);
        AddAttributeType(map, RbctAttribute.eRbctAttribute12, 4100);
    }

    /// <summary>
    /// Fills the parameter type map.
    /// </summary>
    internal static void InitParameterTypeMap()
    {
        RbctParameterTypeMap map = ParameterTypeMapInstance();
        // Parameter identifiers start at 2000 like the attribute ones, so a number alone does not
        // show which map it came from.
        AddParameterType(map, RbctParameter.eRbctParameter1, 2000);
        AddParameterType(map, RbctParameter.eRbctParameter2, 2001);
        AddParameterType(map, RbctParameter.eRbctParameter3, 2002);
        AddParameterType(map, RbctParameter.eRbctParameter4, 2003);
        AddParameterType(map, RbctParameter.eRbctParameter5, 2004);
        AddParameterType(map, RbctParameter.eRbctParameter6, 2005);
        AddParameterType(map, RbctParameter.eRbctParameter7, 2006);
        AddParameterType(map, RbctParameter.eRbctParameter8, 2007);
        AddParameterType(map, RbctParameter.eRbctParameter9, 2008);
        AddParameterType(map, RbctParameter.eRbctParameter10, 2009);
        AddParameterType(map, RbctParameter.eRbctParameter11, 2010);
        AddParameterType(map, RbctParameter.eRbctParameter12, 2011);
        AddParameterType(map, RbctParameter.eRbctParameter13, 2012);
        AddParameterType(map, RbctParameter.eRbctParameter14, 2013);
        AddParameterType(map, RbctParameter.eRbctParameter15, 2014);
        AddParameterType(map, RbctParameter.eRbctParameter16, 2015);
        // eRbctParameter17 and 18 take 2041 and 2042, and 22 and 23 take 2020 and 2019 in reverse,
        // so each pair must be kept as written.
        AddParameterType(map, RbctParameter.eRbctParameter17, 2041);
        AddParameterType(map, RbctParameter.eRbctParameter18, 2042);
        AddParameterType(map, RbctParameter.eRbctParameter19, 2016);
        AddParameterType(map, RbctParameter.eRbctParameter20, 2017);
        AddParameterType(map, RbctParameter.eRbctParameter21, 2018);
        AddParameterType(map, RbctParameter.eRbctParameter22, 2020);
        AddParameterType(map, RbctParameter.eRbctParameter23, 2019);
    }

    /// <summary>
    /// Set once all three maps are filled.
    /// </summary>
    internal static bool typeMapsInitialized = false;

    private static readonly RbctObjectTypeMap objectTypeMap = new RbctObjectTypeMap();
    private static readonly RbctAttributeTypeMap attributeTypeMap = new RbctAttributeTypeMap();
    private static readonly RbctParameterTypeMap parameterTypeMap = new RbctParameterTypeMap();

    /// <summary>
    /// The one shared object type map, filled or not.
    /// </summary>
    internal static RbctObjectTypeMap ObjectTypeMapInstance()
    {
        return objectTypeMap;
    }

    internal static RbctAttributeTypeMap AttributeTypeMapInstance()
    {
        return attributeTypeMap;
    }

    internal static RbctParameterTypeMap ParameterTypeMapInstance()
    {
        return parameterTypeMap;
    }

    /// <summary>
    /// Maps the enum value to its native identifier; adding a value again replaces its identifier.
    /// </summary>
    internal static void AddObjectType(RbctObjectTypeMap map, eRBCT_OBJ type, int id)
    {
        map[type] = id;
    }

    internal static void AddAttributeType(RbctAttributeTypeMap map, RbctAttribute type, int id)
    {
        map[type] = id;
    }

    internal static void AddParameterType(RbctParameterTypeMap map, RbctParameter type, int id)
    {
        map[type] = id;
    }

    /// <summary>
    /// Gets the current application settings.
    /// </summary>
    internal static unsafe RbctIAppSet* ebk()
    {
        return NativeModule.GetCurrentAppSet();
    }

    /// <summary>
    /// Gets the symbol style document.
    /// </summary>
    internal static unsafe RbctStyleDoc* DESC_SYMBOL()
    {
        return NativeModule.GetSymbolStyleDoc();
    }

    /// <summary>
    /// Advances the style document to its next style and returns it; null at the end.
    /// </summary>
    internal static unsafe RbctBaseStyle* edv(RbctStyleDoc* pDoc)
    {
        return NativeModule.NextStyle(pDoc);
    }

    /// <summary>
    /// Gets the default style of the style document.
    /// </summary>
    internal static unsafe RbctBaseStyle* edt(RbctStyleDoc* pDoc)
    {
        return NativeModule.GetDefaultStyle(pDoc);
    }
}

/// <summary>
/// Lookup from an object type to its native identifier.
/// </summary>
internal class RbctObjectTypeMap : Dictionary<eRBCT_OBJ, int>
{
}

/// <summary>
/// Lookup from an attribute to its native identifier.
/// </summary>
internal class RbctAttributeTypeMap : Dictionary<RbctAttribute, int>
{
}

/// <summary>
/// Lookup from a parameter to its native identifier.
/// </summary>
internal class RbctParameterTypeMap : Dictionary<RbctParameter, int>
{
}
