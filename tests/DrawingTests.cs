/*
 * xUnit tests that drive the RbctDotCad wrappers over the AutoCAD automation objects and check
 * what the wrappers report back. Most tests take the application from a new RbctDotCad and work in
 * whichever document is active, so they share one drawing. Each test places its geometry at its
 * own x offset (71000, 72000, ...) and gives created names a GUID suffix, so window selections and
 * name lookups in one test do not catch another test's objects. The static input field carries the
 * answers of the TESTINPUT command to the test that sends it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;
using RbctDNetServer;
using Autodesk.ASD.Root;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Runtime;
using ComApp = Autodesk.AutoCAD.ApplicationServices.Application;

public class DrawingTests
{
    /// <summary>
    /// Filled by TestInput in prompt order: name, count, scale, point, keyword; the user-input test
    /// sets it to null before sending the command, so a value left over from an earlier run cannot
    /// satisfy its check.
    /// </summary>
    static object[] input;

#pragma warning disable xUnit1013
    [CommandMethod("TESTINPUT")]
    public static void TestInput()
    {
        IRbctDotAcadUtility u = new RbctDotCad().GetAutoCAD().ActiveDocument.Utility;
        string text = u.GetString(1, "Name: ");
        int count = u.GetInteger("Count: ");
        double scale = u.GetReal("Scale: ");
        object point = u.GetPoint(null, "Point: ");
        // Sets up "Left" and "Right" as the keywords that GetKeyword accepts, which is how the
        // answer "ri" sent by the test comes back as "Right".
        u.InitializeUserInput(0, "Left Right");
        string side = u.GetKeyword("Side [Left/Right]: ");
        input = new object[] { text, count, scale, point, side };
    }
#pragma warning restore xUnit1013

    [Fact]
    public void ApplicationDocumentsPreferencesAndZooms()
    {
        // Each setting is read back through a freshly fetched acad.Preferences, so the check
        // covers values that persist beyond the one wrapper instance. The three flags are then set
        // to true, while KeyboardPriority is left as changed.
        IRbctDotAutoCAD acad = new RbctDotCad().GetAutoCAD();
        IRbctDotAcadPreferences prefs = acad.Preferences;
        prefs.Selection.PickGroup = false;
        prefs.System.ShowWarningMessages = false;
        prefs.Display.LayoutCreateViewport = false;
        prefs.User.KeyboardPriority = eRBCT_ACKEYBOARDPRIORITY.eRbctKeyboardEntry;
        Assert.False(acad.Preferences.Selection.PickGroup);
        Assert.False(acad.Preferences.System.ShowWarningMessages);
        Assert.False(acad.Preferences.Display.LayoutCreateViewport);
        prefs.Selection.PickGroup = true;
        prefs.System.ShowWarningMessages = true;
        prefs.Display.LayoutCreateViewport = true;

        IRbctDotAcadDocuments docs = acad.Documents;
        int before = docs.Count;
        Assert.Equal(before, docs.Cast<IRbctDotAcadDocument>().Count());
        // The new document is expected at zero-based index `before`, the end of the collection,
        // and to become the active document.
        IRbctDotAcadDocument added = docs.Add("");
        Assert.Equal(before + 1, docs.Count);
        Assert.Equal(added.Name, docs.Item(before).Name);
        Assert.Contains(docs.Cast<IRbctDotAcadDocument>(), d => d.Name == added.Name);
        Assert.Equal(added.Name, acad.ActiveDocument.Name);
        Assert.True(acad.ActiveDocument.Active);

        // The line runs from (0,0) to (40,20), so zooming to the extents centres the view at
        // (20,10), and VIEWSIZE is 20, the height of the extents. ZoomWindow over (0,0)-(10,10)
        // then centres at (5,5), and ZoomPrevious returns to (20,10).
        added.ModelSpace.AddLine(P(0, 0), P(40, 20));
        acad.ZoomExtents();
        AssertPoint(20, 10, 0, added.GetVariable("VIEWCTR"));
        Assert.Equal(20.0, (double)added.GetVariable("VIEWSIZE"), 9);
        acad.ZoomWindow(P(0, 0), P(10, 10));
        AssertPoint(5, 5, 0, added.GetVariable("VIEWCTR"));
        acad.ZoomPrevious();
        AssertPoint(20, 10, 0, added.GetVariable("VIEWCTR"));
        acad.Update();

        // Close shuts every document, leaving a count of 0. One new document is then added and
        // becomes active, so the tests that run afterwards work in this single document.
        docs.Close();
        Assert.Equal(0, docs.Count);
        Assert.Empty(docs.Cast<IRbctDotAcadDocument>());
        docs.Add("");
        Assert.Equal(1, docs.Count);
        Assert.Equal(docs.Item(0).Name, acad.ActiveDocument.Name);
    }

    [Fact]
    public void DocumentVariablesUndoSaveAsWblockHandlesAndActiveRecords()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        string g = Guid.NewGuid().ToString("N");
        doc.SetVariable("USERR1", 2.5);
        Assert.Equal(2.5, doc.GetVariable("USERR1"));
        // Switching to paper space must show up as TILEMODE 0; model space is set again straight
        // after.
        doc.ActiveSpace = eRBCT_ACTIVESPACE.eRbctPaperSpace;
        Assert.Equal(0, doc.GetVariable("TILEMODE"));
        doc.ActiveSpace = eRBCT_ACTIVESPACE.eRbctModelSpace;
        doc.ObjectSnapMode = true;
        Assert.True(doc.ObjectSnapMode);
        doc.ObjectSnapMode = false;
        doc.Regen(eRBCT_ACREGENTYPE.eRbctAllViewports);

        // The GUID in the temp file name keeps runs apart. After SaveAs, Name holds only the file
        // name, Path holds the temp directory with no trailing separator, and Saved is true.
        string file = Path.Combine(Path.GetTempPath(), "drawing-" + g);
        doc.SaveAs(file + ".dwg", null, null);
        Assert.Equal(Path.GetFileName(file) + ".dwg", doc.Name);
        Assert.Equal(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar), doc.Path);
        Assert.Equal(file + ".dwg", doc.FullName);
        Assert.True(doc.Saved);

        // The two entities added inside the undo mark make the document unsaved again, which the
        // next assertion checks.
        doc.StartUndoMark();
        IRbctDotAcadLine line = doc.ModelSpace.AddLine(P(71000, 0), P(71010, 0));
        IRbctDotAcadCircle circle = doc.ModelSpace.AddCircle(P(71005, 5), 2);
        doc.EndUndoMark();
        Assert.False(doc.Saved);
        IRbctDotAcadSelectionSet set = doc.SelectionSets.Add("W" + g);
        // The window (70990,-10)-(71020,20) encloses the line (x 71000..71010, y 0) and the circle
        // (x 71003..71007, y 3..7). Wblock to a .txt file is expected to write one "objectname
        // handle" line per entity, in selection order.
        set.Select(eRBCT_ACSELECT.eRbctWindow, P(70990, -10), P(71020, 20), null, null);
        doc.Wblock(file + ".txt", set);
        Assert.Equal(new[] { "AcDbLine " + line.Handle, "AcDbCircle " + circle.Handle }, File.ReadAllLines(file + ".txt"));
        File.Delete(file + ".txt");

        // HandleToObject must give back a typed wrapper. The circle was created with radius 2, so
        // its Diameter is 4.
        Assert.Equal(line.Handle, Assert.IsAssignableFrom<IRbctDotAcadLine>(doc.HandleToObject(line.Handle)).Handle);
        Assert.Equal(4.0, Assert.IsAssignableFrom<IRbctDotAcadCircle>(doc.HandleToObject(circle.Handle)).Diameter, 9);

        // The active UCS, layout and dimension style are each switched to a newly added one and
        // then put back, so the later tests see the earlier settings again.
        IRbctDotAcadUCS oldUcs = doc.ActiveUCS;
        doc.ActiveUCS = doc.UserCoordinateSystems.Add(P(1, 2), P(2, 2), P(1, 3), "U" + g);
        Assert.Equal("U" + g, doc.ActiveUCS.Name);
        doc.ActiveUCS = oldUcs;
        Assert.Equal(oldUcs.Name, doc.ActiveUCS.Name);
        IRbctDotAcadLayout oldLayout = doc.ActiveLayout;
        doc.ActiveLayout = doc.Layouts.Add("L" + g);
        Assert.Equal("L" + g, doc.ActiveLayout.Name);
        doc.ActiveLayout = oldLayout;
        IRbctDotAcadDimStyle oldDim = doc.ActiveDimStyle;
        doc.ActiveDimStyle = doc.DimStyles.Add("D" + g);
        Assert.Equal("D" + g, doc.ActiveDimStyle.Name);
        doc.ActiveDimStyle = oldDim;
    }

    [Fact]
    public void AddEveryEntityKindToModelSpacePaperSpaceAndBlock()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        string g = Guid.NewGuid().ToString("N");
        // Block "I"+g holds one line and is the block inserted by InsertBlock in every space
        // below.
        doc.Blocks.Add(P(0, 0), "I" + g).AddLine(P(0, 0), P(1, 0));
        double x = 72000;
        // The spaces are dynamic because model space, paper space and a block expose the same Add*
        // methods through different interfaces. x moves on by 100 per space.
        foreach (dynamic space in new object[] { doc.ModelSpace, doc.PaperSpace, doc.Blocks.Add(P(0, 0), "B" + g) })
        {
            Added<IRbctDotAcadArc>(doc, space.AddArc(P(x, 0), 1.0, 0.0, 1.0), "AcDbArc");
            Added<IRbctDotAcadCircle>(doc, space.AddCircle(P(x, 0), 1.0), "AcDbCircle");
            Added<IRbctDotAcadHatch>(doc, space.AddHatch(1, "SOLID", true), "AcDbHatch");
            Added<IRbctDotAcadLine>(doc, space.AddLine(P(x, 0), P(x + 1, 0)), "AcDbLine");
            // AddPolyline and Add3DPoly take flat x,y,z triples, while AddLightWeightPolyline
            // takes x,y pairs. Add3DMesh(2,2,...) takes a 2 by 2 grid, which is 4 xyz vertices.
            Added<IRbctDotAcadPolyline>(doc, space.AddPolyline(new double[] { x, 0, 0, x + 1, 0, 0, x + 1, 1, 0 }), "AcDb2dPolyline");
            IRbctDotAcadLWPolyline lw = space.AddLightWeightPolyline(new double[] { x, 0, x + 1, 0, x + 1, 1 });
            Added<IRbctDotAcadLWPolyline>(doc, lw, "AcDbPolyline");
            Added<IRbctDotAcadText>(doc, space.AddText("abc", P(x, 0), 2.5), "AcDbText");
            Added<IRbctDotAcadBlockReference>(doc, space.InsertBlock(P(x, 0), "I" + g, 1.0, 1.0, 1.0, 0.0), "AcDbBlockReference");
            Added<IRbctDotAcadPolygonMesh>(doc, space.Add3DMesh(2, 2, new double[] { x, 0, 0, x + 1, 0, 0, x, 1, 0, x + 1, 1, 1 }), "AcDbPolygonMesh");
            Added<IRbctDotAcad3DPolyline>(doc, space.Add3DPoly(new double[] { x, 0, 0, x + 1, 0, 1, x + 1, 1, 2 }), "AcDb3dPolyline");
            Added<IRbctDotAcadRay>(doc, space.AddRay(P(x, 0), P(x + 1, 1)), "AcDbRay");
            Added<IRbctDotAcadXline>(doc, space.AddXline(P(x, 0), P(x + 1, 1)), "AcDbXline");
            Added<IRbctDotAcadDimAligned>(doc, space.AddDimAligned(P(x, 0), P(x + 1, 0), P(x, 1)), "AcDbAlignedDimension");
            Added<IRbctDotAcadDimDiametric>(doc, space.AddDimDiametric(P(x, 1), P(x, -1), 0.5), "AcDbDiametricDimension");
            Added<IRbctDotAcadDimRadial>(doc, space.AddDimRadial(P(x, 0), P(x + 1, 0), 0.5), "AcDbRadialDimension");
            Added<IRbctDotAcadDimAngular>(doc, space.AddDimAngular(P(x, 0), P(x + 1, 0), P(x, 1), P(x + 1, 1)), "AcDb3PointAngularDimension");
            // The polyline is closed first so it can bound a region; AddRegion answers an array
            // that must hold exactly one region.
            lw.Closed = true;
            Array regions = (Array)space.AddRegion(new object[] { lw });
            Added<IRbctDotAcadRegion>(doc, Assert.Single(regions.Cast<object>()), "AcDbRegion");
            x += 100;
        }
    }

    [Fact]
    public void EditEntityPropertiesTransformsCopiesAndDelete()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        IRbctDotAcadModelSpace ms = doc.ModelSpace;
        double x = 73000;
        IRbctDotAcadLine line = ms.AddLine(P(x, 0), P(x + 10, 0));
        line.Layer = "Walls";
        line.Linetype = "Continuous";
        line.LinetypeScale = 2;
        line.Color = eRBCT_ACADCOLOR.eRbctRed;
        Assert.Equal(("Walls", "Continuous", 2.0), (line.Layer, line.Linetype, line.LinetypeScale));
        // The top byte 195 marks a colour set by index and the low byte holds the index, here 1
        // for red. This test and the colour test show 194 as the marker for RGB and 192 for
        // ByLayer.
        Assert.Equal(195 << 24 | 1, line.TrueColor.EntityColor);
        // TrueColor hands out a colour object; a change made to it only reaches the line once it
        // is assigned back.
        IRbctDotAcadAcCmColor color = line.TrueColor;
        color.SetRGB(1, 2, 3);
        line.TrueColor = color;
        Assert.Equal(2, line.TrueColor.Green);
        line.Update();
        line.Highlight(true);

        // The start (x,0) becomes the pivot. The end moves from (x+10,0) to (x+10,5). Rotating 90°
        // about (x,5) turns the offset (10,0) into (0,10), giving (x,15). Scaling by 2 gives
        // (x,25). Mirroring across the line x-1 maps x to 2(x-1)-x = x-2, and the original line
        // stays unchanged.
        line.Move(P(0, 0), P(0, 5));
        AssertPoint(x + 10, 5, 0, line.EndPoint);
        line.Rotate(P(x, 5), Math.PI / 2);
        AssertPoint(x, 15, 0, line.EndPoint);
        line.ScaleEntity(P(x, 5), 2);
        AssertPoint(x, 25, 0, line.EndPoint);
        IRbctDotAcadLine mirrored = Assert.IsAssignableFrom<IRbctDotAcadLine>(line.Mirror(P(x - 1, 0), P(x - 1, 1)));
        AssertPoint(x - 2, 25, 0, mirrored.EndPoint);
        AssertPoint(x, 25, 0, line.EndPoint);

        // The copy lies on top of the line, from (x,5) to (x,25), but gets a new handle. The
        // narrow window around x therefore selects both, line first.
        IRbctDotAcadLine copy = Assert.IsAssignableFrom<IRbctDotAcadLine>(line.Copy());
        Assert.NotEqual(line.Handle, copy.Handle);
        AssertPoint(x, 5, 0, copy.StartPoint);
        IRbctDotAcadSelectionSet set = doc.SelectionSets.Add("C" + Guid.NewGuid().ToString("N"));
        set.Select(eRBCT_ACSELECT.eRbctWindow, P(x - 0.5, 4), P(x + 0.5, 26), null, null);
        Assert.Equal(new[] { line.Handle, copy.Handle }, set.Cast<IRbctDotAcadEntity>().Select(e => e.Handle));

        // A 2-row, 3-column array makes 6 positions; the original is not part of the result, which
        // leaves 5. Element 4 starts at (x,5) moved by one row (30) and two columns (2·40=80),
        // that is (x+80,35).
        Array array = (Array)line.ArrayRectangular(2, 3, 1, 30, 40, 0);
        Assert.Equal(5, array.Length);
        Assert.All(array.Cast<object>(), o => Assert.IsAssignableFrom<IRbctDotAcadLine>(o));
        AssertPoint(x + 80, 35, 0, ((IRbctDotAcadLine)array.GetValue(4)).StartPoint);

        object min = null, max = null;
        // The circle of radius 5 centred at (x+200,0) has the bounding box (x+195,-5)-(x+205,5).
        ms.AddCircle(P(x + 200, 0), 5).GetBoundingBox(ref min, ref max);
        AssertPoint(x + 195, -5, 0, min);
        AssertPoint(x + 205, 5, 0, max);

        IRbctDotAcadLine a = ms.AddLine(P(x + 300, 0), P(x + 310, 10));
        IRbctDotAcadLine b = ms.AddLine(P(x + 300, 10), P(x + 310, 0));
        // The two diagonals of the 10 by 10 square cross at its centre, (x+305,5).
        AssertPoint(x + 305, 5, 0, a.IntersectWith(b, eRBCT_ACEXTENDOPTION.eRbctExtendNone));

        string handle = copy.Handle;
        // Once the copy is deleted, its handle no longer resolves, and a fresh window selection
        // finds only the original line.
        copy.Delete();
        Assert.ThrowsAny<Exception>(() => doc.HandleToObject(handle));
        set.Clear();
        set.Select(eRBCT_ACSELECT.eRbctWindow, P(x - 0.5, 4), P(x + 0.5, 26), null, null);
        Assert.Equal(line.Handle, Assert.Single(set.Cast<IRbctDotAcadEntity>()).Handle);
    }

    [Fact]
    public void TypeSpecificMembersOfCurvesRegionsBlocksDimensionsTextAndHatch()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        IRbctDotAcadModelSpace ms = doc.ModelSpace;
        double x = 74000;
        // Radius 2 from 0 to π/2 puts the start at (x+2,0) and the end at (x,2). The arc length is
        // 2·π/2 = π, and a circle of radius 2 has area 4π.
        IRbctDotAcadArc arc = ms.AddArc(P(x, 0), 2, 0, Math.PI / 2);
        AssertPoint(x + 2, 0, 0, arc.StartPoint);
        AssertPoint(x, 2, 0, arc.EndPoint);
        Assert.Equal(Math.PI, arc.ArcLength, 9);
        Assert.Equal(4 * Math.PI, ms.AddCircle(P(x, 0), 2).Area, 9);

        IRbctDotAcadLWPolyline lw = ms.AddLightWeightPolyline(new double[] { x + 10, 0, x + 20, 0, x + 20, 10, x + 10, 10 });
        lw.Closed = true;
        Assert.Equal(100, lw.Area, 6);
        // A bulge of 1 on the first 10-long edge makes a semicircle of radius 5 that bulges
        // outward, adding 12.5π to the square's 100. Exploding gives that arc first and then three
        // lines.
        lw.SetBulge(0, 1);
        Assert.Equal(1, lw.GetBulge(0));
        Assert.Equal(100 + 12.5 * Math.PI, lw.Area, 6);
        Array pieces = (Array)lw.Explode();
        Assert.Equal(4, pieces.Length);
        Assert.Equal(5, Assert.IsAssignableFrom<IRbctDotAcadArc>(pieces.GetValue(0)).Radius, 9);
        Assert.All(pieces.Cast<object>().Skip(1), o => Assert.IsAssignableFrom<IRbctDotAcadLine>(o));

        IRbctDotAcadPolyline pl = ms.AddPolyline(new double[] { x + 30, 0, 0, x + 40, 0, 0, x + 40, 10, 0, x + 30, 10, 0 });
        pl.Closed = true;
        // The bulge is reset to 0 so that the offset acts on a plain 10 by 10 square. Offsetting
        // by 1 gives a 12 by 12 result with area 144.
        pl.SetBulge(1, 0.5);
        Assert.Equal(0.5, pl.GetBulge(1));
        pl.SetBulge(1, 0);
        Array offsets = (Array)pl.Offset(1);
        Assert.Equal(144, Assert.IsAssignableFrom<IRbctDotAcadPolyline>(Assert.Single(offsets.Cast<object>())).Area, 6);

        IRbctDotAcadLWPolyline sq1 = ms.AddLightWeightPolyline(new double[] { x + 50, 0, x + 60, 0, x + 60, 10, x + 50, 10 });
        IRbctDotAcadLWPolyline sq2 = ms.AddLightWeightPolyline(new double[] { x + 55, 5, x + 65, 5, x + 65, 15, x + 55, 15 });
        sq1.Closed = true;
        sq2.Closed = true;
        // The squares overlap over 5 by 5 = 25, so subtracting r2 leaves 100 - 25 = 75. The
        // remaining L shape has 6 edges, and exploding it gives 6 pieces.
        IRbctDotAcadRegion r1 = (IRbctDotAcadRegion)((Array)ms.AddRegion(new object[] { sq1 })).GetValue(0);
        IRbctDotAcadRegion r2 = (IRbctDotAcadRegion)((Array)ms.AddRegion(new object[] { sq2 })).GetValue(0);
        Assert.Equal(100, r1.Area, 6);
        r1.Boolean(eRBCT_ACBOOLEANTYPE.eRbctSubtraction, r2);
        Assert.Equal(75, r1.Area, 6);
        Assert.Equal(6, ((Array)r1.Explode()).Length);

        string name = "E" + Guid.NewGuid().ToString("N");
        IRbctDotAcadBlock block = doc.Blocks.Add(P(0, 0), name);
        block.AddLine(P(0, 0), P(1, 0));
        block.AddCircle(P(0, 0), 1);
        // With a scale of 2, the block's line (0,0)-(1,0) inserted at (x+70,0) ends at (x+72,0),
        // and its circle of radius 1 gets diameter 4. The parts come out in the block's definition
        // order.
        Array parts = (Array)ms.InsertBlock(P(x + 70, 0), name, 2, 2, 2, 0).Explode();
        Assert.Equal(2, parts.Length);
        AssertPoint(x + 72, 0, 0, Assert.IsAssignableFrom<IRbctDotAcadLine>(parts.GetValue(0)).EndPoint);
        Assert.Equal(4, Assert.IsAssignableFrom<IRbctDotAcadCircle>(parts.GetValue(1)).Diameter, 9);

        IRbctDotAcadDimAligned aligned = ms.AddDimAligned(P(x, 20), P(x + 10, 20), P(x + 5, 25));
        IRbctDotAcadDimRadial radial = ms.AddDimRadial(P(x, 0), P(x + 2, 0), 1);
        // The override and height are only checked to be stored and read back as given, for both
        // dimension kinds.
        aligned.TextOverride = "<> mm";
        aligned.TextHeight = 3.5;
        radial.TextOverride = "R2";
        radial.TextHeight = 1.5;
        Assert.Equal(("<> mm", 3.5, "R2", 1.5), (aligned.TextOverride, aligned.TextHeight, radial.TextOverride, radial.TextHeight));

        IRbctDotAcadText text = ms.AddText("abc", P(x, 30), 2.5);
        text.Rotation = 0.5;
        text.StyleName = "Notes";
        Assert.Equal((0.5, "Notes"), (text.Rotation, text.StyleName));

        // The circle of radius 3 at (x+90,0) is the hatch's outer loop, so after Evaluate the
        // hatch's box is (x+87,-3)-(x+93,3).
        IRbctDotAcadCircle loop = ms.AddCircle(P(x + 90, 0), 3);
        IRbctDotAcadHatch hatch = ms.AddHatch(1, "SOLID", true);
        hatch.AppendOuterLoop(new IRbctDotAcadEntity[] { loop });
        hatch.Evaluate();
        object min = null, max = null;
        hatch.GetBoundingBox(ref min, ref max);
        AssertPoint(x + 87, -3, 0, min);
        AssertPoint(x + 93, 3, 0, max);
        IRbctDotAcadSelectionSet set = doc.SelectionSets.Add("H" + name);
        // The small triangle lies inside the hatched area and does not reach the circle, which
        // lies 3 away. Because of that, the crossing polygon picks the hatch alone.
        set.SelectByPolygon(eRBCT_ACSELECT.eRbctCrossingPolygon, new double[] { x + 89.5, -0.5, 0, x + 90.5, -0.5, 0, x + 90, 0.5, 0 }, null, null);
        Assert.Equal(hatch.Handle, Assert.Single(set.Cast<IRbctDotAcadEntity>()).Handle);
    }

    [Fact]
    public void NamedCollectionsAndSelectionSets()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        IRbctDotAcadModelSpace ms = doc.ModelSpace;
        string g = Guid.NewGuid().ToString("N");
        double x = 75000;
        IRbctDotAcadLine a = ms.AddLine(P(x, 0), P(x + 1, 0));
        IRbctDotAcadLine b = ms.AddLine(P(x, 2), P(x + 1, 2));
        IRbctDotAcadGroup group = doc.Groups.Add("G" + g);
        // Group members come back in append order. After a is removed, b moves to index 0.
        group.AppendItems(new object[] { a, b });
        Assert.Equal(new[] { a.Handle, b.Handle }, group.Cast<IRbctDotAcadEntity>().Select(e => e.Handle));
        group.RemoveItems(new object[] { a });
        Assert.Equal(1, group.Count);
        Assert.Equal(b.Handle, group.Item(0).Handle);
        group.Delete();
        Assert.DoesNotContain(doc.Groups.Cast<IRbctDotAcadGroup>(), e => e.Name == "G" + g);

        IRbctDotAcadLayout layout = doc.Layouts.Add("P" + g);
        // An A3 sheet is 420 by 297 mm, so in inches the paper size is 420/25.4 by 297/25.4. The
        // 90° rotation set here does not swap the width and height that are reported.
        layout.PaperUnits = eRBCT_ACPLOTPAPERUNITS.eRbctInches;
        layout.PlotRotation = eRBCT_ACPLOTROTATION.eRbctDegrees090;
        layout.StandardScale = eRBCT_ACPLOTSCALE.eRbctScale1To1;
        layout.CanonicalMediaName = "A3";
        layout.SetCustomScale(1, 50);
        double w = 0, h = 0, num = 0, den = 0;
        layout.GetPaperSize(ref w, ref h);
        layout.GetCustomScale(ref num, ref den);
        Assert.Equal(420 / 25.4, w, 9);
        Assert.Equal(297 / 25.4, h, 9);
        Assert.Equal((1.0, 50.0, "A3"), (num, den, layout.CanonicalMediaName));

        IRbctDotAcadLineTypes lineTypes = doc.LineTypes;
        lineTypes.Load("DASHED" + g, "acad.lin");
        Assert.Contains(lineTypes.Cast<IRbctDotAcadLineType>(), l => l.Name == "DASHED" + g);
        Assert.Equal("LT" + g, lineTypes.Add("LT" + g).Name);

        IRbctDotAcadTextStyle style = doc.TextStyles.Add("TS" + g);
        style.SetFont("Arial", true, false, 0, 34);
        style.Height = 3.5;
        Assert.Equal(("TS" + g, 3.5), (style.Name, style.Height));
        Assert.Equal("DS" + g, doc.DimStyles.Add("DS" + g).Name);

        // The origin is (1,2), the x axis points toward (1,3) and the y axis toward (0,2), which
        // gives x vector (0,1,0) and y vector (-1,0,0). The matrix keeps the x vector in column 0
        // and the origin in column 3.
        IRbctDotAcadUCS ucs = doc.UserCoordinateSystems.Add(P(1, 2), P(1, 3), P(0, 2), "U" + g);
        AssertPoint(1, 2, 0, ucs.Origin);
        AssertPoint(0, 1, 0, ucs.XVector);
        AssertPoint(-1, 0, 0, ucs.YVector);
        double[,] m = (double[,])ucs.GetUCSMatrix();
        Assert.Equal((0.0, 1.0, 1.0, 1.0, 2.0), (m[0, 0], m[1, 0], m[2, 2], m[0, 3], m[1, 3]));

        IRbctDotAcadCircle inside1 = ms.AddCircle(P(x + 50, 50), 1);
        IRbctDotAcadLine inside2 = ms.AddLine(P(x + 52, 50), P(x + 54, 50));
        IRbctDotAcadLine outside = ms.AddLine(P(x + 50, 60), P(x + 70, 60));
        IRbctDotAcadSelectionSets sets = doc.SelectionSets;
        IRbctDotAcadSelectionSet set = sets.Add("S" + g);
        // The window (x+45..x+55, 45..55) holds the circle (49..51) and the short line
        // (x+52..x+54), but not the line at y 60. Members are listed in creation order.
        set.Select(eRBCT_ACSELECT.eRbctWindow, P(x + 45, 45), P(x + 55, 55), null, null);
        Assert.Equal(2, set.Count);
        Assert.Equal(2, sets.Cast<IRbctDotAcadSelectionSet>().Single(s => s.Name == "S" + g).Count);
        Assert.Equal(new[] { inside1.Handle, inside2.Handle }, set.Cast<IRbctDotAcadEntity>().Select(e => e.Handle));
        Assert.Equal(inside2.Handle, set.Item(1).Handle);
        set.Highlight(true);
        set.Clear();
        Assert.Equal(0, set.Count);
        // The crossing polygon spans y 58..62 at x+60..x+62, so it cuts across the line at y 60,
        // which runs from x+50 to x+70.
        set.SelectByPolygon(eRBCT_ACSELECT.eRbctCrossingPolygon, new double[] { x + 60, 58, 0, x + 62, 58, 0, x + 62, 62, 0, x + 60, 62, 0 }, null, null);
        Assert.Equal(outside.Handle, Assert.Single(set.Cast<IRbctDotAcadEntity>()).Handle);
        set.Delete();
        Assert.DoesNotContain(doc.SelectionSets.Cast<IRbctDotAcadSelectionSet>(), s => s.Name == "S" + g);
    }

    [Fact]
    public void UserInputFromPendingCommandInputAndCoordinates()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        input = null;
        // Each line after TESTINPUT answers the next prompt in order. "hello world" is taken whole
        // as the name even though it contains a space. "1,2,3" becomes the point, and "ri" is
        // matched to the keyword Right.
        doc.SendCommand("TESTINPUT\nhello world\n42\n2.5\n1,2,3\nri\n");
        Assert.NotNull(input);
        Assert.Equal(("hello world", 42, 2.5, "Right"), ((string)input[0], (int)input[1], (double)input[2], (string)input[4]));
        AssertPoint(1, 2, 3, input[3]);
        IRbctDotAcadUtility u = doc.Utility;
        // GetInput afterwards still answers "Right", the keyword given last.
        Assert.Equal("Right", u.GetInput());

        IRbctDotAcadUCS old = doc.ActiveUCS;
        // The UCS origin is (10,0), with x vector (0,1) and y vector (-1,0). The UCS point (1,2)
        // maps to (10,0)+1·(0,1)+2·(-1,0) = (8,1). With the displacement flag 1 the origin is left
        // out, giving (-2,1). The reverse mapping turns (8,1) back into (1,2).
        doc.ActiveUCS = doc.UserCoordinateSystems.Add(P(10, 0), P(10, 1), P(9, 0), "T" + Guid.NewGuid().ToString("N"));
        AssertPoint(8, 1, 0, u.TranslateCoordinates(P(1, 2), eRBCT_ACCOORDINATESYSTEM.eRbctUCS, eRBCT_ACCOORDINATESYSTEM.eRbctWorld, 0, null));
        AssertPoint(-2, 1, 0, u.TranslateCoordinates(P(1, 2), eRBCT_ACCOORDINATESYSTEM.eRbctUCS, eRBCT_ACCOORDINATESYSTEM.eRbctWorld, 1, null));
        AssertPoint(1, 2, 0, u.TranslateCoordinates(P(8, 1), eRBCT_ACCOORDINATESYSTEM.eRbctWorld, eRBCT_ACCOORDINATESYSTEM.eRbctUCS, 0, null));
        doc.ActiveUCS = old;
        // π/2 formats as 90.00 in degrees with 2 decimals and as 100.0g in grads with 1 decimal.
        Assert.Equal("90.00", u.AngleToString(Math.PI / 2, eRBCT_ACANGLEUNITS.eRbctDegrees, 2));
        Assert.Equal("100.0g", u.AngleToString(Math.PI / 2, eRBCT_ACANGLEUNITS.eRbctGrads, 1));
    }

    [Fact]
    public void TrueColorRgbIndexMethodAndBookNames()
    {
        IRbctDotAcadCircle circle = new RbctDotCad().GetAutoCAD().ActiveDocument.ModelSpace.AddCircle(P(76000, 0), 1);
        IRbctDotAcadAcCmColor color = circle.TrueColor;
        color.SetRGB(10, 20, 30);
        Assert.Equal((10, 20, 30), (color.Red, color.Green, color.Blue));
        // For RGB colours, EntityColor packs method 194 into the top byte and red, green and blue
        // into the next three bytes.
        Assert.Equal(194 << 24 | 10 << 16 | 20 << 8 | 30, color.EntityColor);
        circle.TrueColor = color;
        Assert.Equal((10, 20, 30), (circle.TrueColor.Red, circle.TrueColor.Green, circle.TrueColor.Blue));
        color.ColorIndex = eRBCT_ACADCOLOR.eRbctBlue;
        Assert.Equal(195 << 24 | 5, color.EntityColor);
        color.ColorMethod = eRBCT_ACCOLORMETHOD.eRbctByLayer;
        Assert.Equal(192, color.EntityColor >> 24 & 0xFF);
        // Writing EntityColor with method 194 sets red, green and blue from its low three bytes,
        // 0x10, 0x20 and 0x30.
        color.EntityColor = 194 << 24 | 0x102030;
        Assert.Equal((0x10, 0x20, 0x30), (color.Red, color.Green, color.Blue));
        color.SetColorBookColor("PANTONE", "185 C");
        Assert.Equal(("PANTONE", "185 C"), (color.BookName, color.ColorName));
        // SetNames takes the colour name first and the book second, the reverse of
        // SetColorBookColor. Delete empties both names.
        color.SetNames("Signal", "RAL");
        Assert.Equal(("RAL", "Signal"), (color.BookName, color.ColorName));
        color.Delete();
        Assert.Equal(("", ""), (color.BookName, color.ColorName));
    }

    [Fact]
    public void TypedDispatchGivesEachComTypeItsOwnWrapperAndNullForUnknown()
    {
        // This test starts from the raw COM application rather than a wrapper, so AddHatch and
        // InsertBlock take their extra trailing argument here.
        var doc = ComApp.AcadApplication.ActiveDocument;
        var ms = doc.ModelSpace;
        double x = 77000;
        string name = "D" + Guid.NewGuid().ToString("N");
        doc.Blocks.Add(P(0, 0), name);
        var lw = ms.AddLightWeightPolyline(new double[] { x, 0, x + 1, 0, x + 1, 1 });
        lw.Closed = true;
        var cases = new (object Com, Type Wrapper)[]
        {
            (ms.AddArc(P(x, 0), 1, 0, 1), typeof(RbctDotAcadArc)),
            (ms.AddCircle(P(x, 0), 1), typeof(RbctDotAcadCircle)),
            (ms.AddHatch(1, "SOLID", true, null), typeof(RbctDotAcadHatch)),
            (ms.AddLine(P(x, 0), P(x + 1, 0)), typeof(RbctDotAcadLine)),
            (ms.AddPolyline(new double[] { x, 0, 0, x + 1, 0, 0 }), typeof(RbctDotAcadPolyline)),
            (ms.Add3DPoly(new double[] { x, 0, 0, x + 1, 0, 1 }), typeof(RbctDotAcad3DPolyline)),
            (lw, typeof(RbctDotAcadLWPolyline)),
            (ms.Add3DMesh(2, 2, new double[] { x, 0, 0, x + 1, 0, 0, x, 1, 0, x + 1, 1, 0 }), typeof(RbctDotAcadPolygonMesh)),
            (ms.AddText("t", P(x, 0), 1), typeof(RbctDotAcadText)),
            (ms.AddRay(P(x, 0), P(x + 1, 0)), typeof(RbctDotAcadRay)),
            (ms.AddXline(P(x, 0), P(x + 1, 0)), typeof(RbctDotAcadXline)),
            (((Array)ms.AddRegion(new object[] { lw })).GetValue(0), typeof(RbctDotAcadRegion)),
            (ms.InsertBlock(P(x, 0), name, 1, 1, 1, 0, null), typeof(RbctDotAcadBlockReference)),
            (ms.AddDimAligned(P(x, 0), P(x + 1, 0), P(x, 1)), typeof(RbctDotAcadDimAligned)),
            (ms.AddDimDiametric(P(x, 1), P(x, -1), 1), typeof(RbctDotAcadDimDiametric)),
            (ms.AddDimRadial(P(x, 0), P(x + 1, 0), 1), typeof(RbctDotAcadDimRadial)),
            (ms.AddDimAngular(P(x, 0), P(x + 1, 0), P(x, 1), P(x + 1, 1)), typeof(RbctDotAcadDimAngular)),
        };
        foreach (var (com, wrapper) in cases)
        {
            // Both factories must return the exact wrapper type for each COM kind. Unwrapping with
            // either getter must give back the very same COM instance.
            IRbctDotAcadObject wrapped = RbctDotAcadTool.CreateRbctDotObject(com);
            Assert.IsType(wrapper, wrapped);
            Assert.IsType(wrapper, RbctDotAcadTool.CreateRbctDotEntity((IAcadEntity)com));
            Assert.Same(com, RbctDotAcadTool.GetAcadObject(wrapped));
            Assert.Same(com, RbctDotAcadTool.GetAcadEntity(wrapped));
        }
        // A layout is not an entity and gets the base RbctDotAcadObject wrapper. A value that is
        // not a drawing object gives null, and so does a null entity.
        Assert.IsType<RbctDotAcadObject>(RbctDotAcadTool.CreateRbctDotObject(doc.ActiveLayout));
        Assert.Null(RbctDotAcadTool.CreateRbctDotObject("not a drawing object"));
        Assert.Null(RbctDotAcadTool.CreateRbctDotEntity(null));
    }

    [Fact]
    public void ArrayExchangesConvertBothWaysAndEntityArrayLeavesNullSlots()
    {
        var doc = ComApp.AcadApplication.ActiveDocument;
        var arc = doc.ModelSpace.AddArc(P(78000, 0), 1, 0, 1);
        var layout = doc.ActiveLayout;
        IRbctDotAcadObject arcW = RbctDotAcadTool.CreateRbctDotObject(arc);
        IRbctDotAcadObject layoutW = RbctDotAcadTool.CreateRbctDotObject(layout);

        object toCom = new object[] { arcW, layoutW, "x" };
        // The object[] is rewritten in place: each wrapper is replaced by its COM object, and any
        // other value by null.
        Assert.True(RbctDotAcadTool.ExchangeRbctDotObjectToAcadObject(ref toCom));
        Assert.Equal(new object[] { arc, layout, null }, (object[])toCom);

        // A 1-based array checks that the reverse exchange follows the array's own bounds. It
        // again rewrites in place, with the string slot ending up null.
        Array safe = Array.CreateInstance(typeof(object), new[] { 3 }, new[] { 1 });
        safe.SetValue(arc, 1);
        safe.SetValue(layout, 2);
        safe.SetValue("x", 3);
        object toWrappers = safe;
        Assert.True(RbctDotAcadTool.ExchangeAcadObjectToRbctDotObject(ref toWrappers));
        Assert.Same(arc, Assert.IsType<RbctDotAcadArc>(safe.GetValue(1))._acadEnt);
        Assert.Same(layout, Assert.IsType<RbctDotAcadObject>(safe.GetValue(2))._acadObj);
        Assert.Null(safe.GetValue(3));

        IRbctDotAcadObject[] wrappers = { arcW, layoutW };
        object exchanged = wrappers;
        // This exchange replaces the reference with a new IAcadObject[]; the wrappers array passed
        // in is left as it was.
        Assert.True(RbctDotAcadTool.ExchangeRbctDotObjectArrayToAcadObjectArray(ref exchanged));
        Assert.Equal(new IAcadObject[] { arc, layout }, Assert.IsType<IAcadObject[]>(exchanged));
        Assert.Same(arcW, wrappers[0]);

        IAcadEntity[] entities = Assert.IsType<IAcadEntity[]>(RbctDotAcadTool.CreateAcadEntityArray(new object[] { arcW, layoutW, "x" }));
        // Slots whose item is not an entity wrapper are left null. The result is zero-based even
        // when the input is 1-based, as the second call shows.
        Assert.Equal(new IAcadEntity[] { arc, null, null }, entities);
        Array oneBased = Array.CreateInstance(typeof(object), new[] { 2 }, new[] { 1 });
        oneBased.SetValue(layoutW, 1);
        oneBased.SetValue(arcW, 2);
        Assert.Equal(new IAcadEntity[] { null, arc }, RbctDotAcadTool.CreateAcadEntityArray(oneBased));
    }

    [Fact]
    public void CollectionWrappersIncludeAnItemRightAfterAdd()
    {
        IRbctDotAcadDocument doc = new RbctDotCad().GetAutoCAD().ActiveDocument;
        // dynamic lets one loop call Add on every collection. Blocks need an insertion point and
        // UCSs three points, while the rest take a name only.
        foreach (dynamic collection in new object[] { doc.Blocks, doc.Groups, doc.Layouts, doc.LineTypes, doc.TextStyles, doc.DimStyles, doc.UserCoordinateSystems, doc.SelectionSets })
        {
            int before = collection.Count;
            string name = "N" + Guid.NewGuid().ToString("N");
            if (collection is IRbctDotAcadBlocks)
            {
                collection.Add(P(0, 0), name);
            }
            else if (collection is IRbctDotAcadUCSs)
            {
                collection.Add(P(0, 0), P(1, 0), P(0, 1), name);
            }
            else
            {
                collection.Add(name);
            }
            Assert.Equal(before + 1, (int)collection.Count);
            // The count and the enumeration must both take in the new item right after Add, and
            // its name must be among those listed.
            var names = ((IEnumerable)collection).Cast<dynamic>().Select(i => (string)i.Name).ToList();
            Assert.Equal(before + 1, names.Count);
            Assert.Contains(name, names);
        }
    }

    /// <summary>
    /// Builds an x,y,z array with z 0; every point the tests pass lies in the XY plane.
    /// </summary>
    static double[] P(double x, double y)
    {
        return new[] { x, y, 0.0 };
    }

    static void AssertPoint(double x, double y, double z, object point)
    {
        // Fails unless the value is a double[] of length 3, and compares each coordinate to 6
        // decimal places.
        double[] p = (double[])point;
        Assert.Equal(3, p.Length);
        Assert.Equal(x, p[0], 6);
        Assert.Equal(y, p[1], 6);
        Assert.Equal(z, p[2], 6);
    }

    static void Added<T>(IRbctDotAcadDocument doc, object wrapper, string objectName)
    {
        // Checks that the returned wrapper implements T and has the expected ObjectName, and that
        // its handle resolves through the document to an object that also implements T.
        Assert.IsAssignableFrom<T>(wrapper);
        IRbctDotAcadObject added = (IRbctDotAcadObject)wrapper;
        Assert.Equal(objectName, added.ObjectName);
        Assert.IsAssignableFrom<T>(doc.HandleToObject(added.Handle));
    }
}
