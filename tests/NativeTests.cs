/*
 * xUnit tests that drive the managed wrappers against NativeModule, which records on the native
 * side what those wrappers did: a delete counter, wait-cursor state, the last window handles, a
 * view's redraw count and live database properties. Most tests make a call and then check the
 * resulting native state, often as a difference in DeleteCount taken before and after. Native
 * state, the symbol style document and Module1's type maps are process-wide, so tests read a
 * baseline first rather than assuming zero. Tests that count deletes force a full collection
 * first.
 */
using System;
using System.Collections.Generic;
using Xunit;
using RbctDNetServer;
using Autodesk.ASD.Root;
using Autodesk.REX.Common;

/// <summary>
/// The class is unsafe because the tests hold raw native pointers and read native structs through
/// them.
/// </summary>
public unsafe class NativeTests
{
    [Fact]
    public void RcadHandsOutItsServices()
    {
        // The service getters are checked only for being non-null here, except Arex, whose exact
        // type and identity are asserted.
        IRbctDotRcad rcad = new RbctDotCad().GetRcad();
        Assert.NotNull(rcad.GetCurrentAppSet());
        Assert.NotNull(rcad.GetDrawingContextMngr());
        Assert.NotNull(rcad.GetDbEditService());
        Assert.IsType<REXAsyncCommand>(rcad.GetArex());
        // Arex is the same object even when it comes from a second, separately created RbctDotCad,
        // so it is shared rather than made per instance.
        Assert.Same(rcad.GetArex(), new RbctDotCad().GetRcad().GetArex());
        using (IRbctDotSynchronizationMngr sync = rcad.GetSynchronizationMngr())
        {
            // The native drawing view is read directly so the redraw can be checked by its effect,
            // not by a return value.
            CView* view = NativeModule.acedGetAcadDwgView();
            int redraws = view->Redraws;
            sync.RedrawRcadDwgView();
            // One RedrawRcadDwgView call raises the view's redraw counter by exactly one, for
            // example 7 before and 8 after.
            Assert.Equal(redraws + 1, view->Redraws);
            Assert.Equal(261u, view->Flags);
        }
    }

    [Fact]
    public void WaitCursorIsBegunOnCreationAndEndedOnce()
    {
        // Collecting and waiting for finalizers first keeps wrappers from earlier tests from
        // finalizing during this test and changing DeleteCount between the baseline and the
        // checks.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        IRbctDotRcad rcad = new RbctDotCad().GetRcad();
        IRbctDotSynchronizationMngr sync = rcad.GetSynchronizationMngr();
        // Creating the synchronization manager shows the wait cursor by itself, with no separate
        // begin call.
        Assert.True(NativeModule.WaitCursorShown);
        int deletes = NativeModule.DeleteCount;
        sync.EndWaitCursor();
        Assert.False(NativeModule.WaitCursorShown);
        Assert.Equal(deletes + 1, NativeModule.DeleteCount);
        // A second EndWaitCursor deletes nothing more, so ending the cursor is done at most once
        // per manager.
        sync.EndWaitCursor();
        Assert.Equal(deletes + 1, NativeModule.DeleteCount);
        sync.Dispose();
        Assert.Equal(deletes + 2, NativeModule.DeleteCount);
        // Dispose is also idempotent: after the first call adds one delete, a second adds none.
        sync.Dispose();
        Assert.Equal(deletes + 2, NativeModule.DeleteCount);

        // A fresh manager starts a new wait cursor, and its Dispose alone both hides it and
        // performs two deletes, the cursor's and the manager's own.
        sync = rcad.GetSynchronizationMngr();
        Assert.True(NativeModule.WaitCursorShown);
        sync.Dispose();
        Assert.False(NativeModule.WaitCursorShown);
        Assert.Equal(deletes + 4, NativeModule.DeleteCount);
        // Once Dispose has ended the cursor, a later EndWaitCursor is a no-op.
        sync.EndWaitCursor();
        Assert.Equal(deletes + 4, NativeModule.DeleteCount);
    }

