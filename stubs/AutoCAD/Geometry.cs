// Stand-in for the CAD system's geometry kernel: point and 4x4 matrix helpers, and the hand-over
// of curves and areas to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.OverlayNG;
using NetTopologySuite.Operation.Polygonize;

namespace Autodesk.AutoCAD.Interop.Common
{
    internal static class Geo
    {
        internal static readonly GeometryFactory F = new GeometryFactory();
        /// <summary>Half length used for infinite lines (rays, xlines, extended lines).</summary>
        internal const double Big = 1e7;
        /// <summary>
        /// Arcs and circles become polylines with this many segments per full turn, so curves and
        /// the areas built from them are approximations in this stub, whereas AutoCAD keeps arcs
        /// and circles exact.
        /// </summary>
        const int CircleSegments = 8192;

        // ---- points ----
        internal static double[] P(object o)
        {
            var a = (Array)o;
            var p = new double[3];
            for (int i = 0; i < Math.Min(3, a.Length); i++)
            {
                p[i] = Convert.ToDouble(a.GetValue(a.GetLowerBound(0) + i));
            }
            return p;
        }

        internal static double[] V(double x, double y, double z) { return new[] { x, y, z }; }
        internal static double[] Sub(double[] a, double[] b) { return V(a[0] - b[0], a[1] - b[1], a[2] - b[2]); }
        internal static double[] Add(double[] a, double[] b, double f = 1) { return V(a[0] + f * b[0], a[1] + f * b[1], a[2] + f * b[2]); }
        internal static double[] Cross(double[] a, double[] b) { return V(a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0]); }
        internal static double Len(double[] a) { return Math.Sqrt(a[0] * a[0] + a[1] * a[1] + a[2] * a[2]); }
        internal static double[] Unit(double[] a) { double l = Len(a); return V(a[0] / l, a[1] / l, a[2] / l); }
        internal static double[] Polar(double[] c, double r, double a) { return V(c[0] + r * Math.Cos(a), c[1] + r * Math.Sin(a), c[2]); }
        internal static double Angle(double[] c, double[] p) { return Norm(Math.Atan2(p[1] - c[1], p[0] - c[0])); }
        internal static double Norm(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }

        /// <summary>Flat coordinate array (x,y[,z],...) to points; missing z takes the given z.</summary>
        internal static List<double[]> Pts(object flat, int dim, double z = 0)
        {
            var a = (Array)flat;
            var list = new List<double[]>();
            for (int i = 0; i + dim <= a.Length; i += dim)
            {
                var p = V(Convert.ToDouble(a.GetValue(i)), Convert.ToDouble(a.GetValue(i + 1)), dim > 2 ? Convert.ToDouble(a.GetValue(i + 2)) : z);
                list.Add(p);
            }
            return list;
        }

        internal static double[] Flat(IEnumerable<double[]> pts, int dim)
        {
            return pts.SelectMany(p => p.Take(dim)).ToArray();
        }

        // ---- 4x4 matrices (column vectors: p' = M p) ----
        internal static double[,] Id()
        {
            var m = new double[4, 4];
            for (int i = 0; i < 4; i++) m[i, i] = 1;
            return m;
        }

        internal static double[,] Mul(double[,] a, double[,] b)
        {
            var m = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        m[i, j] += a[i, k] * b[k, j];
            return m;
        }

        internal static double[] X(double[,] m, double[] p, double w = 1)
        {
            var r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = m[i, 0] * p[0] + m[i, 1] * p[1] + m[i, 2] * p[2] + m[i, 3] * w;
            return r;
        }

        internal static double[,] Move(double[] d)
        {
            var m = Id();
            for (int i = 0; i < 3; i++) m[i, 3] = d[i];
            return m;
        }

        /// <summary>Linear part L applied about the base point b: T(b) L T(-b).</summary>
        static double[,] About(double[] b, double[,] l)
        {
            return Mul(Move(b), Mul(l, Move(V(-b[0], -b[1], -b[2]))));
        }

        internal static double[,] Rotate(double[] b, double[] axis, double ang)
        {
            var u = Unit(axis);
            double c = Math.Cos(ang), s = Math.Sin(ang), t = 1 - c;
            var l = Id();
            l[0, 0] = c + u[0] * u[0] * t; l[0, 1] = u[0] * u[1] * t - u[2] * s; l[0, 2] = u[0] * u[2] * t + u[1] * s;
            l[1, 0] = u[1] * u[0] * t + u[2] * s; l[1, 1] = c + u[1] * u[1] * t; l[1, 2] = u[1] * u[2] * t - u[0] * s;
            l[2, 0] = u[2] * u[0] * t - u[1] * s; l[2, 1] = u[2] * u[1] * t + u[0] * s; l[2, 2] = c + u[2] * u[2] * t;
            return About(b, l);
        }

        internal static double[,] Scale(double[] b, double f)
        {
            var l = Id();
            for (int i = 0; i < 3; i++) l[i, i] = f;
            return About(b, l);
        }

        /// <summary>Reflection in the plane through b with normal n.</summary>
        internal static double[,] Mirror(double[] b, double[] n)
        {
            var u = Unit(n);
            var l = Id();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    l[i, j] -= 2 * u[i] * u[j];
            return About(b, l);
        }

        internal static double[,] Matrix(object o)
        {
            var a = (Array)o;
            var m = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    m[i, j] = Convert.ToDouble(a.Rank == 2 ? a.GetValue(i, j) : a.GetValue(i * 4 + j));
            return m;
        }

