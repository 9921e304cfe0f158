// Stand-in for the CAD system's COM API: drawing objects and entities. Each entity keeps its
// defining points; every transform goes through one 4x4 matrix; kernel work goes to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;

namespace Autodesk.AutoCAD.Interop.Common
{
    public interface IAcadObject
    {
        string Handle { get; }
        string ObjectName { get; }
    }

    public interface IAcadEntity : IAcadObject
    {
        string Linetype { get; set; }
        string Layer { get; set; }
        double LinetypeScale { get; set; }
        AcadAcCmColor TrueColor { get; set; }
        AcColor color { set; }
        void Update();
        void Delete();
        void Highlight(bool highlightFlag);
        void Move(object fromPoint, object toPoint);
        void GetBoundingBox(out object minPoint, out object maxPoint);
        object Copy();
        void Rotate(object basePoint, double rotationAngle);
        void Rotate3D(object point1, object point2, double rotationAngle);
        object Mirror(object point1, object point2);
        object Mirror3D(object point1, object point2, object point3);
        void ScaleEntity(object basePoint, double scaleFactor);
        void TransformBy(object transformationMatrix);
        object ArrayRectangular(int rows, int columns, int levels, double distRows, double distColumns, double distLevels);
        object IntersectWith(object intersectObject, AcExtendOption option);
    }

    /// <summary>Any object of a drawing: a handle unique in its document and a class name.</summary>
    public class AcadObject : IAcadObject
    {
        internal AcadDocument Doc;

        internal AcadObject(string objectName, AcadDocument doc = null)
        {
            ObjectName = objectName;
            if (doc != null)
            {
                Register(doc);
            }
        }

        public string Handle { get; private set; }
        public string ObjectName { get; }

        internal void Register(AcadDocument doc)
        {
            Doc = doc;
            Handle = doc.NewHandle(this);
        }
    }

    public class AcadEntity : AcadObject, IAcadEntity
    {
        internal List<double[]> P = new List<double[]>();
        internal double[] N = { 0, 0, 1 };
        /// <summary>Bulges and the closed flag of polylines.</summary>
        internal List<double> B;
        internal bool closed;
        internal AcadBlock Owner;
        internal bool Erased, Highlighted;
        internal AcadAcCmColor trueColor = new AcadAcCmColor();

        internal AcadEntity(string objectName) : base(objectName)
        {
        }

        /// <summary>
        /// Any string is accepted here. In AutoCAD, setting Layer to a name that is not in the
        /// drawing's layer table raises an error.
        /// </summary>
        public string Layer { get; set; } = "0";
        /// <summary>
        /// Any string is accepted here. In AutoCAD, the linetype must already be loaded in the
        /// drawing, or setting it raises an error.
        /// </summary>
        public string Linetype { get; set; } = "ByLayer";
        public double LinetypeScale { get; set; } = 1;
        public AcadAcCmColor TrueColor { get => trueColor.Clone(); set => trueColor = value.Clone(); }
        public AcColor color { set => trueColor.ColorIndex = value; }

        /// <summary>
        /// This only adds one to the document's Regens counter, and nothing is redrawn. In AutoCAD,
        /// Update regenerates the entity on screen.
        /// </summary>
        public void Update() { Doc.Regens++; }
        /// <summary>
        /// This only stores the flag, which the Highlighted field then shows. In AutoCAD, the
        /// entity is also highlighted in the drawing window.
        /// </summary>
        public void Highlight(bool highlightFlag) { Highlighted = highlightFlag; }

        public void Delete()
        {
            Owner.Items.Remove(this);
            Doc.Objects.Remove(Handle);
            Doc.Saved = false;
            Erased = true;
        }

        public void Move(object fromPoint, object toPoint) { Transform(Geo.Move(Geo.Sub(Geo.P(toPoint), Geo.P(fromPoint)))); }
        public void Rotate(object basePoint, double rotationAngle) { Transform(Geo.Rotate(Geo.P(basePoint), Geo.V(0, 0, 1), rotationAngle)); }
        public void ScaleEntity(object basePoint, double scaleFactor) { Transform(Geo.Scale(Geo.P(basePoint), scaleFactor)); }
        public void TransformBy(object transformationMatrix) { Transform(Geo.Matrix(transformationMatrix)); }
        public object Copy() { return TransformedCopy(Geo.Id()); }

