// Stand-in for the CAD system's COM API: blocks and spaces, named collections and their records,
// selection sets, true colours and the preferences root. Everything is kept in plain lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NetTopologySuite.Geometries;

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>A block definition; model space and paper space are blocks too.</summary>
    public class AcadBlock : AcadObject
    {
        internal readonly List<AcadEntity> Items = new List<AcadEntity>();
        internal readonly double[] Origin;

        internal AcadBlock(AcadDocument doc, string name, double[] origin) : base("AcDbBlockTableRecord", doc)
        {
            Name = name;
            Origin = origin;
        }

        public string Name { get; set; }

        internal T Append<T>(T e) where T : AcadEntity
        {
            e.Owner = this;
            e.Erased = false;
            e.Register(Doc);
            Items.Add(e);
            return e;
        }

        /// <summary>A new entity from an Add method: on the current layer.</summary>
        T AddOnCurrentLayer<T>(T e) where T : AcadEntity
        {
            e.Layer = Convert.ToString(Doc.GetVariable("CLAYER"));
            return Append(e);
        }

        public AcadLine AddLine(object startPoint, object endPoint) { return AddOnCurrentLayer(new AcadLine(Geo.P(startPoint), Geo.P(endPoint))); }
        public AcadCircle AddCircle(object center, double radius) { return AddOnCurrentLayer(new AcadCircle(Geo.P(center), radius)); }
        public AcadArc AddArc(object center, double radius, double startAngle, double endAngle) { return AddOnCurrentLayer(new AcadArc(Geo.P(center), radius, startAngle, endAngle)); }
        public AcadPolyline AddPolyline(object verticesList) { return AddOnCurrentLayer(new AcadPolyline(verticesList)); }
        public AcadLWPolyline AddLightWeightPolyline(object verticesList) { return AddOnCurrentLayer(new AcadLWPolyline(verticesList)); }
        public Acad3DPolyline Add3DPoly(object pointsArray) { return AddOnCurrentLayer(new Acad3DPolyline(pointsArray)); }
        public AcadText AddText(string textString, object insertionPoint, double height) { return AddOnCurrentLayer(new AcadText(textString, Geo.P(insertionPoint), height)); }
        public AcadPolygonMesh Add3DMesh(int m, int n, object pointsMatrix) { return AddOnCurrentLayer(new AcadPolygonMesh(m, n, pointsMatrix)); }
        public AcadRay AddRay(object point1, object point2) { return AddOnCurrentLayer(new AcadRay(Geo.P(point1), Geo.P(point2))); }
        public AcadXline AddXline(object point1, object point2) { return AddOnCurrentLayer(new AcadXline(Geo.P(point1), Geo.P(point2))); }
        public AcadDimAligned AddDimAligned(object extLine1Point, object extLine2Point, object textPosition) { return AddOnCurrentLayer(new AcadDimAligned(extLine1Point, extLine2Point, textPosition)); }
        public AcadDimDiametric AddDimDiametric(object chordPoint, object farChordPoint, double leaderLength) { return AddOnCurrentLayer(new AcadDimDiametric(chordPoint, farChordPoint, leaderLength)); }
        public AcadDimRadial AddDimRadial(object center, object chordPoint, double leaderLength) { return AddOnCurrentLayer(new AcadDimRadial(center, chordPoint, leaderLength)); }

        public AcadDimAngular AddDimAngular(object angleVertex, object firstEndPoint, object secondEndPoint, object textPoint)
        {
            return AddOnCurrentLayer(new AcadDimAngular(angleVertex, firstEndPoint, secondEndPoint, textPoint));
        }

        /// <summary>The hatch object type (4th argument) may be null; only plain hatches are made.</summary>
        public AcadHatch AddHatch(int patternType, string patternName, bool associativity, object hatchObjectType)
        {
            return AddOnCurrentLayer(new AcadHatch(patternType, patternName, associativity));
        }

        /// <summary>
        /// A name that is not a defined block throws ArgumentException here, and the password is
        /// ignored; AutoCAD also accepts the path of a drawing file as the name and inserts that
        /// drawing as a block.
        /// </summary>
        public AcadBlockReference InsertBlock(object insertionPoint, string name, double xScale, double yScale, double zScale, double rotation, object password)
        {
            var block = Doc.Blocks.Items.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("No block named " + name);
            return AddOnCurrentLayer(new AcadBlockReference(Geo.P(insertionPoint), block, xScale, yScale, zScale, rotation));
        }

        /// <summary>One region per closed area that the given curves form (NTS polygonizer).</summary>
        public object AddRegion(object objectList)
        {
            var curves = ((Array)objectList).Cast<AcadEntity>().Select(e => e.Geom(false));
            return Geo.Polygonize(curves).Select(p => (object)AddOnCurrentLayer(new AcadRegion(p))).ToArray();
        }
    }

    public class AcadModelSpace : AcadBlock
    {
        internal AcadModelSpace(AcadDocument doc) : base(doc, "*Model_Space", new double[3])
        {
        }
    }

    public class AcadPaperSpace : AcadBlock
    {
        internal AcadPaperSpace(AcadDocument doc) : base(doc, "*Paper_Space", new double[3])
        {
        }
    }

    /// <summary>A named collection of the drawing, enumerable over its records.</summary>
    public class AcadTable<T> : AcadObject, IEnumerable
    {
        /// <summary>
        /// Records are only kept in order and enumerated; unlike AutoCAD's collections there is no
        /// Item lookup by index or name.
        /// </summary>
        internal readonly List<T> Items = new List<T>();

        internal AcadTable(string objectName, AcadDocument doc) : base(objectName, doc)
        {
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        internal T Added(T item)
        {
            Items.Add(item);
            return item;
        }
    }

    public class AcadBlocks : AcadTable<AcadBlock>
    {
        internal AcadBlocks(AcadDocument doc) : base("AcDbBlockTable", doc)
        {
        }

        public AcadBlock Add(object insertionPoint, string name)
        {
            return Added(new AcadBlock(Doc, name, Geo.P(insertionPoint)));
        }
    }

    public class AcadGroups : AcadTable<AcadGroup>
    {
        internal AcadGroups(AcadDocument doc) : base("AcDbDictionary", doc)
        {
        }

        public AcadGroup Add(string name)
        {
            return Added(new AcadGroup(this, name));
        }
    }

    public class AcadGroup : AcadObject, IEnumerable
    {
        readonly AcadGroups owner;
        List<AcadEntity> items = new List<AcadEntity>();

        internal AcadGroup(AcadGroups owner, string name) : base("AcDbGroup", owner.Doc)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Yields the group's entities (as IAcadEntity) that still exist.</summary>
        public IEnumerator GetEnumerator() { return items.Where(e => !e.Erased).GetEnumerator(); }

        /// <summary>Entities arrive as IAcadEntity[] or object[].</summary>
        public void AppendItems(object objects)
        {
            items.AddRange(((Array)objects).OfType<AcadEntity>().Where(e => !items.Contains(e)).Distinct());
        }

        public void RemoveItems(object objects)
        {
            var gone = ((Array)objects).OfType<AcadEntity>().ToList();
            items.RemoveAll(gone.Contains);
        }

        /// <summary>Drops members that were deleted from the drawing.</summary>
        public void Update() { items.RemoveAll(e => e.Erased); }

        public void Delete()
        {
            owner.Items.Remove(this);
            Doc.Objects.Remove(Handle);
        }
    }

    public class AcadDimStyles : AcadTable<AcadDimStyle>
    {
        internal AcadDimStyles(AcadDocument doc) : base("AcDbDimStyleTable", doc)
        {
        }

        public AcadDimStyle Add(string name)
        {
            return Added(new AcadDimStyle(Doc, name));
        }
    }

    public class AcadDimStyle : AcadObject
    {
        internal AcadDimStyle(AcadDocument doc, string name) : base("AcDbDimStyleTableRecord", doc)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class AcadTextStyles : AcadTable<AcadTextStyle>
    {
        internal AcadTextStyles(AcadDocument doc) : base("AcDbTextStyleTable", doc)
        {
        }

        public AcadTextStyle Add(string name)
        {
            return Added(new AcadTextStyle(Doc, name));
        }
    }

    public class AcadTextStyle : AcadObject
    {
        internal string typeface = "";
        internal bool bold, italic;
        internal int charset, pitchAndFamily;

        internal AcadTextStyle(AcadDocument doc, string name) : base("AcDbTextStyleTableRecord", doc)
        {
            Name = name;
        }

        public string Name { get; }
        public double Height { get; set; }

        public void SetFont(string typeface, bool bold, bool italic, int charset, int pitchAndFamily)
        {
            this.typeface = typeface;
            this.bold = bold;
            this.italic = italic;
            this.charset = charset;
            this.pitchAndFamily = pitchAndFamily;
        }
    }

    public class AcadUCSs : AcadTable<AcadUCS>
    {
        internal AcadUCSs(AcadDocument doc) : base("AcDbUCSTable", doc)
        {
        }

        /// <summary>The axes point from the origin to the two given points.</summary>
        public AcadUCS Add(object origin, object xAxisPoint, object yAxisPoint, string name)
        {
            var o = Geo.P(origin);
            return Added(new AcadUCS(Doc, name, o, Geo.Unit(Geo.Sub(Geo.P(xAxisPoint), o)), Geo.Unit(Geo.Sub(Geo.P(yAxisPoint), o))));
        }
    }

    public class AcadUCS : AcadObject
    {
        double[] origin, xVector, yVector;

        internal AcadUCS(AcadDocument doc, string name, double[] origin, double[] xVector, double[] yVector) : base("AcDbUCSTableRecord", doc)
        {
            Name = name;
            this.origin = origin;
            this.xVector = xVector;
            this.yVector = yVector;
        }

        public string Name { get; set; }
        public object Origin { get => origin.Clone(); set => origin = Geo.P(value); }
        public object XVector { get => xVector.Clone(); set => xVector = Geo.P(value); }
        public object YVector { get => yVector.Clone(); set => yVector = Geo.P(value); }

        /// <summary>Columns: X, Y and Z = X x Y axes, then the origin.</summary>
        public object GetUCSMatrix()
        {
            var z = Geo.Cross(xVector, yVector);
            var m = Geo.Id();
            for (int i = 0; i < 3; i++)
            {
                m[i, 0] = xVector[i];
                m[i, 1] = yVector[i];
                m[i, 2] = z[i];
                m[i, 3] = origin[i];
            }
            return m;
        }
    }

    public class AcadLayouts : AcadTable<AcadLayout>
    {
        internal AcadLayouts(AcadDocument doc) : base("AcDbDictionary", doc)
        {
        }

        public AcadLayout Add(string name)
        {
            return Added(new AcadLayout(Doc, name));
        }
    }

    /// <summary>Paper and plot settings of a layout; sizes come from the media name, landscape in the paper units.</summary>
    public class AcadLayout : AcadObject
    {
        double numerator = 1, denominator = 1;

        internal AcadLayout(AcadDocument doc, string name) : base("AcDbLayout", doc)
        {
            Name = name;
        }

        public string Name { get; set; }
        public AcPlotPaperUnits PaperUnits { internal get; set; } = AcPlotPaperUnits.Millimeters;
        public AcPlotRotation PlotRotation { internal get; set; }
        public AcPlotScale StandardScale { internal get; set; } = AcPlotScale.ScaleToFit;
        public string ConfigName { get; set; } = "None";
        public string CanonicalMediaName { get; set; } = "A4";
        public string StyleSheet { get; set; } = "";
        /// <summary>
        /// Always (0, 0) and read-only here, unlike AutoCAD, where PlotOrigin can be set.
        /// </summary>
        public object PlotOrigin => new double[2];

        public void SetCustomScale(double numerator, double denominator)
        {
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public void GetCustomScale(out double numerator, out double denominator)
        {
            numerator = this.numerator;
            denominator = this.denominator;
        }

        /// <summary>
        /// Size of the media in the paper units: from a name that carries it as W_x_H_MM or
        /// W_x_H_Inches, else the ISO A size of the name (landscape); 0 x 0 for other names.
        /// </summary>
        public void GetPaperSize(out double width, out double height)
        {
            // AutoCAD takes the paper size from the configured plot device; this stub derives it
            // from the media name alone, so a name like 8.5_x_11_Inches read in millimetres gives
            // 215.9 x 279.4.
            double f = PaperUnits == AcPlotPaperUnits.Inches ? 1 / 25.4 : 1;
            width = height = 0;
            var size = Regex.Match(CanonicalMediaName, @"(\d+(?:\.\d+)?)_x_(\d+(?:\.\d+)?)_(MM|Inches)");
            var iso = Regex.Match(CanonicalMediaName, @"^A(\d+)$");
            if (size.Success)
            {
                f *= size.Groups[3].Value == "MM" ? 1 : 25.4;
                width = double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture);
                height = double.Parse(size.Groups[2].Value, CultureInfo.InvariantCulture);
            }
            else if (iso.Success)
            {
                width = 1189;
                height = 841;
                // Each step halves the longer side: A4 goes 1189 x 841, 841 x 594, 594 x 420, 420
                // x 297, 297 x 210, so 297 x 210 mm, about 11.69 x 8.27 in Inches; A0 stays 1189 x
                // 841.
                for (int i = int.Parse(iso.Groups[1].Value); i > 0; i--)
                {
                    double half = Math.Floor(width / 2);
                    width = height;
                    height = half;
                }
            }
            width *= f;
            height *= f;
        }

        public void GetPaperMargins(out object lowerLeft, out object upperRight)
        {
            // Both corners are always (0, 0) here; AutoCAD reports the unprintable margins of the
            // configured device.
            lowerLeft = new double[2];
            upperRight = new double[2];
        }
    }

    public class AcadLineTypes : AcadTable<AcadLineType>
    {
        internal AcadLineTypes(AcadDocument doc) : base("AcDbLinetypeTable", doc)
        {
        }

        public AcadLineType Add(string name)
        {
            return Added(new AcadLineType(Doc, name));
        }

        /// <summary>Adds the named linetype; the file is only recorded.</summary>
        public void Load(string name, string fileName)
        {
            // AutoCAD reads the linetype definition from the given .lin file; here no file is
            // opened, so a missing file or a name not in it goes unnoticed.
            Add(name).file = fileName;
        }
    }

    public class AcadLineType : AcadObject
    {
        internal string file;

        internal AcadLineType(AcadDocument doc, string name) : base("AcDbLinetypeTableRecord", doc)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class AcadSelectionSets : IEnumerable
    {
        readonly AcadDocument doc;
        internal readonly List<AcadSelectionSet> Items = new List<AcadSelectionSet>();

        internal AcadSelectionSets(AcadDocument doc)
        {
            this.doc = doc;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>
        /// A name already in use is added again here; AutoCAD throws when a selection set of that
        /// name exists.
        /// </summary>
        public AcadSelectionSet Add(string name)
        {
            var s = new AcadSelectionSet(doc, this, name);
            Items.Add(s);
            return s;
        }
    }

    /// <summary>A set of model space entities chosen by window, crossing, polygon, fence or rule.</summary>
    public class AcadSelectionSet : IEnumerable
    {
        readonly AcadDocument doc;
        readonly AcadSelectionSets owner;
        readonly List<AcadEntity> items = new List<AcadEntity>();

        internal AcadSelectionSet(AcadDocument doc, AcadSelectionSets owner, string name)
        {
            this.doc = doc;
            this.owner = owner;
            Name = name;
        }

        public string Name { get; }

        public IEnumerator GetEnumerator() { return items.Where(e => !e.Erased).GetEnumerator(); }

        public void Select(AcSelect mode, object point1, object point2, object filterType, object filterData)
        {
            var all = doc.ModelSpace.Items;
            IEnumerable<AcadEntity> found;
            switch (mode)
            {
                case AcSelect.Window:
                    // Window and Crossing test every model space entity's geometry whatever the
                    // view shows; AutoCAD finds only objects visible on screen.
                    var win = new Envelope(Geo.C(Geo.P(point1)), Geo.C(Geo.P(point2)));
                    found = all.Where(e => win.Contains(e.Geom(false).EnvelopeInternal));
                    break;
                case AcSelect.Crossing:
                    var box = Geo.Box(Geo.P(point1), Geo.P(point2));
                    found = all.Where(e => box.Intersects(e.Geom(false)));
                    break;
                case AcSelect.Previous:
                    found = doc.Previous.Where(e => !e.Erased);
                    break;
                case AcSelect.Last:
                    found = all.Skip(Math.Max(0, all.Count - 1));
                    break;
                case AcSelect.All:
                    found = all;
                    break;
                default:
                    throw new ArgumentException("Select takes window, crossing, previous, last or all; use SelectByPolygon for " + mode);
            }
            AddFiltered(found, filterType, filterData);
        }

        /// <summary>Points arrive flat (x,y,z,...).</summary>
        public void SelectByPolygon(AcSelect mode, object pointsList, object filterType, object filterData)
        {
            var pts = Geo.Pts(pointsList, 3);
            Geometry shape;
            if (mode == AcSelect.Fence)
            {
                shape = Geo.Line(pts);
            }
            else
            {
                shape = Geo.F.CreatePolygon(pts.Concat(new[] { pts[0] }).Select(Geo.C).ToArray());
            }
            var all = doc.ModelSpace.Items;
            AddFiltered(mode == AcSelect.WindowPolygon ? all.Where(e => shape.Covers(e.Geom(false))) : all.Where(e => shape.Intersects(e.Geom(false))), filterType, filterData);
        }

        /// <summary>Asks for the two corners of a window on the command line.</summary>
        public void SelectOnScreen(object filterType, object filterData)
        {
            // AutoCAD lets the user select interactively by any method; this stub only asks for
            // two window corners and does a window selection.
            var a = doc.Utility.GetPoint(null, "Select objects: first corner: ");
            var b = doc.Utility.GetPoint(a, "Specify opposite corner: ");
            Select(AcSelect.Window, a, b, filterType, filterData);
        }

        public void Highlight(bool highlightFlag) { items.ForEach(e => e.Highlight(highlightFlag)); }
        public void Clear() { items.Clear(); }

        public void Delete()
        {
            items.Clear();
            owner?.Items.Remove(this);
        }

        /// <summary>Adds the entities that pass the filter (code 0: ObjectName with or without "AcDb", 8: layer); becomes the previous selection.</summary>
        void AddFiltered(IEnumerable<AcadEntity> found, object filterType, object filterData)
        {
            var codes = filterType as Array;
            var values = filterData as Array;
            bool Pass(AcadEntity e)
            {
                // Only codes 0 and 8 are checked, by exact case-insensitive match, and any other
                // code lets every entity pass; AutoCAD filters on many group codes, with wildcards
                // in the values and logical operators.
                for (int i = 0; codes != null && i < codes.Length; i++)
                {
                    int code = Convert.ToInt32(codes.GetValue(i));
                    string v = Convert.ToString(values.GetValue(i));
                    if (code == 0 && !e.ObjectName.Equals(v, StringComparison.OrdinalIgnoreCase) && !e.ObjectName.Equals("AcDb" + v, StringComparison.OrdinalIgnoreCase) || code == 8 && !string.Equals(e.Layer, v, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
                return true;
            }
            items.AddRange(found.Where(Pass).Where(e => !items.Contains(e)).ToList());
            doc.Previous = items.ToList();
        }
    }

    /// <summary>A colour: by layer / by block, an index colour or RGB, with optional colour book names.</summary>
    public class AcadAcCmColor
    {
        static readonly int[] Aci = { 0, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF };
        AcColorMethod method = AcColorMethod.ByLayer;
        AcColor index = AcColor.ByLayer;

        public int Red { get; private set; }
        public int Green { get; private set; }
        public int Blue { get; private set; }
        public string ColorName { get; private set; } = "";
        public string BookName { get; private set; } = "";

        public AcColorMethod ColorMethod { internal get => method; set => method = value; }

        /// <summary>Sets the index and the method that goes with it; index colours 1 to 7 also set RGB.</summary>
        public AcColor ColorIndex
        {
            internal get => index;
            set
            {
                index = value;
                method = value == AcColor.ByLayer ? AcColorMethod.ByLayer : value == AcColor.ByBlock ? AcColorMethod.ByBlock : AcColorMethod.ByACI;
                // Only indexes 1 to 7 set Red, Green and Blue here, and other indexes keep the
                // previous values; AutoCAD gives the palette RGB of every index colour.
                if (value >= AcColor.Red && value <= AcColor.White)
                {
                    SetPackedRgb(Aci[(int)value]);
                }
            }
        }

        /// <summary>Packed: method in the high byte, then RGB (by RGB) or the index (otherwise).</summary>
        public int EntityColor
        {
            get => (int)method << 24 | (method == AcColorMethod.ByRGB ? Red << 16 | Green << 8 | Blue : (int)index);
            set
            {
                method = (AcColorMethod)(value >> 24 & 0xFF);
                if (method == AcColorMethod.ByRGB)
                {
                    SetPackedRgb(value & 0xFFFFFF);
                }
                else
                {
                    index = (AcColor)(value & 0xFFFF);
                }
            }
        }

        public void SetRGB(int red, int green, int blue)
        {
            method = AcColorMethod.ByRGB;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public void SetNames(string colorName, string bookName)
        {
            ColorName = colorName;
            BookName = bookName;
        }

        public void SetColorBookColor(string bookName, string colorName)
        {
            // Only the names are stored here; AutoCAD looks the colour up in the book and sets it,
            // whereas here the method and RGB stay unchanged.
            SetNames(colorName, bookName);
        }

        /// <summary>Back to the default: by layer, no names.</summary>
        public void Delete()
        {
            method = AcColorMethod.ByLayer;
            index = AcColor.ByLayer;
            SetPackedRgb(0);
            SetNames("", "");
        }

        internal AcadAcCmColor Clone() { return (AcadAcCmColor)MemberwiseClone(); }

        void SetPackedRgb(int v)
        {
            Red = v >> 16 & 0xFF;
            Green = v >> 8 & 0xFF;
            Blue = v & 0xFF;
        }
    }

    public class AcadPreferences
    {
        internal AcadPreferences(AcadApplication app)
        {
            Application = app;
        }

        public AcadApplication Application { get; }
        /// <summary>
        /// Only these four groups exist here; AutoCAD's Preferences also has Files, OpenSave,
        /// Output, Drafting and Profiles.
        /// </summary>
        public AcadPreferencesSelection Selection { get; } = new AcadPreferencesSelection();
        public AcadPreferencesSystem System { get; } = new AcadPreferencesSystem();
        public AcadPreferencesUser User { get; } = new AcadPreferencesUser();
        public AcadPreferencesDisplay Display { get; } = new AcadPreferencesDisplay();
    }
}
