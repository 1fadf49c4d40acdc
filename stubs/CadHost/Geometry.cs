// Stand-in for the CAD host's geometry API (Teigha.Geometry). Not the real host: plain
// points, vectors and 4x4 matrices computed here, only the members the plug-ins call.
using System;
using System.Globalization;

namespace Teigha.Geometry
{
    public struct Vector2d
    {
        public double X, Y;
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public static Vector2d operator /(Vector2d v, double d) => new Vector2d(v.X / d, v.Y / d);
        public static Vector2d operator *(Vector2d v, double d) => new Vector2d(v.X * d, v.Y * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
    }

    public struct Point2d
    {
        public double X, Y;
        public Point2d(double x, double y) { X = x; Y = y; }
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator +(Point2d a, Vector2d v) => new Point2d(a.X + v.X, a.Y + v.Y);
        public double GetDistanceTo(Point2d p) => (p - this).Length;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y);
    }

    public struct Vector3d
    {
        public double X, Y, Z;
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d GetNormal() { var l = Length; return new Vector3d(X / l, Y / l, Z / l); }
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }

    public struct Point3d
    {
        public double X, Y, Z;
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double DistanceTo(Point3d p) => (p - this).Length;
        public Point3d TransformBy(Matrix3d m) { var v = m.Apply(new Vector3d(X, Y, Z), true); return new Point3d(v.X, v.Y, v.Z); }
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }

    /// <summary>A 4x4 affine matrix, row-major; points are column vectors (p' = M p).</summary>
    public struct Matrix3d
    {
        private double[] m;
        private double[] M => m ?? (m = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        internal Matrix3d(double[] values) { m = (double[])values.Clone(); }
        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        internal Vector3d Apply(Vector3d v, bool point)
        {
            var a = M; double w = point ? 1 : 0;
            return new Vector3d(a[0] * v.X + a[1] * v.Y + a[2] * v.Z + a[3] * w,
                                a[4] * v.X + a[5] * v.Y + a[6] * v.Z + a[7] * w,
                                a[8] * v.X + a[9] * v.Y + a[10] * v.Z + a[11] * w);
        }

        /// <summary>Gauss-Jordan inverse; throws for a singular matrix.</summary>
        public Matrix3d Inverse()
        {
            var a = (double[])M.Clone();
            var inv = Identity.M;
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[p * 4 + c])) p = r;
                if (Math.Abs(a[p * 4 + c]) < 1e-12) throw new InvalidOperationException("Matrix is singular.");
                for (int k = 0; k < 4; k++)
                {
                    double t = a[c * 4 + k]; a[c * 4 + k] = a[p * 4 + k]; a[p * 4 + k] = t;
                    t = inv[c * 4 + k]; inv[c * 4 + k] = inv[p * 4 + k]; inv[p * 4 + k] = t;
                }
                double d = a[c * 4 + c];
                for (int k = 0; k < 4; k++) { a[c * 4 + k] /= d; inv[c * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r * 4 + c];
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[c * 4 + k]; inv[r * 4 + k] -= f * inv[c * 4 + k]; }
                }
            }
            return new Matrix3d(inv);
        }

        /// <summary>Coordinate system with the given origin and axes, mapped to the world.</summary>
        public static Matrix3d CoordinateSystem(Point3d o, Vector3d x, Vector3d y, Vector3d z) =>
            new Matrix3d(new double[] { x.X, y.X, z.X, o.X, x.Y, y.Y, z.Y, o.Y, x.Z, y.Z, z.Z, o.Z, 0, 0, 0, 1 });

        /// <summary>Plane (object) coordinates to world, axes by the arbitrary axis algorithm.</summary>
        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            var n = normal.GetNormal();
            var ax = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64)
                ? Vector3d.YAxis.CrossProduct(n).GetNormal()
                : Vector3d.ZAxis.CrossProduct(n).GetNormal();
            var ay = n.CrossProduct(ax).GetNormal();
            return CoordinateSystem(Point3d.Origin, ax, ay, n);
        }

        public static Matrix3d WorldToPlane(Vector3d normal) => PlaneToWorld(normal).Inverse();

        public override string ToString()
        {
            var a = M;
            return string.Format(CultureInfo.InvariantCulture, "(({0},{1},{2},{3}),({4},{5},{6},{7}),({8},{9},{10},{11}),({12},{13},{14},{15}))",
                a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);
        }
    }
}
