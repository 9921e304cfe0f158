// Stand-in of the ASD remote contract: the interfaces that remote clients see of the wrappers;
// each declares the public members of the class that implements it (of two, the members both have).
using System;
using System.Collections;

namespace Autodesk.ASD.Common
{
    public interface IRbctDotIterator : IDisposable
    {
    }
}

namespace Autodesk.ASD.Root
{
    public interface IRbctDotCad
    {
        IRbctDotRcad GetRcad();
        IRbctDotAutoCAD GetAutoCAD();
    }

    public interface IRbctDotRcad
    {
        IRbctDotDrawingContextMngr GetDrawingContextMngr();
        IRbctDotSynchronizationMngr GetSynchronizationMngr();
        IRbctDotDbEditService GetDbEditService();
        IRbctDotAppSet GetCurrentAppSet();
        IRbctDotUtilService GetAsdUtilService();
        object GetArex();
    }

    public interface IRbctDotSynchronizationMngr : IDisposable
    {
        void SetForegroundWindow(int macroHWND);
        void SetActiveWindow(int macroHWND);
        void SetFocus(int macroHWND);
        void RedrawRcadDwgView();
        void EndWaitCursor();
    }

    public interface IRbctDotUtilService : IDisposable
    {
        bool StartAsdEditMode();
        bool FinishAsdEditMode();
        bool ResetDBProperties();
    }

    public interface IRbctDotDbEditor : IDisposable
    {
    }

    public interface IRbctDotVBAEditor : IDisposable
    {
    }

    public interface IRbctDotData
    {
    }

    public interface IRbctDotDataEx : IRbctDotData
    {
        IRbctDotAttribute GetAttribute(RbctAttribute aId, int idx);
        int GetAttributeNumber(RbctAttribute aId);
        bool SetAttributeNumber(RbctAttribute aId, int num);
    }

    public interface IRbctDotAttribute
    {
        bool SetDataPointerValue(RbctParameter vId, IRbctDotData value, int idx);
    }

    public interface IRbctDotSymbolStyleIterator
    {
        void Reset();
        bool IsEnd();
        void Next();
        IRbctDotData GetData();
        IRbctDotData GetDefaultData();
    }

    public interface IRbctDotAppSet
    {
    }

    public interface IRbctDotPreferencesData
    {
    }

    public interface IRbctDotUnitUtil
    {
    }

    public interface IRbctDotDbEditService
    {
    }

    public interface IRbctDotDrawingContextMngr
    {
    }

    public interface IRbctDotAcGeService
    {
    }

    public interface IRbctDotAutoCAD
    {
        IRbctDotAcadDocument ActiveDocument { get; }
        IRbctDotAcadDocuments Documents { get; }
        IRbctDotAcadPreferences Preferences { get; }
        void Update();
        void ZoomExtents();
        void ZoomWindow(object lowerLeft, object upperRight);
        void ZoomPrevious();
    }

    public interface IRbctDotAcadPreferences
    {
        IRbctDotAutoCAD Application { get; }
        IRbctDotAcadPreferencesSelection Selection { get; }
        IRbctDotAcadPreferencesSystem System { get; }
        IRbctDotAcadPreferencesUser User { get; }
        IRbctDotAcadPreferencesDisplay Display { get; }
    }

    public interface IRbctDotAcadPreferencesSelection
    {
        bool PickGroup { get; set; }
    }

    public interface IRbctDotAcadPreferencesSystem
    {
        bool ShowWarningMessages { get; set; }
    }

    public interface IRbctDotAcadPreferencesUser
    {
        eRBCT_ACKEYBOARDPRIORITY KeyboardPriority { set; }
    }

    public interface IRbctDotAcadPreferencesDisplay
    {
        bool LayoutCreateViewport { get; set; }
    }

    public interface IRbctDotAcadDocuments : IEnumerable
    {
        IRbctDotAcadDocument Add(object templateName);
        IRbctDotAcadDocument Item(object idx);
        int Count { get; }
        IRbctDotAutoCAD Application { get; }
        void Close();
    }