    [Fact]
    public void WindowHandlesReachNativeSideAndZeroIsSkipped()
    {
        using (IRbctDotSynchronizationMngr sync = new RbctDotCad().GetRcad().GetSynchronizationMngr())
        {
            sync.SetForegroundWindow(0x1010);
            sync.SetActiveWindow(0x2020);
            sync.SetFocus(0x3030);
            // Zero handles are passed after nonzero ones to show that zero is ignored and does not
            // overwrite the previously recorded handle.
            sync.SetForegroundWindow(0);
            sync.SetActiveWindow(0);
            sync.SetFocus(0);
            Assert.Equal((IntPtr)0x1010, NativeModule.ForegroundWindow);
            Assert.Equal((IntPtr)0x2020, NativeModule.ActiveWindow);
            Assert.Equal((IntPtr)0x3030, NativeModule.FocusWindow);
        }
    }

    [Fact]
    public void FinishAsdEditModeAnswersTrueOnlyAfterStart()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        using (IRbctDotUtilService util = new RbctDotCad().GetRcad().GetAsdUtilService())
        {
            // Starting edit mode twice succeeds both times.
            Assert.True(util.StartAsdEditMode());
            Assert.True(util.StartAsdEditMode());
            int deletes = NativeModule.DeleteCount;
            // Finishing adds two deletes, one for each of the two starts, and returns true.
            Assert.True(util.FinishAsdEditMode());
            Assert.Equal(deletes + 2, NativeModule.DeleteCount);
            // With nothing left to finish, FinishAsdEditMode returns false and deletes nothing.
            Assert.False(util.FinishAsdEditMode());
            Assert.Equal(deletes + 2, NativeModule.DeleteCount);
        }
    }

    [Fact]
    public void ResetDBPropertiesPutsDefaultsBack()
    {
        // A zeroed local is filled with the native defaults so the expected values do not depend
        // on what the live properties currently hold.
        RBCTDBProps defaults = default(RBCTDBProps);
        NativeModule.RestoreDefaultValues(&defaults);
        // The live properties are changed through this pointer so that ResetDBProperties must
        // write the defaults back into this same native struct.
        RBCTDBProps* props = NativeModule.GetRbctDBProps();
        props->Units = defaults.Units + 5;
        props->Scale = defaults.Scale * 3 + 1;
        using (IRbctDotUtilService util = new RbctDotCad().GetRcad().GetAsdUtilService())
            Assert.True(util.ResetDBProperties());
        Assert.Equal(defaults.Units, props->Units);
        Assert.Equal(defaults.Scale, props->Scale);
    }

    [Fact]
    public void TypeMapsHoldModuleIds()
    {
        // Counts and a few sample native ids per map; the attribute and parameter ids here are the
        // same numbers the text-data test checks through NativeModule.
        Assert.Equal(4, Module1.GetObjectTypeMap().Count);
        Assert.Equal(3000, Module1.GetObjectTypeMap()[eRBCT_OBJ.eRbctObject1]);
        Assert.Equal(3002, Module1.GetObjectTypeMap()[eRBCT_OBJ.eRbctObject4]);
        Assert.Equal(3003, Module1.GetObjectTypeMap()[eRBCT_OBJ.eRbctObject2]);
        Assert.Equal(12, Module1.GetAttributeTypeMap().Count);
        Assert.Equal(2017, Module1.GetAttributeTypeMap()[RbctAttribute.eRbctAttribute7]);
        Assert.Equal(2006, Module1.GetAttributeTypeMap()[RbctAttribute.eRbctAttribute8]);
        Assert.Equal(4100, Module1.GetAttributeTypeMap()[RbctAttribute.eRbctAttribute12]);
        Assert.Equal(23, Module1.GetParameterTypeMap().Count);
        Assert.Equal(2041, Module1.GetParameterTypeMap()[RbctParameter.eRbctParameter17]);
        Assert.Equal(2016, Module1.GetParameterTypeMap()[RbctParameter.eRbctParameter19]);
        Assert.Equal(2020, Module1.GetParameterTypeMap()[RbctParameter.eRbctParameter22]);
        Assert.Equal(2019, Module1.GetParameterTypeMap()[RbctParameter.eRbctParameter23]);
    }

    [Fact]
    public void TypeMapsAreFilledOnceOnFirstUseOfAnyGetter()
    {
        // Clearing the flag and emptying all three shared maps simulates first use, so the next
        // getter has to fill them.
        Module1.typeMapsInitialized = false;
        Module1.ObjectTypeMapInstance().Clear();
        Module1.AttributeTypeMapInstance().Clear();
        Module1.ParameterTypeMapInstance().Clear();
        // Calling only the parameter getter fills all three maps, since the object and attribute
        // maps are then read without their getters.
        Assert.Equal(23, Module1.GetParameterTypeMap().Count);
        Assert.Equal(4, Module1.ObjectTypeMapInstance().Count);
        Assert.Equal(12, Module1.AttributeTypeMapInstance().Count);

        Module1.ObjectTypeMapInstance().Remove(eRBCT_OBJ.eRbctObject4);
        // With the flag set, getters do not refill, so the removed object entry stays missing.
        Assert.Equal(12, Module1.GetAttributeTypeMap().Count);
        Assert.False(Module1.GetObjectTypeMap().ContainsKey(eRBCT_OBJ.eRbctObject4));
        Module1.typeMapsInitialized = false;
        // Clearing the flag again makes the next getter refill the maps, which brings the removed
        // entry back with id 3002.
        Assert.Equal(3002, Module1.GetObjectTypeMap()[eRBCT_OBJ.eRbctObject4]);
    }

    [Fact]
    public void TextDataAttributesSetAndGetEachKindOfValue()
    {
        // The native text data is wrapped directly; setting two values for attribute 12 makes
        // indices 0 and 1 valid, while index 2 returns null and an attribute never given a count
        // reports 0.
        RcITextData* native = NativeModule.NewTextData();
        IRbctDotDataEx data = new RbctDotDataEx(native);
        Assert.True(data.SetAttributeNumber(RbctAttribute.eRbctAttribute12, 2));
        Assert.Equal(2, data.GetAttributeNumber(RbctAttribute.eRbctAttribute12));
        Assert.Equal(0, data.GetAttributeNumber(RbctAttribute.eRbctAttribute11));
        RbctDotAttributeEx att = Assert.IsType<RbctDotAttributeEx>(data.GetAttribute(RbctAttribute.eRbctAttribute12, 1));
        Assert.Null(data.GetAttribute(RbctAttribute.eRbctAttribute12, 2));

        // One parameter per value kind tested below; each gets a count of 2 so that value indices
        // 0 and 1 are both in range.
        RbctParameter[] ids = { RbctParameter.eRbctParameter1, RbctParameter.eRbctParameter2, RbctParameter.eRbctParameter3,
            RbctParameter.eRbctParameter4, RbctParameter.eRbctParameter5, RbctParameter.eRbctParameter22, RbctParameter.eRbctParameter23 };
        foreach (RbctParameter id in ids)
        {
            Assert.True(att.SetParamNum(id, 2));
            Assert.Equal(2, att.GetParamNum(id));
        }
        // Parameters can also be addressed by name; a name that was never set reports a count of
        // 0.
        Assert.True(att.SetParamNum("Ref", 1));
        Assert.Equal(1, att.GetParamNum("Ref"));
        Assert.Equal(0, att.GetParamNum("Other"));

        Assert.True(att.SetLongValue(RbctParameter.eRbctParameter1, 42, 1));
        Assert.Equal(42, att.GetLongValue(RbctParameter.eRbctParameter1, 1));
        Assert.True(att.SetObjectIdValue(RbctParameter.eRbctParameter2, 777, 0));
        Assert.Equal(777, att.GetObjectIdValue(RbctParameter.eRbctParameter2, 0));
        Assert.True(att.SetDoubleValue(RbctParameter.eRbctParameter3, 2.5, 1));
        Assert.Equal(2.5, att.GetDoubleValue(RbctParameter.eRbctParameter3, 1));
        Assert.True(att.SetPoint2dValue(RbctParameter.eRbctParameter4, new RbctDotPoint2d(1, 2), 0));
        RbctDotPoint2d p2 = att.GetPoint2dValue(RbctParameter.eRbctParameter4, 0);
        Assert.Equal(new[] { 1d, 2d }, new[] { p2.X, p2.Y });
        // A value stored as a 2D point can be read as a 3D point, with Z coming back as 0.
        RbctDotPoint3d p2as3 = att.GetPoint3dValue(RbctParameter.eRbctParameter4, 0);
        Assert.Equal(new[] { 1d, 2d, 0d }, new[] { p2as3.X, p2as3.Y, p2as3.Z });
        Assert.True(att.SetPoint3dValue(RbctParameter.eRbctParameter5, new RbctDotPoint3d(3, 4, 5), 1));
        RbctDotPoint3d p3 = att.GetPoint3dValue(RbctParameter.eRbctParameter5, 1);
        Assert.Equal(new[] { 3d, 4d, 5d }, new[] { p3.X, p3.Y, p3.Z });
        Assert.True(att.SetStringValue(RbctParameter.eRbctParameter23, "text", 1));
        Assert.Equal("text", att.GetStringValue(RbctParameter.eRbctParameter23, 1));

        RcIData* raw = NativeModule.NewData();
        Assert.True(att.SetDataPointerValue(RbctParameter.eRbctParameter22, new RbctDotData { _pData = raw }, 0));
        Assert.True(((RbctDotData)att.GetDataPointerValue(RbctParameter.eRbctParameter22, 0))._pData == raw);
        Assert.True(att.SetDataPointerValue("Ref", new RbctDotData { _pData = raw }, 0));
        Assert.True(((RbctDotData)att.GetDataPointerValue("Ref", 0))._pData == raw);
        // Storing null clears the data pointer, and reading it back gives null rather than a
        // wrapper.
        Assert.True(att.SetDataPointerValue(RbctParameter.eRbctParameter22, null, 0));
        Assert.Null(att.GetDataPointerValue(RbctParameter.eRbctParameter22, 0));

        // The native side is read by raw id: per the type maps, 4100 is attribute 12, 2019 is
        // parameter 23 and 2020 is parameter 22, so the string set through the wrapper is visible
        // natively.
        RcITextAttribute* nativeAtt = NativeModule.GetAttribute(native, 4100, 1);
        Assert.Equal("text", NativeModule.GetStringValue(nativeAtt, 2019, 1));
        // A plain RbctDotAttribute with no native attribute refuses the write, but one pointed at
        // the native attribute writes through to it.
        Assert.False(new RbctDotAttribute().SetDataPointerValue(RbctParameter.eRbctParameter22, new RbctDotData { _pData = raw }, 1));
        Assert.True(new RbctDotAttribute { _pAtt = (RcIAttribute*)nativeAtt }.SetDataPointerValue(RbctParameter.eRbctParameter22, new RbctDotData { _pData = raw }, 1));
        Assert.True(NativeModule.GetDataPointerValue(nativeAtt, 2020, 1) == raw);
    }

    [Fact]
    public void AttributeValuesBeyondCountAreEmptyAndCannotBeSet()
    {
        IRbctDotDataEx data = new RbctDotDataEx(NativeModule.NewTextData());
        Assert.True(data.SetAttributeNumber(RbctAttribute.eRbctAttribute1, 1));
        // With a count of 1 only index 0 exists, and an attribute whose count was never set has no
        // index 0 at all.
        Assert.Null(data.GetAttribute(RbctAttribute.eRbctAttribute1, 1));
        Assert.Null(data.GetAttribute(RbctAttribute.eRbctAttribute2, 0));
        RbctDotAttributeEx att = (RbctDotAttributeEx)data.GetAttribute(RbctAttribute.eRbctAttribute1, 0);
        RbctParameter id = RbctParameter.eRbctParameter7;
        Assert.True(att.SetParamNum(id, 1));
        Assert.True(att.SetParamNum("Ref", 1));

        // The parameter count is 1, so value index 1 is out of range: every setter returns false,
        // and every getter returns 0, 0d or null.
        Assert.False(att.SetLongValue(id, 1, 1));
        Assert.False(att.SetObjectIdValue(id, 1, 1));
        Assert.False(att.SetDoubleValue(id, 1, 1));
        Assert.False(att.SetPoint2dValue(id, new RbctDotPoint2d(1, 1), 1));
        Assert.False(att.SetPoint3dValue(id, new RbctDotPoint3d(1, 1, 1), 1));
        Assert.False(att.SetDataPointerValue(id, new RbctDotData { _pData = NativeModule.NewData() }, 1));
        Assert.False(att.SetDataPointerValue("Ref", new RbctDotData { _pData = NativeModule.NewData() }, 1));
        Assert.False(att.SetStringValue(id, "x", 1));
        Assert.Equal(0, att.GetLongValue(id, 1));
        Assert.Equal(0, att.GetObjectIdValue(id, 1));
        Assert.Equal(0d, att.GetDoubleValue(id, 1));
        Assert.Null(att.GetPoint2dValue(id, 1));
        Assert.Null(att.GetPoint3dValue(id, 1));
        Assert.Null(att.GetDataPointerValue(id, 1));
        Assert.Null(att.GetDataPointerValue("Ref", 1));
        Assert.Null(att.GetStringValue(id, 1));
    }

    [Fact]
    public void SymbolStyleIteratorWalksStylesAndKeepsPositionForDefaultData()
    {
        // The symbol style document is shared, so the styles already in it are counted first and
        // the new ones are then located at offsets from that count.
        RbctStyleDoc* doc = Module1.DESC_SYMBOL();
        RbctDotSymbolStyleIterator it = new RbctDotSymbolStyleIterator(0);
        int before = 0;
        for (; !it.IsEnd(); it.Next())
            before++;
        // Two marked styles are added after the iterator exists; Reset below makes the walk
        // include them.
        NativeModule.AddStyle(doc, Mark(NativeModule.NewTextData(), 11));
        NativeModule.AddStyle(doc, Mark(NativeModule.NewTextData(), 22));
        Mark(NativeModule.GetDefaultStyle(doc)->Data, 99);

        it.Reset();
        List<IRbctDotData> walked = new List<IRbctDotData>();
        for (; !it.IsEnd(); it.Next())
            walked.Add(Assert.IsType<RbctDotDataEx>(it.GetData()));
        Assert.Equal(before + 2, walked.Count);
        Assert.Equal(11, Marker(walked[before]));
        Assert.Equal(22, Marker(walked[before + 1]));
        // At the end GetData gives null, yet GetDefaultData still returns the document's default
        // style and leaves the iterator at the end.
        Assert.Null(it.GetData());
        Assert.Equal(99, Marker(Assert.IsType<RbctDotDataEx>(it.GetDefaultData())));
        Assert.True(it.IsEnd());

        // Stepping back to the first added style checks that GetDefaultData also does not move the
        // iterator mid-walk.
        it.Reset();
        for (int i = 0; i < before; i++)
            it.Next();
        Assert.Equal(99, Marker(it.GetDefaultData()));
        Assert.Equal(11, Marker(it.GetData()));
        it.Next();
        Assert.Equal(22, Marker(it.GetData()));
    }

    /// <summary>
    /// Gives attribute 9 one value and its parameter 1 one value, stores the marker there and
    /// returns the same pointer so the call can be nested inside AddStyle.
    /// </summary>
    static RcITextData* Mark(RcITextData* native, int marker)
    {
        IRbctDotDataEx data = new RbctDotDataEx(native);
        data.SetAttributeNumber(RbctAttribute.eRbctAttribute9, 1);
        RbctDotAttributeEx att = (RbctDotAttributeEx)data.GetAttribute(RbctAttribute.eRbctAttribute9, 0);
        att.SetParamNum(RbctParameter.eRbctParameter1, 1);
        att.SetLongValue(RbctParameter.eRbctParameter1, marker, 0);
        return native;
    }

    /// <summary>
    /// Reads back the value Mark stored; it casts to the Ex types, so it only works on data that
    /// Mark has prepared.
    /// </summary>
    static int Marker(IRbctDotData data)
    {
        IRbctDotAttribute att = ((IRbctDotDataEx)data).GetAttribute(RbctAttribute.eRbctAttribute9, 0);
        return ((RbctDotAttributeEx)att).GetLongValue(RbctParameter.eRbctParameter1, 0);
    }

    [Fact]
    public void EditorWrappersReleaseNativeObjectOnce()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        RbctIDataEditor* dbEd = NativeModule.NewDataEditor();
        NativeIterator* iter = NativeModule.NewIterator();
        RbctIVBADataEditor* vbaEd = NativeModule.NewVBADataEditor();
        // Each editor wrapper owns its native object, and the raw pointers are kept in a matching
        // array so each release can be checked natively.
        IDisposable[] wrappers = { new RbctDotDbEditor(dbEd), new RbctDotIterator(iter), new RbctDotVBAEditor(vbaEd) };
        void*[] natives = { dbEd, iter, vbaEd };
        for (int i = 0; i < wrappers.Length; i++)
        {
            int deletes = NativeModule.DeleteCount;
            wrappers[i].Dispose();
            Assert.False(NativeModule.IsAlive(natives[i]));
            // The first Dispose deletes the native object exactly once, and a second Dispose adds
            // no further delete.
            Assert.Equal(deletes + 1, NativeModule.DeleteCount);
            wrappers[i].Dispose();
            Assert.Equal(deletes + 1, NativeModule.DeleteCount);
        }
    }
}