        public void Rotate3D(object point1, object point2, double rotationAngle)
        {
            var a = Geo.P(point1);
            Transform(Geo.Rotate(a, Geo.Sub(Geo.P(point2), a), rotationAngle));
        }

        public object Mirror(object point1, object point2)
        {
            var a = Geo.P(point1);
            return TransformedCopy(Geo.Mirror(a, Geo.Cross(Geo.Sub(Geo.P(point2), a), Geo.V(0, 0, 1))));
        }

        public object Mirror3D(object point1, object point2, object point3)
        {
            var a = Geo.P(point1);
            return TransformedCopy(Geo.Mirror(a, Geo.Cross(Geo.Sub(Geo.P(point2), a), Geo.Sub(Geo.P(point3), a))));
        }

        public object ArrayRectangular(int rows, int columns, int levels, double distRows, double distColumns, double distLevels)
        {
            var copies = new List<object>();
            for (int l = 0; l < levels; l++)
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        if (l + r + c > 0)
                            copies.Add(TransformedCopy(Geo.Move(Geo.V(c * distColumns, r * distRows, l * distLevels))));
            return copies.ToArray();
        }

        public void GetBoundingBox(out object minPoint, out object maxPoint)
        {
            var g = Geom(false);
            if (g.IsEmpty)
            {
                g = Geo.Line(P);
            }
            var e = g.EnvelopeInternal;
            var z = g.Coordinates.Select(c => double.IsNaN(c.Z) ? 0 : c.Z).ToList();
            minPoint = Geo.V(e.MinX, e.MinY, z.Min());
            maxPoint = Geo.V(e.MaxX, e.MaxY, z.Max());
        }

        public object IntersectWith(object intersectObject, AcExtendOption option)
        {
            // The intersection is computed by NTS on the XY coordinates, so two entities at
            // different Z values can still meet here. In AutoCAD, IntersectWith finds
            // intersections in 3D space.
            bool extThis = option == AcExtendOption.ExtendThisEntity || option == AcExtendOption.ExtendBoth;
            bool extOther = option == AcExtendOption.ExtendOtherEntity || option == AcExtendOption.ExtendBoth;
            var a = Geo.Boundary(Geom(extThis));
            var b = Geo.Boundary(((AcadEntity)intersectObject).Geom(extOther));
            return Geo.FlatOf(a.Intersection(b));
        }

        /// <summary>The entity as an NTS geometry; extend makes lines infinite and arcs full circles.</summary>
        internal virtual Geometry Geom(bool extend)
        {
            return B != null ? Geo.Line(Geo.Expand(P, B, closed)) : Geo.Line(P);
        }

        /// <summary>Applies the matrix to the defining points and the normal; types add radii, angles, heights.</summary>
        internal virtual void TransformPoints(double[,] m)
        {
            P = P.Select(p => Geo.X(m, p)).ToList();
            N = Geo.Unit(Geo.X(m, N, 0));
            if (B != null && Geo.Det(m) < 0)
            {
                B = B.Select(b => -b).ToList();
            }
        }

        internal virtual AcadEntity Clone()
        {
            var c = (AcadEntity)MemberwiseClone();
            c.P = P.Select(p => (double[])p.Clone()).ToList();
            c.B = B?.ToList();
            return c;
        }

        void Transform(double[,] m)
        {
            TransformPoints(m);
            if (Doc != null)
            {
                Doc.Saved = false;
            }
        }

        AcadEntity TransformedCopy(double[,] m)
        {
            var c = Clone();
            c.TransformPoints(m);
            return Owner != null ? Owner.Append(c) : c;
        }

        /// <summary>A new entity made from this one: same layer, linetype and colour, added to the owner.</summary>
        internal T Piece<T>(T e) where T : AcadEntity
        {
            e.Layer = Layer;
            e.Linetype = Linetype;
            e.LinetypeScale = LinetypeScale;
            e.trueColor = trueColor.Clone();
            return Owner != null ? Owner.Append(e) : e;
        }