    public interface IRbctDotAcadDocument
    {
        IRbctDotAutoCAD Application { get; }
        IRbctDotAcadGroups Groups { get; }
        IRbctDotAcadModelSpace ModelSpace { get; }
        IRbctDotAcadPaperSpace PaperSpace { get; }
        IRbctDotAcadUtility Utility { get; }
        object GetVariable(string name);
        void SetVariable(string name, object value);
        void SendCommand(string name);
        eRBCT_ACTIVESPACE ActiveSpace { set; }
        IRbctDotAcadLineTypes LineTypes { get; }
        IRbctDotAcadSelectionSets SelectionSets { get; }
        IRbctDotAcadTextStyles TextStyles { get; }
        IRbctDotAcadDimStyles DimStyles { get; }
        IRbctDotAcadDimStyle ActiveDimStyle { get; set; }
        IRbctDotAcadObject HandleToObject(string handleStr);
        bool ObjectSnapMode { get; set; }
        void Regen(eRBCT_ACREGENTYPE whichViewports);
        void StartUndoMark();
        void EndUndoMark();
        IRbctDotAcadSelectionSet ActiveSelectionSet { get; }
        IRbctDotAcadUCS ActiveUCS { get; set; }
        IRbctDotAcadUCSs UserCoordinateSystems { get; }
        void Wblock(string fileName, IRbctDotAcadSelectionSet selectionSet);
        void Export(string fileName, string extension, IRbctDotAcadSelectionSet selectionSet);
        IRbctDotAcadLayout ActiveLayout { get; set; }
        IRbctDotAcadLayouts Layouts { get; }
        string FullName { get; }
        string Name { get; }
        string Path { get; }
        bool ReadOnly { get; }
        bool Saved { get; }
        bool Active { get; }
        IRbctDotAcadDocument New(string templateFileName);
        IRbctDotAcadDocument Open(string fullName, object password);
        void Close(object saveChanges, object fileName);
        void Save();
        void SaveAs(string fullFileName, object SaveAsType, object vSecurityParams);
        IRbctDotAcadBlocks Blocks { get; }
    }

    public interface IRbctDotAcadUtility
    {
        void InitializeUserInput(int bits, object keyWordList);
        double GetDistance(object point, object prompt);
        string GetString(int hasSpaces, object prompt);
        string GetKeyword(object prompt);
        void Prompt(string message);
        object GetPoint(object point, object prompt);
        void GetEntity(ref object obj, ref object pickedPoint, object prompt);
        object TranslateCoordinates(object point, eRBCT_ACCOORDINATESYSTEM fromCoordSystem, eRBCT_ACCOORDINATESYSTEM toCoordSystem, int displacement, object ocsNormal);
        double GetAngle(object point, object prompt);
        string AngleToString(double angle, eRBCT_ACANGLEUNITS unit, int precision);
        int GetInteger(object prompt);
        double GetReal(object prompt);
        string GetInput();
    }