        /// <summary>Length of the transformed unit x vector: the scale applied to radii and heights.</summary>
        internal static double ScaleOf(double[,] m) { return Len(X(m, V(1, 0, 0), 0)); }

        internal static double Det(double[,] m)
        {
            return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
        }

        /// <summary>The planar (x, y) part of the matrix applied to an NTS geometry.</summary>
        internal static Geometry Transform(Geometry g, double[,] m)
        {
            // Only the x and y rows, with their translation, reach NetTopologySuite, so z and any
            // out-of-plane part of the matrix are dropped here, while AutoCAD transforms entities
            // in three dimensions.
            var t = new NetTopologySuite.Geometries.Utilities.AffineTransformation(m[0, 0], m[0, 1], m[0, 3], m[1, 0], m[1, 1], m[1, 3]);
            return t.Transform(g);
        }

        // ---- NTS geometry ----
        internal static Coordinate C(double[] p) { return new CoordinateZ(p[0], p[1], p[2]); }

        internal static Geometry Line(IList<double[]> pts)
        {
            if (pts.Count == 1) return F.CreatePoint(C(pts[0]));
            return F.CreateLineString(pts.Select(C).ToArray());
        }

        /// <summary>Points of an arc from angle a0 sweeping by sw (signed).</summary>
        internal static List<double[]> Arc(double[] c, double r, double a0, double sw)
        {
            // Example: a quarter sweep of π/2 gives ceil(0.25 × 8192) = 2048 segments and 2049
            // points; even a tiny sweep gets at least 2 segments.
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(sw) / (2 * Math.PI) * CircleSegments));
            var list = new List<double[]>();
            for (int i = 0; i <= n; i++) list.Add(Polar(c, r, a0 + sw * i / n));
            if (Math.Abs(Math.Abs(sw) - 2 * Math.PI) < 1e-12) list[n] = list[0];
            return list;
        }

        /// <summary>Centre and signed sweep of the arc segment from p1 to p2 with the given bulge.</summary>
        internal static double[] BulgeCentre(double[] p1, double[] p2, double b, out double sweep)
        {
            sweep = 4 * Math.Atan(b);
            var d = Sub(p2, p1);
            double c = Math.Sqrt(d[0] * d[0] + d[1] * d[1]);
            double h = c / 2 / Math.Tan(sweep / 2);
            return V((p1[0] + p2[0]) / 2 - h * d[1] / c, (p1[1] + p2[1]) / 2 + h * d[0] / c, p1[2]);
        }

        /// <summary>Vertices of a polyline with its bulged segments expanded into arc points.</summary>
        internal static List<double[]> Expand(List<double[]> v, List<double> bulges, bool closed)
        {
            var list = new List<double[]>();
            int n = closed ? v.Count : v.Count - 1;
            if (v.Count > 0) list.Add(v[0]);
            for (int i = 0; i < n; i++)
            {
                var p2 = v[(i + 1) % v.Count];
                double b = i < bulges.Count ? bulges[i] : 0;
                if (b == 0)
                {
                    list.Add(p2);
                    continue;
                }
                var c = BulgeCentre(v[i], p2, b, out double sw);
                var arc = Arc(c, Len(Sub(v[i], c)), Math.Atan2(v[i][1] - c[1], v[i][0] - c[0]), sw);
                arc[arc.Count - 1] = p2;
                list.AddRange(arc.Skip(1));
            }
            return list;
        }

        /// <summary>Shoelace area of the vertices plus the circular segment of each bulge.</summary>
        internal static double Area(List<double[]> v, List<double> bulges)
        {
            double a = 0;
            for (int i = 0; i < v.Count; i++)
            {
                var p1 = v[i];
                var p2 = v[(i + 1) % v.Count];
                a += (p1[0] * p2[1] - p2[0] * p1[1]) / 2;
                double b = i < bulges.Count ? bulges[i] : 0;
                if (b != 0)
                {
                    BulgeCentre(p1, p2, b, out double sw);
                    double ch = Len(Sub(p2, p1)), r = ch / 2 / Math.Sin(Math.Abs(sw) / 2);
                    a += r * r / 2 * (sw - Math.Sin(sw));
                }
            }
            return Math.Abs(a);
        }

        /// <summary>Closed areas formed by the given curves, their ends joined within 1e-9.</summary>
        internal static List<Polygon> Polygonize(IEnumerable<Geometry> curves)
        {
            var noded = UnaryUnionNG.Union(F.BuildGeometry(curves.Select(Boundary).ToList()), new PrecisionModel(1e9));
            var pz = new Polygonizer();
            pz.Add(noded);
            return pz.GetPolygons().Cast<Polygon>().ToList();
        }

        internal static Geometry Boundary(Geometry g) { return g.Dimension == Dimension.Surface ? g.Boundary : g; }

        /// <summary>Coordinates of a geometry as a flat x,y,z array (z 0 where unknown).</summary>
        internal static double[] FlatOf(Geometry g)
        {
            return g.Coordinates.SelectMany(c => new[] { c.X, c.Y, double.IsNaN(c.Z) ? 0 : c.Z }).ToArray();
        }

        internal static Polygon Box(double[] a, double[] b)
        {
            double x0 = Math.Min(a[0], b[0]), x1 = Math.Max(a[0], b[0]), y0 = Math.Min(a[1], b[1]), y1 = Math.Max(a[1], b[1]);
            return F.CreatePolygon(new[] { new Coordinate(x0, y0), new Coordinate(x1, y0), new Coordinate(x1, y1), new Coordinate(x0, y1), new Coordinate(x0, y0) });
        }
    }
}
