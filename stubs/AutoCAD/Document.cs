// Stand-in for the CAD system's COM API: the application, its documents, a document's user-input
// utility and the preference pages. No drawing file is read or written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public interface IAcadApplication
    {
        AcadDocument ActiveDocument { get; }
        AcadDocuments Documents { get; }
        AcadPreferences Preferences { get; }
        void Update();
        void ZoomExtents();
        void ZoomWindow(object lowerLeft, object upperRight);
        void ZoomPrevious();
    }

    /// <summary>The one application of the process (see ApplicationServices.Application.AcadApplication).</summary>
    public class AcadApplication : IAcadApplication
    {
        internal int drawings;

        internal AcadApplication()
        {
            Preferences = new AcadPreferences(this);
            Documents = new AcadDocuments(this);
            Documents.Add("");
        }

        public AcadDocument ActiveDocument { get; internal set; }
        public AcadDocuments Documents { get; }
        public AcadPreferences Preferences { get; }

        public void Update() { ActiveDocument.Regen(AcRegenType.ActiveViewport); }

        /// <summary>Zooms the active document to the envelope of its model space (infinite lines left out).</summary>
        public void ZoomExtents()
        {
            var env = new NetTopologySuite.Geometries.Envelope();
            foreach (var e in ActiveDocument.ModelSpace.Items.Where(e => !(e is AcadRay) && !(e is AcadXline)))
            {
                env.ExpandToInclude(e.Geom(false).EnvelopeInternal);
            }
            if (!env.IsNull)
            {
                ActiveDocument.Zoom(new[] { env.MinX, env.MinY, 0 }, new[] { env.MaxX, env.MaxY, 0 });
            }
        }

        public void ZoomWindow(object lowerLeft, object upperRight) { ActiveDocument.Zoom(Geo.P(lowerLeft), Geo.P(upperRight)); }

        public void ZoomPrevious()
        {
            var d = ActiveDocument;
            if (d.views.Count > 0)
            {
                var v = d.views.Pop();
                d.vars["VIEWCTR"] = v[0];
                d.vars["VIEWSIZE"] = v[1];
            }
        }
    }

    public class AcadDocuments : IEnumerable
    {
        readonly AcadApplication app;
        internal readonly List<AcadDocument> Items = new List<AcadDocument>();

        internal AcadDocuments(AcadApplication app)
        {
            this.app = app;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>Creates a new drawing from the template and makes it the active one.</summary>
        public AcadDocument Add(object templateName)
        {
            var d = new AcadDocument(app, "Drawing" + ++app.drawings + ".dwg", "");
            d.template = Convert.ToString(templateName);
            Items.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        public void Close()
        {
            foreach (var d in Items.ToList())
            {
                d.Close(false, null);
            }
        }
    }

    public class AcadDocument
    {
        readonly AcadApplication app;
        internal readonly Dictionary<string, AcadObject> Objects = new Dictionary<string, AcadObject>();
        internal readonly Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal readonly Stack<object[]> views = new Stack<object[]>();
        internal List<AcadEntity> Previous = new List<AcadEntity>();
        internal string template = "";
        internal object password;
        internal int Regens, undoDepth;
        int lastHandle = 0x1F;
        AcadSelectionSet activeSelectionSet;

        internal AcadDocument(AcadApplication app, string name, string path)
        {
            this.app = app;
            Name = name;
            Path = path;
            Managed = new Document(this);
            Utility = new AcadUtility(this);
            ModelSpace = new AcadModelSpace(this);
            PaperSpace = new AcadPaperSpace(this);
            Blocks = new AcadBlocks(this);
            Groups = new AcadGroups(this);
            Linetypes = new AcadLineTypes(this);
            foreach (var n in new[] { "ByBlock", "ByLayer", "Continuous" })
            {
                Linetypes.Add(n);
            }
            TextStyles = new AcadTextStyles(this);
            TextStyles.Add("Standard");
            DimStyles = new AcadDimStyles(this);
            ActiveDimStyle = DimStyles.Add("Standard");
            UserCoordinateSystems = new AcadUCSs(this);
            ActiveUCS = new AcadUCS(this, "World", new double[3], new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 });
            Layouts = new AcadLayouts(this);
            ActiveLayout = Layouts.Add("Model");
            Layouts.Add("Layout1");
            SelectionSets = new AcadSelectionSets(this);
            var defaults = new object[]
            {
                "CLAYER", "0", "CMDECHO", 1, "FILEDIA", 1, "OSMODE", 0, "TILEMODE", 1, "LUNITS", 2, "LUPREC", 4,
                "AUNITS", 0, "AUPREC", 0, "TEXTSIZE", 2.5, "VIEWCTR", new[] { 210.0, 148.5, 0 }, "VIEWSIZE", 297.0,
            };
            for (int i = 0; i < defaults.Length; i += 2)
            {
                vars[(string)defaults[i]] = defaults[i + 1];
            }
            Saved = true;
        }

        /// <summary>The managed document that goes with this one.</summary>
        internal readonly Document Managed;

        public AcadModelSpace ModelSpace { get; }
        public AcadPaperSpace PaperSpace { get; }
        public AcadBlocks Blocks { get; }
        public AcadGroups Groups { get; }
        public AcadLineTypes Linetypes { get; }
        public AcadTextStyles TextStyles { get; }
        public AcadDimStyles DimStyles { get; }
        public AcadUCSs UserCoordinateSystems { get; }
        public AcadLayouts Layouts { get; }
        public AcadSelectionSets SelectionSets { get; }
        public AcadUtility Utility { get; }
        public AcadDimStyle ActiveDimStyle { get; set; }
        public AcadUCS ActiveUCS { get; set; }
        public AcadLayout ActiveLayout { get; set; }
        public bool ObjectSnapMode { get; set; }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public string FullName => System.IO.Path.Combine(Path, Name);
        public bool ReadOnly { get; private set; }
        public bool Saved { get; internal set; }
        public bool Active => app.ActiveDocument == this;

        /// <summary>Model or paper space, kept as the TILEMODE variable (1 model, 0 paper).</summary>
        public AcActiveSpace ActiveSpace { set => vars["TILEMODE"] = (int)value; }

        /// <summary>The document's own set, outside SelectionSets.</summary>
        public AcadSelectionSet ActiveSelectionSet => activeSelectionSet ?? (activeSelectionSet = new AcadSelectionSet(this, null, "ActiveSelectionSet"));

        public object GetVariable(string name)
        {
            if (string.Equals(name, "DWGNAME", StringComparison.OrdinalIgnoreCase))
            {
                return Name;
            }
            if (string.Equals(name, "DWGPREFIX", StringComparison.OrdinalIgnoreCase))
            {
                return Path;
            }
            return vars.TryGetValue(name, out var v) ? v : throw new ArgumentException("Unknown system variable " + name);
        }

        /// <summary>
        /// Any name and any value are stored with no check of name, type, range or read-only
        /// status, unlike AutoCAD, which rejects unknown or read-only system variables; a stored
        /// DWGNAME or DWGPREFIX is never returned, since GetVariable answers those from Name and
        /// Path.
        /// </summary>
        public void SetVariable(string name, object value) { vars[name] = value; }

        /// <summary>The command line: runs the commands in the string, the rest answering their prompts.</summary>
        public void SendCommand(string command) { CommandLine.Send(this, command); }

        /// <summary>
        /// Undo marks here only raise and lower a depth counter and group nothing, unlike AutoCAD,
        /// where the commands between the marks are undone as one step.
        /// </summary>
        public void StartUndoMark() { undoDepth++; }
        public void EndUndoMark() { undoDepth = Math.Max(0, undoDepth - 1); }
        /// <summary>
        /// Regeneration here only counts the call; the viewport choice is ignored and nothing is
        /// redrawn, unlike AutoCAD, which regenerates the drawing.
        /// </summary>
        public void Regen(AcRegenType whichViewports) { Regens++; }

        public object HandleToObject(string handle)
        {
            return Objects.TryGetValue(handle.ToUpperInvariant(), out var o) ? o : throw new ArgumentException("No object with handle " + handle);
        }

        /// <summary>A new drawing, added to the documents and made active.</summary>
        public AcadDocument New(string templateFileName) { return app.Documents.Add(templateFileName); }

        /// <summary>A new (empty) drawing named after the file, added to the documents and made active.</summary>
        public AcadDocument Open(string fullName, object password)
        {
            var full = System.IO.Path.GetFullPath(fullName);
            var d = new AcadDocument(app, System.IO.Path.GetFileName(full), System.IO.Path.GetDirectoryName(full));
            d.password = password;
            app.Documents.Items.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        public void Save() { Saved = true; }

        public void SaveAs(string fullFileName, object saveAsType, object securityParams)
        {
            var full = System.IO.Path.GetFullPath(fullFileName);
            Name = System.IO.Path.GetFileName(full);
            Path = System.IO.Path.GetDirectoryName(full);
            ReadOnly = false;
            Saved = true;
        }

        /// <summary>Saves first when saveChanges is true (under fileName if given); the first remaining document becomes active.</summary>
        public void Close(object saveChanges, object fileName)
        {
            if (saveChanges is bool save && save)
            {
                if (fileName is string f && f.Length > 0)
                {
                    SaveAs(f, null, null);
                }
                else
                {
                    Save();
                }
            }
            app.Documents.Items.Remove(this);
            if (app.ActiveDocument == this)
            {
                app.ActiveDocument = app.Documents.Items.FirstOrDefault();
            }
        }

        /// <summary>Writes a listing of the set (one "ObjectName Handle" line per entity).</summary>
        public void Wblock(string fileName, AcadSelectionSet selectionSet) { WriteListing(fileName, selectionSet); }

        /// <summary>As Wblock, to the file name with the extension; no set means all of model space.</summary>
        public void Export(string fileName, string extension, AcadSelectionSet selectionSet)
        {
            WriteListing(System.IO.Path.ChangeExtension(fileName, extension), selectionSet);
        }

        void WriteListing(string file, AcadSelectionSet set)
        {
            var items = set != null ? set.Cast<AcadEntity>() : ModelSpace.Items;
            File.WriteAllLines(file, items.Select(e => e.ObjectName + " " + e.Handle));
        }

        internal string NewHandle(AcadObject o)
        {
            var h = (++lastHandle).ToString("X");
            Objects[h] = o;
            Saved = false;
            return h;
        }

        /// <summary>Stores the view window as VIEWCTR / VIEWSIZE, keeping the last one for ZoomPrevious.</summary>
        internal void Zoom(double[] a, double[] b)
        {
            views.Push(new[] { vars["VIEWCTR"], vars["VIEWSIZE"] });
            vars["VIEWCTR"] = new[] { (a[0] + b[0]) / 2, (a[1] + b[1]) / 2, 0 };
            vars["VIEWSIZE"] = Math.Abs(b[1] - a[1]);
        }
    }

    /// <summary>User input of a document: prompts answered from the command line (see CommandLine).</summary>
    public class AcadUtility
    {
        readonly AcadDocument doc;
        string[] keywords = new string[0];
        string lastInput = "";

        internal AcadUtility(AcadDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>Keywords (space separated) for GetKeyword; the bits are not used here.</summary>
        public void InitializeUserInput(int bits, object keyWordList)
        {
            // The keywords stay in force until the next call replaces them, unlike AutoCAD, where
            // InitializeUserInput affects only the next Get call; the bits that in AutoCAD refuse
            // empty (1), zero (2) or negative (4) answers are not enforced by any Get method here.
            keywords = Convert.ToString(keyWordList).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Prompt(string message) { Console.Write(message); }
        public string GetInput() { return lastInput; }

        public string GetString(int hasSpaces, object prompt) { return Ask(prompt, hasSpaces != 0); }

        /// <summary>An answer matches a keyword by prefix, case-insensitively; empty input gives "".</summary>
        public string GetKeyword(object prompt)
        {
            while (true)
            {
                var a = Ask(prompt, false);
                var k = a.Length == 0 ? "" : keywords.FirstOrDefault(w => w.StartsWith(a, StringComparison.OrdinalIgnoreCase));
                if (k != null)
                {
                    lastInput = k;
                    return k;
                }
                Console.WriteLine("Invalid option keyword.");
            }
        }

        /// <summary>
        /// Keywords are not recognised by the numeric, point and entity prompts here: a keyword
        /// answer fails to parse and the question is asked again, unlike AutoCAD, where a keyword
        /// raises an error and GetInput returns it.
        /// </summary>
        public int GetInteger(object prompt) { return Parse(prompt, s => int.Parse(s, CultureInfo.InvariantCulture), "Requires an integer value."); }
        public double GetReal(object prompt) { return Parse(prompt, Num, "Requires numeric value."); }

        /// <summary>Answer "x,y[,z]" in world coordinates.</summary>
        public object GetPoint(object point, object prompt) { return Parse(prompt, Pt, "Invalid point."); }

        /// <summary>A number, or a point whose distance from the base point is taken.</summary>
        public double GetDistance(object point, object prompt)
        {
            return Parse(prompt, s => s.Contains(",") ? Geo.Len(Geo.Sub(Pt(s), Geo.P(point))) : Num(s), "Requires numeric distance or two points.");
        }

        /// <summary>Degrees, or a point whose direction from the base point is taken; returns radians.</summary>
        public double GetAngle(object point, object prompt)
        {
            return Parse(prompt, s => s.Contains(",") ? Geo.Angle(Geo.P(point), Pt(s)) : Geo.Norm(Num(s) * Math.PI / 180), "Requires valid numeric angle or second point.");
        }

        /// <summary>The answer is the handle of an entity; the picked point is the centre of its box.</summary>
        public void GetEntity(out object pickedObject, out object pickPoint, object prompt)
        {
            var e = Parse(prompt, s => (AcadEntity)doc.HandleToObject(s), "No object with that handle.");
            e.GetBoundingBox(out var a, out var b);
            pickedObject = e;
            pickPoint = Geo.Add((double[])a, (double[])b).Select(v => v / 2).ToArray();
        }

        /// <summary>World, UCS (the active UCS) and the others taken as world; displacement moves vectors only.</summary>
        public object TranslateCoordinates(object point, AcCoordinateSystem fromCoordSystem, AcCoordinateSystem toCoordSystem, int displacement, object ocsNormal)
        {
            // The ocsNormal argument is ignored, so the OCS is treated as world like the other
            // unhandled systems.
            var p = Geo.P(point);
            var m = (double[,])doc.ActiveUCS.GetUCSMatrix();
            double w = displacement != 0 ? 0 : 1;
            if (fromCoordSystem == AcCoordinateSystem.UCS)
            {
                p = Geo.X(m, p, w);
            }
            if (toCoordSystem == AcCoordinateSystem.UCS)
            {
                var d = Geo.V(p[0] - w * m[0, 3], p[1] - w * m[1, 3], p[2] - w * m[2, 3]);
                p = Enumerable.Range(0, 3).Select(j => m[0, j] * d[0] + m[1, j] * d[1] + m[2, j] * d[2]).ToArray();
            }
            return p;
        }

        /// <summary>Degrees, degrees/minutes/seconds ("12d30'15\""), grads ("g") or radians ("r") to the precision.</summary>
        public string AngleToString(double angle, AcAngleUnits unit, int precision)
        {
            var c = CultureInfo.InvariantCulture;
            string f = "F" + precision;
            switch (unit)
            {
                case AcAngleUnits.Grads:
                    return (angle * 200 / Math.PI).ToString(f, c) + "g";
                case AcAngleUnits.Radians:
                    return angle.ToString(f, c) + "r";
                case AcAngleUnits.DegreeMinuteSeconds:
                    double deg = Math.Abs(angle) * 180 / Math.PI;
                    int d = (int)deg, m = (int)((deg - d) * 60);
                    double s = ((deg - d) * 60 - m) * 60;
                    string sign = angle < 0 ? "-" : "";
                    return precision == 0 ? sign + Math.Round(deg) + "d"
                        : precision <= 2 ? sign + d + "d" + Math.Round((deg - d) * 60) + "'"
                        : sign + d + "d" + m + "'" + s.ToString("F" + (precision - 4 > 0 ? precision - 4 : 0), c) + "\"";
                // Surveyor's units also end up here and come out as plain decimal degrees, unlike
                // AutoCAD, which writes them as bearings.
                default:
                    return (angle * 180 / Math.PI).ToString(f, c);
            }
        }

        string Ask(object prompt, bool spaces)
        {
            lastInput = CommandLine.ReadAnswer(Convert.ToString(prompt), spaces);
            return lastInput;
        }

        /// <summary>Asks until the answer parses.</summary>
        T Parse<T>(object prompt, Func<string, T> parse, string error)
        {
            while (true)
            {
                var a = Ask(prompt, false);
                try
                {
                    return parse(a.Trim());
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    Console.WriteLine(error);
                }
            }
        }

        static double Num(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }
        static double[] Pt(string s) { return Geo.P(s.Split(',').Select(Num).ToArray()); }
    }

    public class AcadPreferencesSelection
    {
        public bool PickGroup { get; set; } = true;
    }

    public class AcadPreferencesSystem
    {
        public bool ShowWarningMessages { get; set; } = true;
    }

    public class AcadPreferencesUser
    {
        public AcKeyboardPriority KeyboardPriority { internal get; set; } = AcKeyboardPriority.KeyboardRunningObjSnap;
    }

    public class AcadPreferencesDisplay
    {
        public bool LayoutCreateViewport { get; set; } = true;
    }
}