    public interface IRbctDotAcadModelSpace
    {
        IRbctDotAcadArc AddArc(object center, double radius, double startAngle, double endAngle);
        IRbctDotAcadCircle AddCircle(object center, double radius);
        IRbctDotAcadHatch AddHatch(int patternType, string patternName, bool associativity);
        IRbctDotAcadLine AddLine(object startPoint, object endPoint);
        IRbctDotAcadPolyline AddPolyline(object verticesList);
        IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList);
        IRbctDotAcadText AddText(string textString, object insertionPoint, double height);
        IRbctDotAcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation);
        IRbctDotAcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix);
        IRbctDotAcad3DPolyline Add3DPoly(object pointsArray);
        IRbctDotAcadRay AddRay(object point1, object point2);
        IRbctDotAcadXline AddXline(object point1, object point2);
        IRbctDotAcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition);
        IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength);
        IRbctDotAcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength);
        IRbctDotAcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint);
        object AddRegion(object objectList);
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadPaperSpace
    {
        IRbctDotAcadArc AddArc(object center, double radius, double startAngle, double endAngle);
        IRbctDotAcadCircle AddCircle(object center, double radius);
        IRbctDotAcadHatch AddHatch(int patternType, string patternName, bool associativity);
        IRbctDotAcadLine AddLine(object startPoint, object endPoint);
        IRbctDotAcadPolyline AddPolyline(object verticesList);
        IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList);
        IRbctDotAcadText AddText(string textString, object insertionPoint, double height);
        IRbctDotAcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation);
        IRbctDotAcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix);
        IRbctDotAcad3DPolyline Add3DPoly(object pointsArray);
        IRbctDotAcadRay AddRay(object point1, object point2);
        IRbctDotAcadXline AddXline(object point1, object point2);
        IRbctDotAcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition);
        IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength);
        IRbctDotAcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength);
        IRbctDotAcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint);
        object AddRegion(object objectList);
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadBlock
    {
        IRbctDotAcadArc AddArc(object center, double radius, double startAngle, double endAngle);
        IRbctDotAcadCircle AddCircle(object center, double radius);
        IRbctDotAcadHatch AddHatch(int patternType, string patternName, bool associativity);
        IRbctDotAcadLine AddLine(object startPoint, object endPoint);
        IRbctDotAcadPolyline AddPolyline(object verticesList);
        IRbctDotAcadLWPolyline AddLightWeightPolyline(object verticesList);
        IRbctDotAcadText AddText(string textString, object insertionPoint, double height);
        IRbctDotAcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation);
        IRbctDotAcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix);
        IRbctDotAcad3DPolyline Add3DPoly(object pointsArray);
        IRbctDotAcadRay AddRay(object point1, object point2);
        IRbctDotAcadXline AddXline(object point1, object point2);
        IRbctDotAcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition);
        IRbctDotAcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength);
        IRbctDotAcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength);
        IRbctDotAcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint);
        object AddRegion(object objectList);
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadBlocks : IEnumerable
    {
        IRbctDotAcadBlock Add(object insertionPoint, string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadGroups : IEnumerable
    {
        IRbctDotAcadGroup Add(string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadGroup : IEnumerable
    {
        int Count { get; }
        IRbctDotAcadEntity Item(object idx);
        void RemoveItems(object objects);
        void Update();
        void AppendItems(object objects);
        void Delete();
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadDimStyles : IEnumerable
    {
        IRbctDotAcadDimStyle Add(string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadDimStyle
    {
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadTextStyles : IEnumerable
    {
        IRbctDotAcadTextStyle Add(string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadTextStyle
    {
        void SetFont(string typeFace, bool bold, bool italic, int charset, int pitchAndFamily);
        double Height { get; set; }
        string Name { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadSelectionSets : IEnumerable
    {
        IRbctDotAcadSelectionSet Add(string name);
        int Count { get; }
    }

    public interface IRbctDotAcadSelectionSet : IEnumerable
    {
        void Select(eRBCT_ACSELECT mode, object point1, object point2, object filterType, object filterData);
        void SelectByPolygon(eRBCT_ACSELECT mode, object pointsList, object FilterType, object FilterData);
        void Highlight(bool bFlag);
        void Clear();
        void SelectOnScreen(object filterType, object filterData);
        int Count { get; }
        IRbctDotAcadEntity Item(object idx);
        void Delete();
        string Name { get; }
    }

    public interface IRbctDotAcadUCSs : IEnumerable
    {
        IRbctDotAcadUCS Add(object origin, object xAxisPoint, object yAxisPoint, string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadUCS
    {
        string Name { get; set; }
        object Origin { get; set; }
        object XVector { get; set; }
        object YVector { get; set; }
        object GetUCSMatrix();
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadLayouts : IEnumerable
    {
        IRbctDotAcadLayout Add(string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadLayout
    {
        string Name { get; set; }
        eRBCT_ACPLOTPAPERUNITS PaperUnits { set; }
        eRBCT_ACPLOTROTATION PlotRotation { set; }
        void GetCustomScale(ref double numerator, ref double denominator);
        void SetCustomScale(double numerator, double denominator);
        void GetPaperMargins(ref object lowerLeft, ref object upperRight);
        void GetPaperSize(ref double width, ref double height);
        object PlotOrigin { get; }
        string ConfigName { get; set; }
        string CanonicalMediaName { get; set; }
        eRBCT_ACPLOTSCALE StandardScale { set; }
        string StyleSheet { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadLineTypes : IEnumerable
    {
        void Load(string name, string fileName);
        IRbctDotAcadLineType Add(string name);
        int Count { get; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadLineType
    {
        string Name { get; set; }
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IRbctDotAcadAcCmColor
    {
        int EntityColor { get; set; }
        string ColorName { get; }
        string BookName { get; }
        void SetNames(string colorName, string bookName);
        void Delete();
        int Red { get; }
        int Blue { get; }
        int Green { get; }
        void SetRGB(int red, int green, int blue);
        eRBCT_ACCOLORMETHOD ColorMethod { set; }
        eRBCT_ACADCOLOR ColorIndex { set; }
        void SetColorBookColor(string bookName, string colorName);
    }

    public interface IRbctDotAcadObject
    {
        string Handle { get; }
        string ObjectName { get; }
    }

    /// <summary>The members every entity wrapper has.</summary>
    public interface IRbctDotAcadEntity : IRbctDotAcadObject
    {
        string Linetype { get; set; }
        eRBCT_ACADCOLOR Color { set; }
        string Layer { get; set; }
        void Update();
        object IntersectWith(IRbctDotAcadObject obj, eRBCT_ACEXTENDOPTION option);
        void Delete();
        void Highlight(bool highlightFlag);
        void Move(object fromPoint, object toPoint);
        void GetBoundingBox(ref object pMinPoint, ref object pMaxPoint);
        double LinetypeScale { get; set; }
        IRbctDotAcadObject Copy();
        void Rotate(object basePoint, double rotationAngle);
        void Rotate3D(object point1, object point2, double rotationAngle);
        IRbctDotAcadObject Mirror(object point1, object point2);
        IRbctDotAcadObject Mirror3D(object point1, object point2, object point3);
        void ScaleEntity(object basePoint, double scaleFactor);
        void TransformBy(object transformationMatrix);
        object ArrayRectangular(int NumberOfRows, int NumberOfColumns, int NumberOfLevels, double DistBetweenRows, double DistBetweenCols, double DistBetweenLevels);
        IRbctDotAcadAcCmColor TrueColor { get; set; }
    }

    public interface IRbctDotAcadArc : IRbctDotAcadEntity
    {
        object StartPoint { get; }
        object Center { get; set; }
        object EndPoint { get; }
        double Radius { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        double ArcLength { get; }
        double Area { get; }
        object Normal { get; set; }
    }

    public interface IRbctDotAcadCircle : IRbctDotAcadEntity
    {
        double Diameter { get; set; }
        object Center { get; set; }
        double Area { get; set; }
        object Normal { get; set; }
    }

    public interface IRbctDotAcadHatch : IRbctDotAcadEntity
    {
        void AppendOuterLoop(object objectArray);
        double PatternScale { get; set; }
        double PatternAngle { get; set; }
        void Evaluate();
        object Normal { get; set; }
    }

    public interface IRbctDotAcadLine : IRbctDotAcadEntity
    {
        object StartPoint { get; set; }
        object EndPoint { get; set; }
        object Normal { get; set; }
    }

    public interface IRbctDotAcadMLine : IRbctDotAcadEntity
    {
        object Coordinates { get; set; }
    }

    public interface IRbctDotAcadPolyline : IRbctDotAcadEntity
    {
        bool Closed { get; set; }
        object Coordinates { get; set; }
        object Normal { get; set; }
        double Elevation { get; set; }
        void AppendVertex(object vertex);
        double Area { get; }
        double GetBulge(int index);
        void SetBulge(int index, double bulge);
        object Offset(double Distance);
        object Explode();
    }

    public interface IRbctDotAcad3DPolyline : IRbctDotAcadEntity
    {
        bool Closed { get; set; }
        object Coordinates { get; set; }
        void AppendVertex(object vertex);
        object Explode();
    }

    public interface IRbctDotAcadLWPolyline : IRbctDotAcadEntity
    {
        bool Closed { get; set; }
        object Coordinates { get; set; }
        double GetBulge(int index);
        void SetBulge(int index, double bulge);
        object Normal { get; set; }
        double Elevation { get; set; }
        void AddVertex(int index, object vertex);
        double Area { get; }
        object Offset(double Distance);
        object Explode();
    }

    public interface IRbctDotAcadPolygonMesh : IRbctDotAcadEntity
    {
    }

    public interface IRbctDotAcadText : IRbctDotAcadEntity
    {
        eRBCT_ACALIGMENT Alignment { set; }
        object TextAlignmentPoint { get; set; }
        string StyleName { get; set; }
        double Rotation { get; set; }
        double ObliqueAngle { get; set; }
    }

    public interface IRbctDotAcadRay : IRbctDotAcadEntity
    {
    }

    public interface IRbctDotAcadXline : IRbctDotAcadEntity
    {
    }

    public interface IRbctDotAcadRegion : IRbctDotAcadEntity
    {
        double Area { get; }
        object Centroid { get; }
        object MomentOfInertia { get; }
        object Normal { get; }
        double Perimeter { get; }
        object PrincipalDirections { get; }
        object PrincipalMoments { get; }
        double ProductOfInertia { get; }
        object RadiiOfGyration { get; }
        void Boolean(eRBCT_ACBOOLEANTYPE operation, IRbctDotAcadRegion pObject);
        object Explode();
    }

    public interface IRbctDotAcadBlockReference : IRbctDotAcadEntity
    {
        object Explode();
        object Normal { get; set; }
    }

    public interface IRbctDotAcadDimAligned : IRbctDotAcadEntity
    {
        double LinearScaleFactor { get; set; }
        string TextOverride { get; set; }
        eRBCT_ACDIMTEXTMOVEMENT TextMovement { set; }
        double TextHeight { get; set; }
        double TextGap { get; set; }
    }

    public interface IRbctDotAcadDimAngular : IRbctDotAcadEntity
    {
        string TextOverride { get; set; }
        eRBCT_ACDIMTEXTMOVEMENT TextMovement { set; }
        double TextHeight { get; set; }
        double TextGap { get; set; }
    }

    public interface IRbctDotAcadDimDiametric : IRbctDotAcadEntity
    {
        string TextOverride { get; set; }
        eRBCT_ACDIMTEXTMOVEMENT TextMovement { set; }
        double TextHeight { get; set; }
        double TextGap { get; set; }
    }

    public interface IRbctDotAcadDimRadial : IRbctDotAcadEntity
    {
        string TextOverride { get; set; }
        eRBCT_ACDIMTEXTMOVEMENT TextMovement { set; }
        double TextHeight { get; set; }
        double TextGap { get; set; }
    }
}