        // ---- shared work of the three polyline types ----
        internal double PolyArea => Geo.Area(P, closed ? B : B.Take(Math.Max(0, P.Count - 1)).ToList());

        internal object PolyExplode()
        {
            var pieces = new List<object>();
            int n = closed ? P.Count : P.Count - 1;
            for (int i = 0; i < n; i++)
            {
                var p1 = P[i];
                var p2 = P[(i + 1) % P.Count];
                if (B[i] == 0)
                {
                    pieces.Add(Piece(new AcadLine(p1, p2)));
                    continue;
                }
                var c = Geo.BulgeCentre(p1, p2, B[i], out double sw);
                double r = Geo.Len(Geo.Sub(p1, c)), a1 = Geo.Angle(c, p1), a2 = Geo.Angle(c, p2);
                pieces.Add(Piece(sw > 0 ? new AcadArc(c, r, a1, a2) : new AcadArc(c, r, a2, a1)));
            }
            return pieces.ToArray();
        }

        /// <summary>Closed: the buffer's rings (outwards for a positive distance); open: NTS offset curve (left side positive).</summary>
        internal object PolyOffset(double distance)
        {
            var g = Geom(false);
            double z = P.Count > 0 ? P[0][2] : 0;
            var rings = new List<LineString>();
            if (closed)
            {
                var buf = Geo.F.CreatePolygon(g.Coordinates).Buffer(distance, new BufferParameters { JoinStyle = JoinStyle.Mitre, MitreLimit = 10 });
                foreach (var poly in Enumerable.Range(0, buf.NumGeometries).Select(i => (Polygon)buf.GetGeometryN(i)).Where(p => !p.IsEmpty))
                {
                    rings.Add(poly.Shell);
                    rings.AddRange(poly.Holes);
                }
            }
            else
            {
                var curve = OffsetCurve.GetCurve(g, distance);
                rings.AddRange(Enumerable.Range(0, curve.NumGeometries).Select(i => curve.GetGeometryN(i)).OfType<LineString>());
            }
            var result = new List<object>();
            foreach (var ring in rings)
            {
                var c = Clone();
                var pts = ring.Coordinates.Select(p => Geo.V(p.X, p.Y, z)).ToList();
                if (closed)
                {
                    pts.RemoveAt(pts.Count - 1);
                }
                c.P = pts;
                // Every offset piece gets zero bulges, so the result is built only from straight
                // segments that NTS produced. In AutoCAD, an offset polyline keeps its arc
                // segments as bulges.
                c.B = pts.Select(p => 0.0).ToList();
                result.Add(Owner != null ? Owner.Append(c) : c);
            }
            return result.ToArray();
        }

        internal double Elev
        {
            get => P.Count > 0 ? P[0][2] : 0;
            set => P.ForEach(p => p[2] = value);
        }
    }

    public class AcadLine : AcadEntity
    {
        internal AcadLine(double[] a, double[] b) : base("AcDbLine")
        {
            P.Add(a);
            P.Add(b);
        }

        public object StartPoint { get => P[0].Clone(); set => P[0] = Geo.P(value); }
        public object EndPoint { get => P[1].Clone(); set => P[1] = Geo.P(value); }
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }

        internal override Geometry Geom(bool extend)
        {
            if (!extend)
            {
                return base.Geom(false);
            }
            var d = Geo.Unit(Geo.Sub(P[1], P[0]));
            return Geo.Line(new[] { Geo.Add(P[0], d, -Geo.Big), Geo.Add(P[0], d, Geo.Big) });
        }
    }

    public class AcadCircle : AcadEntity
    {
        internal double r;

        internal AcadCircle(double[] center, double radius) : base("AcDbCircle")
        {
            P.Add(center);
            r = radius;
        }

        public object Center { get => P[0].Clone(); set => P[0] = Geo.P(value); }
        public double Diameter { get => 2 * r; set => r = value / 2; }
        public double Area { get => Math.PI * r * r; set => r = Math.Sqrt(value / Math.PI); }
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }

        internal override Geometry Geom(bool extend) { return Geo.Line(Geo.Arc(P[0], r, 0, 2 * Math.PI)); }

        internal override void TransformPoints(double[,] m)
        {
            base.TransformPoints(m);
            r *= Geo.ScaleOf(m);
        }
    }

    public class AcadArc : AcadEntity
    {
        internal double r, a0, a1;

        internal AcadArc(double[] center, double radius, double startAngle, double endAngle) : base("AcDbArc")
        {
            P.Add(center);
            r = radius;
            a0 = Geo.Norm(startAngle);
            a1 = Geo.Norm(endAngle);
        }

        public object Center { get => P[0].Clone(); set => P[0] = Geo.P(value); }
        public double Radius { get => r; set => r = value; }
        public double StartAngle { get => a0; set => a0 = Geo.Norm(value); }
        public double EndAngle { get => a1; set => a1 = Geo.Norm(value); }
        public object StartPoint => Geo.Polar(P[0], r, a0);
        public object EndPoint => Geo.Polar(P[0], r, a1);
        public double ArcLength => r * Sweep;
        /// <summary>Area between the arc and its chord.</summary>
        public double Area => r * r / 2 * (Sweep - Math.Sin(Sweep));
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }

        double Sweep
        {
            get
            {
                double s = Geo.Norm(a1 - a0);
                return s == 0 ? 2 * Math.PI : s;
            }
        }

        internal override Geometry Geom(bool extend) { return Geo.Line(Geo.Arc(P[0], r, a0, extend ? 2 * Math.PI : Sweep)); }

        internal override void TransformPoints(double[,] m)
        {
            var s = Geo.X(m, (double[])StartPoint);
            var e = Geo.X(m, (double[])EndPoint);
            bool flip = Geo.Det(m) < 0;
            base.TransformPoints(m);
            r *= Geo.ScaleOf(m);
            a0 = Geo.Angle(P[0], flip ? e : s);
            a1 = Geo.Angle(P[0], flip ? s : e);
        }
    }

    /// <summary>Multiline: its vertices only.</summary>
    public class AcadMLine : AcadEntity
    {
        internal AcadMLine(object vertices) : base("AcDbMline")
        {
            P = Geo.Pts(vertices, 3);
        }

        public object Coordinates { get => Geo.Flat(P, 3); set => P = Geo.Pts(value, 3); }
    }

    public class AcadPolyline : AcadEntity
    {
        internal AcadPolyline(object vertices) : base("AcDb2dPolyline")
        {
            Coordinates = vertices;
        }

        public bool Closed { get => closed; set => closed = value; }
        public object Coordinates { get => Geo.Flat(P, 3); set { P = Geo.Pts(value, 3); B = P.Select(p => 0.0).ToList(); } }
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }
        public double Elevation { get => Elev; set => Elev = value; }
        public double Area => PolyArea;
        public double GetBulge(int index) { return B[index]; }
        public void SetBulge(int index, double bulge) { B[index] = bulge; }
        public object Offset(double distance) { return PolyOffset(distance); }
        public object Explode() { return PolyExplode(); }

        public void AppendVertex(object vertex)
        {
            P.Add(Geo.P(vertex));
            B.Add(0);
        }
    }

    public class Acad3DPolyline : AcadEntity
    {
        internal Acad3DPolyline(object vertices) : base("AcDb3dPolyline")
        {
            Coordinates = vertices;
        }

        public bool Closed { get => closed; set => closed = value; }
        public object Coordinates { get => Geo.Flat(P, 3); set { P = Geo.Pts(value, 3); B = P.Select(p => 0.0).ToList(); } }
        public object Explode() { return PolyExplode(); }

        public void AppendVertex(object vertex)
        {
            P.Add(Geo.P(vertex));
            B.Add(0);
        }
    }

    /// <summary>Light-weight polyline: 2D vertices at one elevation.</summary>
    public class AcadLWPolyline : AcadEntity
    {
        internal AcadLWPolyline(object vertices) : base("AcDbPolyline")
        {
            Coordinates = vertices;
        }

        public bool Closed { get => closed; set => closed = value; }
        public object Coordinates { get => Geo.Flat(P, 2); set { P = Geo.Pts(value, 2, Elev); B = P.Select(p => 0.0).ToList(); } }
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }
        public double Elevation { get => Elev; set => Elev = value; }
        public double Area => PolyArea;
        public double GetBulge(int index) { return B[index]; }
        public void SetBulge(int index, double bulge) { B[index] = bulge; }
        public object Offset(double distance) { return PolyOffset(distance); }
        public object Explode() { return PolyExplode(); }

        public void AddVertex(int index, object vertex)
        {
            var p = Geo.P(vertex);
            p[2] = Elev;
            P.Insert(index, p);
            B.Insert(index, 0);
        }
    }

    /// <summary>Polygon mesh of M by N vertices.</summary>
    public class AcadPolygonMesh : AcadEntity
    {
        readonly int m, n;

        internal AcadPolygonMesh(int m, int n, object points) : base("AcDbPolygonMesh")
        {
            this.m = m;
            this.n = n;
            P = Geo.Pts(points, 3);
        }

        /// <summary>The mesh edges: its rows and columns of vertices.</summary>
        internal override Geometry Geom(bool extend)
        {
            var lines = Enumerable.Range(0, m).Select(i => P.Skip(i * n).Take(n).ToList())
                .Concat(Enumerable.Range(0, n).Select(j => Enumerable.Range(0, m).Select(i => P[i * n + j]).ToList()));
            return Geo.F.BuildGeometry(lines.Select(l => Geo.Line(l)).ToList());
        }
    }

    public class AcadText : AcadEntity
    {
        internal string text;
        internal double height;

        internal AcadText(string text, double[] insertion, double height) : base("AcDbText")
        {
            this.text = text;
            this.height = height;
            P.Add(insertion);
            P.Add((double[])insertion.Clone());
        }

        /// <summary>
        /// The getter is internal, so callers outside this assembly can set Alignment but cannot
        /// read it back. In AutoCAD, Alignment can be both read and written. The geometry and the
        /// bounding box ignore it.
        /// </summary>
        public AcAlignment Alignment { internal get; set; }
        public object TextAlignmentPoint { get => P[1].Clone(); set => P[1] = Geo.P(value); }
        public string StyleName { get; set; } = "Standard";
        public double Rotation { get; set; }
        public double ObliqueAngle { get; set; }

        /// <summary>Width of the text's box: 0.8 height per character.</summary>
        double Width => 0.8 * height * text.Length;

        /// <summary>A box of the text height and its width, at the rotation.</summary>
        internal override Geometry Geom(bool extend)
        {
            // The box comes from the Width estimate and the height only. Alignment, ObliqueAngle
            // and StyleName play no part. In AutoCAD, text extents come from the font's actual
            // glyphs, so bounding boxes and intersections with text differ from real ones.
            double w = Width;
            var c = P[0];
            var pts = new[] { Geo.V(0, 0, 0), Geo.V(w, 0, 0), Geo.V(w, height, 0), Geo.V(0, height, 0), Geo.V(0, 0, 0) };
            var m = Geo.Rotate(c, Geo.V(0, 0, 1), Rotation);
            return Geo.F.CreatePolygon(pts.Select(p => Geo.C(Geo.X(m, Geo.Add(c, p)))).ToArray());
        }

        /// <summary>
        /// A mirror keeps the text readable: the box is the mirror image, read from its other end
        /// when the mirror reverses the text, from its other side when it turns it upside down.
        /// </summary>
        internal override void TransformPoints(double[,] m)
        {
            var dir = Geo.V(Math.Cos(Rotation), Math.Sin(Rotation), 0);
            var d = Geo.X(m, dir, 0);
            var u = Geo.X(m, Geo.V(-dir[1], dir[0], 0), 0);
            double w = Width, h = height;
            base.TransformPoints(m);
            height *= Geo.ScaleOf(m);
            if (d[0] * u[1] - d[1] * u[0] < 0)
            {
                bool reversed = d[0] * dir[0] + d[1] * dir[1] < 0;
                P[0] = Geo.Add(P[0], reversed ? d : u, reversed ? w : h);
                d = reversed ? Geo.Sub(Geo.V(0, 0, 0), d) : d;
            }
            Rotation = Geo.Norm(Math.Atan2(d[1], d[0]));
        }
    }

    /// <summary>Ray from a base point through a second point; drawn out to a large bound.</summary>
    public class AcadRay : AcadEntity
    {
        internal AcadRay(double[] a, double[] b) : base("AcDbRay")
        {
            P.Add(a);
            P.Add(b);
        }

        internal override Geometry Geom(bool extend)
        {
            var d = Geo.Unit(Geo.Sub(P[1], P[0]));
            return Geo.Line(new[] { P[0], Geo.Add(P[0], d, Geo.Big) });
        }
    }

    /// <summary>Construction line: infinite both ways.</summary>
    public class AcadXline : AcadEntity
    {
        internal AcadXline(double[] a, double[] b) : base("AcDbXline")
        {
            P.Add(a);
            P.Add(b);
        }

        internal override Geometry Geom(bool extend)
        {
            var d = Geo.Unit(Geo.Sub(P[1], P[0]));
            return Geo.Line(new[] { Geo.Add(P[0], d, -Geo.Big), Geo.Add(P[0], d, Geo.Big) });
        }
    }

    /// <summary>Planar region held as an NTS polygon.</summary>
    public class AcadRegion : AcadEntity
    {
        internal Geometry G;

        internal AcadRegion(Geometry area) : base("AcDbRegion")
        {
            G = area;
        }

        public double Area => G.Area;
        public double Perimeter => G.Length;
        public object Centroid => new[] { G.Centroid.X, G.Centroid.Y };
        public object Normal => N.Clone();
        /// <summary>Second moments about the world axes: [Ixx, Iyy, Izz].</summary>
        public object MomentOfInertia => new[] { Moments()[0], Moments()[1], Moments()[0] + Moments()[1] };
        public double ProductOfInertia => Moments()[2];
        public object RadiiOfGyration => ((double[])MomentOfInertia).Select(i => Math.Sqrt(i / G.Area)).ToArray();

        /// <summary>Moments about the principal axes through the centroid (in PrincipalDirections order).</summary>
        public object PrincipalMoments
        {
            get
            {
                var c = Central(out _);
                double mid = (c[0] + c[1]) / 2, rad = Math.Sqrt((c[0] - c[1]) * (c[0] - c[1]) / 4 + c[2] * c[2]);
                return new[] { mid - rad, mid + rad, c[0] + c[1] };
            }
        }

        /// <summary>Three unit vectors, flat: the principal axes in the plane and the normal.</summary>
        public object PrincipalDirections
        {
            get
            {
                Central(out double t);
                return new[] { Math.Cos(t), Math.Sin(t), 0, -Math.Sin(t), Math.Cos(t), 0, 0, 0, 1 };
            }
        }

        public void Boolean(AcBooleanType operation, AcadRegion other)
        {
            G = operation == AcBooleanType.Union ? G.Union(other.G)
                : operation == AcBooleanType.Intersection ? G.Intersection(other.G) : G.Difference(other.G);
            other.Delete();
        }

        /// <summary>One line per boundary segment.</summary>
        public object Explode()
        {
            var pieces = new List<object>();
            foreach (var ring in Rings())
            {
                var c = ring.Coordinates;
                for (int i = 0; i + 1 < c.Length; i++)
                {
                    pieces.Add(Piece(new AcadLine(Geo.V(c[i].X, c[i].Y, Z(c[i])), Geo.V(c[i + 1].X, c[i + 1].Y, Z(c[i + 1])))));
                }
            }
            return pieces.ToArray();
        }

        internal override Geometry Geom(bool extend) { return G; }

        internal override void TransformPoints(double[,] m)
        {
            base.TransformPoints(m);
            G = Geo.Transform(G, m);
        }

        static double Z(Coordinate c) { return double.IsNaN(c.Z) ? 0 : c.Z; }

        IEnumerable<LineString> Rings()
        {
            for (int i = 0; i < G.NumGeometries; i++)
            {
                var p = (Polygon)G.GetGeometryN(i);
                yield return p.Shell;
                foreach (var h in p.Holes)
                {
                    yield return h;
                }
            }
        }

        /// <summary>[∫y² dA, ∫x² dA, ∫xy dA] over the region by the ring (shoelace) formulas.</summary>
        double[] Moments()
        {
            var s = new double[3];
            for (int i = 0; i < G.NumGeometries; i++)
            {
                var p = (Polygon)G.GetGeometryN(i);
                foreach (var ring in new[] { p.Shell }.Concat(p.Holes))
                {
                    var c = ring.Coordinates;
                    var r = new double[4];
                    for (int k = 0; k + 1 < c.Length; k++)
                    {
                        double x0 = c[k].X, y0 = c[k].Y, x1 = c[k + 1].X, y1 = c[k + 1].Y, cr = x0 * y1 - x1 * y0;
                        r[0] += cr;
                        r[1] += (y0 * y0 + y0 * y1 + y1 * y1) * cr / 12;
                        r[2] += (x0 * x0 + x0 * x1 + x1 * x1) * cr / 12;
                        r[3] += (x0 * y1 + 2 * x0 * y0 + 2 * x1 * y1 + x1 * y0) * cr / 24;
                    }
                    // shells add, holes subtract, whatever the ring's direction
                    double sign = Math.Sign(r[0]) * (ring == p.Shell ? 1 : -1);
                    for (int j = 0; j < 3; j++)
                    {
                        s[j] += sign * r[j + 1];
                    }
                }
            }
            return s;
        }

        /// <summary>Moments about the centroid and the angle of the first principal axis.</summary>
        double[] Central(out double angle)
        {
            var m = Moments();
            double a = G.Area, cx = G.Centroid.X, cy = G.Centroid.Y;
            var c = new[] { m[0] - a * cy * cy, m[1] - a * cx * cx, m[2] - a * cx * cy };
            angle = 0.5 * Math.Atan2(2 * c[2], c[1] - c[0]);
            return c;
        }
    }

    public class AcadHatch : AcadEntity
    {
        internal readonly int patternType;
        internal readonly string patternName;
        internal readonly bool associativity;
        internal List<Geometry> loops = new List<Geometry>();
        /// <summary>The filled area, set by Evaluate.</summary>
        internal Geometry G;

        internal AcadHatch(int patternType, string patternName, bool associativity) : base("AcDbHatch")
        {
            this.patternType = patternType;
            this.patternName = patternName;
            this.associativity = associativity;
        }

        /// <summary>
        /// PatternScale and PatternAngle are only stored and never change the geometry. In AutoCAD,
        /// they set the spacing and angle of the drawn pattern lines.
        /// </summary>
        public double PatternScale { get; set; } = 1;
        public double PatternAngle { get; set; }
        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }

        public void AppendOuterLoop(object outerLoop)
        {
            // Each entity's outline is added without any check that the loop is closed, and the
            // call is never rejected. In AutoCAD, a loop that does not form a closed boundary
            // makes AppendOuterLoop raise an error.
            foreach (AcadEntity e in (Array)outerLoop)
            {
                loops.Add(e.Geom(false));
            }
        }

        /// <summary>Fills the areas closed by the loops.</summary>
        public void Evaluate()
        {
            // The hatch becomes the union of the areas that the loops close off, with no pattern
            // lines generated. In AutoCAD, Evaluate computes the hatch pattern lines within the
            // boundary.
            G = Geo.F.BuildGeometry(Geo.Polygonize(loops).Cast<Geometry>().ToList()).Union();
        }

        internal override Geometry Geom(bool extend) { return G ?? Geo.F.BuildGeometry(loops); }

        internal override void TransformPoints(double[,] m)
        {
            base.TransformPoints(m);
            loops = loops.Select(g => Geo.Transform(g, m)).ToList();
            G = G == null ? null : Geo.Transform(G, m);
        }

        internal override AcadEntity Clone()
        {
            var c = (AcadHatch)base.Clone();
            c.loops = loops.ToList();
            return c;
        }
    }

    /// <summary>An insert of a block: insertion point, scales and rotation.</summary>
    public class AcadBlockReference : AcadEntity
    {
        internal readonly AcadBlock block;
        internal double xs, ys, zs, rot;

        internal AcadBlockReference(double[] insertion, AcadBlock block, double xs, double ys, double zs, double rot) : base("AcDbBlockReference")
        {
            P.Add(insertion);
            this.block = block;
            this.xs = xs;
            this.ys = ys;
            this.zs = zs;
            this.rot = rot;
        }

        public object Normal { get => N.Clone(); set => N = Geo.Unit(Geo.P(value)); }

        /// <summary>Copies of the block's entities placed by this insert, added to the owner.</summary>
        public object Explode() { return Placed().Select(e => (object)(Owner != null ? Owner.Append(e) : e)).ToArray(); }

        internal override Geometry Geom(bool extend) { return Geo.F.BuildGeometry(Placed().Select(e => e.Geom(false)).ToList()); }

        internal override void TransformPoints(double[,] m)
        {
            var d = Geo.X(m, Geo.V(Math.Cos(rot), Math.Sin(rot), 0), 0);
            double s = Geo.ScaleOf(m);
            base.TransformPoints(m);
            rot = Geo.Norm(Math.Atan2(d[1], d[0]));
            xs *= s;
            ys *= Geo.Det(m) < 0 ? -s : s;
            zs *= s;
        }

        List<AcadEntity> Placed()
        {
            var sc = Geo.Id();
            sc[0, 0] = xs;
            sc[1, 1] = ys;
            sc[2, 2] = zs;
            var o = block.Origin;
            var m = Geo.Mul(Geo.Move(P[0]), Geo.Mul(Geo.Rotate(Geo.V(0, 0, 0), Geo.V(0, 0, 1), rot), Geo.Mul(sc, Geo.Move(Geo.V(-o[0], -o[1], -o[2])))));
            return block.Items.Select(e =>
            {
                var c = e.Clone();
                c.TransformPoints(m);
                return c;
            }).ToList();
        }
    }

    /// <summary>The text settings that every dimension has.</summary>
    public class AcadDimension : AcadEntity
    {
        internal AcadDimension(string objectName, params object[] points) : base(objectName)
        {
            P.AddRange(points.Select(Geo.P));
        }

        public string TextOverride { get; set; } = "";
        /// <summary>
        /// The getter is internal, so callers outside this assembly can set TextMovement but cannot
        /// read it back. In AutoCAD, TextMovement can be both read and written.
        /// </summary>
        public AcDimTextMovement TextMovement { internal get; set; }
        /// <summary>
        /// These are fixed starting values: 2.5 for the text height and 0.625 for the gap. In
        /// AutoCAD, a new dimension takes these values from its dimension style.
        /// </summary>
        public double TextHeight { get; set; } = 2.5;
        public double TextGap { get; set; } = 0.625;
    }

    /// <summary>A dimension of a circle or arc: two points and a leader that scales with it.</summary>
    public class AcadDimLeader : AcadDimension
    {
        internal double leader;

        internal AcadDimLeader(string objectName, object first, object second, double leaderLength) : base(objectName, first, second)
        {
            leader = leaderLength;
        }

        internal override void TransformPoints(double[,] m)
        {
            base.TransformPoints(m);
            leader *= Geo.ScaleOf(m);
        }
    }

    public class AcadDimAligned : AcadDimension
    {
        internal AcadDimAligned(object ext1, object ext2, object text) : base("AcDbAlignedDimension", ext1, ext2, text)
        {
        }

        public double LinearScaleFactor { get; set; } = 1;
    }

    public class AcadDimAngular : AcadDimension
    {
        internal AcadDimAngular(object vertex, object first, object second, object text) : base("AcDb3PointAngularDimension", vertex, first, second, text)
        {
        }
    }

    public class AcadDimDiametric : AcadDimLeader
    {
        internal AcadDimDiametric(object chord, object farChord, double leaderLength) : base("AcDbDiametricDimension", chord, farChord, leaderLength)
        {
        }
    }

    public class AcadDimRadial : AcadDimLeader
    {
        internal AcadDimRadial(object center, object chord, double leaderLength) : base("AcDbRadialDimension", center, chord, leaderLength)
        {
        }
    }
}
