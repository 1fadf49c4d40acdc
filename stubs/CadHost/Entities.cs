// Stand-in for the CAD host's entity classes (Teigha.DatabaseServices): lines, polylines, splines,
// text, attribute definitions, block references with attributes. Not the real host: plain geometry
// computed here (lengths, extents, ECS, polyline offsets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    /// <summary>A drawable object on a layer.</summary>
    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";

        /// <summary>The DXF name a selection filter's code 0 compares against.</summary>
        internal abstract string DxfName { get; }
        /// <summary>Value of DXF code 66 (entities follow).</summary>
        internal virtual int HasSubentities => 0;
        internal abstract IEnumerable<Point3d> GeometryPoints();

        /// <summary>The box around the entity's points, in world coordinates.</summary>
        public virtual Extents3d GeometricExtents => Extents3d.Of(GeometryPoints());
    }

    public class Line : Entity
    {
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Length => StartPoint.DistanceTo(EndPoint);
        /// <summary>The entity coordinate system (plane of Normal) to world.</summary>
        public Matrix3d Ecs => Matrix3d.PlaneToWorld(Normal);
        internal override string DxfName => "LINE";
        internal override IEnumerable<Point3d> GeometryPoints() => new[] { StartPoint, EndPoint };
    }

    /// <summary>A lightweight polyline: 2D vertices at an elevation, straight segments.</summary>
    public class Polyline : Entity
    {
        private readonly List<Point2d> vertices = new List<Point2d>();
        public bool Closed { get; set; }
        public double Elevation { get; set; }
        public int NumberOfVertices => vertices.Count;
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => vertices.Insert(index, pt);
        public Point3d GetPoint3dAt(int index) => new Point3d(vertices[index].X, vertices[index].Y, Elevation);

        /// <summary>Sum of the segments, with the closing segment when Closed.</summary>
        public double Length
        {
            get
            {
                double l = 0;
                for (int i = 1; i < vertices.Count; i++) l += vertices[i].GetDistanceTo(vertices[i - 1]);
                if (Closed && vertices.Count > 2) l += vertices[0].GetDistanceTo(vertices[vertices.Count - 1]);
                return l;
            }
        }

        internal override string DxfName => "LWPOLYLINE";
        internal override IEnumerable<Point3d> GeometryPoints() => Enumerable.Range(0, vertices.Count).Select(GetPoint3dAt);

        /// <summary>
        /// One new polyline at the given distance: positive to the left of the direction of travel
        /// (outside for a clockwise closed polyline), negative to the right. Each segment is moved
        /// along its normal and neighbouring segments are joined where their offset lines meet.
        /// </summary>
        public DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            var result = new DBObjectCollection();
            var pts = vertices.ToList();
            if (Closed && pts.Count > 2 && pts[0].GetDistanceTo(pts[pts.Count - 1]) < 1e-12) pts.RemoveAt(pts.Count - 1);
            int n = pts.Count;
            if (n < 2) return result;
            int segs = Closed ? n : n - 1;
            var seg = new List<Tuple<Point2d, Point2d>>();
            for (int i = 0; i < segs; i++)
            {
                Point2d a = pts[i], b = pts[(i + 1) % n];
                var d = b - a;
                if (d.Length < 1e-12) continue;
                var left = new Vector2d(-d.Y / d.Length * offsetDist, d.X / d.Length * offsetDist);
                seg.Add(Tuple.Create(a + left, b + left));
            }
            if (seg.Count == 0) return result;
            var outPts = new List<Point2d>();
            if (!Closed) outPts.Add(seg[0].Item1);
            for (int i = Closed ? 0 : 1; i < seg.Count; i++)
            {
                var prev = seg[(i - 1 + seg.Count) % seg.Count];
                outPts.Add(Intersect(prev.Item1, prev.Item2, seg[i].Item1, seg[i].Item2));
            }
            if (!Closed) outPts.Add(seg[seg.Count - 1].Item2);
            var pl = new Polyline { Closed = Closed, Elevation = Elevation, Layer = Layer };
            for (int i = 0; i < outPts.Count; i++) pl.AddVertexAt(i, outPts[i], 0, 0, 0);
            result.Add(pl);
            return result;
        }

        // Where line a1-a2 meets line b1-b2; for parallel lines the shared end b1.
        private static Point2d Intersect(Point2d a1, Point2d a2, Point2d b1, Point2d b2)
        {
            var r = a2 - a1; var s = b2 - b1;
            double den = r.X * s.Y - r.Y * s.X;
            if (Math.Abs(den) < 1e-12) return b1;
            var q = b1 - a1;
            double t = (q.X * s.Y - q.Y * s.X) / den;
            return a1 + r * t;
        }
    }

    public class Vertex2d : Entity
    {
        public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent) { Position = position; }
        public Point3d Position { get; set; }
        internal override string DxfName => "VERTEX";
        internal override string ClassName => "AcDb2dVertex";
        internal override IEnumerable<Point3d> GeometryPoints() => new[] { Position };
    }

    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d(Point3d point) { Position = point; }
        public Point3d Position { get; set; }
        internal override string DxfName => "VERTEX";
        internal override string ClassName => "AcDb3dPolylineVertex";
        internal override IEnumerable<Point3d> GeometryPoints() => new[] { Position };
    }

    /// <summary>Common part of the 2D and 3D polylines: vertices are objects of their own.</summary>
    public abstract class VertexPolyline : Entity, IEnumerable<ObjectId>
    {
        internal readonly List<ObjectId> Vertices = new List<ObjectId>();
        internal readonly List<Entity> Pending = new List<Entity>();

        internal ObjectId AppendVertexEntity(Entity vertex)
        {
            if (Db == null) { Pending.Add(vertex); return ObjectId.Null; }
            Db.Add(vertex, ObjectId);
            Vertices.Add(vertex.ObjectId);
            return vertex.ObjectId;
        }

        /// <summary>Vertices appended before the polyline was in the database join it now.</summary>
        internal void AddPendingVertices()
        {
            foreach (var v in Pending) AppendVertexEntity(v);
            Pending.Clear();
        }

        internal IEnumerable<Point3d> Positions() =>
            Vertices.Select(id => Db.Open(id)).Select(v => v is Vertex2d v2 ? v2.Position : ((PolylineVertex3d)v).Position);

        internal override string DxfName => "POLYLINE";
        internal override int HasSubentities => 1;
        internal override IEnumerable<Point3d> GeometryPoints() => Positions();
        public IEnumerator<ObjectId> GetEnumerator() => Vertices.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Polyline2d : VertexPolyline
    {
        public ObjectId AppendVertex(Vertex2d vertex) => AppendVertexEntity(vertex);
        internal override string ClassName => "AcDb2dPolyline";
    }

    public class Polyline3d : VertexPolyline
    {
        public ObjectId AppendVertex(PolylineVertex3d vertex) => AppendVertexEntity(vertex);
        internal override string ClassName => "AcDb3dPolyline";
    }

    /// <summary>A spline given by its control points.</summary>
    public class Spline : Entity
    {
        private readonly List<Point3d> controlPoints;
        internal Spline(IEnumerable<Point3d> controlPoints) { this.controlPoints = controlPoints.ToList(); }
        public int NumControlPoints => controlPoints.Count;
        public Point3d GetControlPointAt(int index) => controlPoints[index];
        internal override string DxfName => "SPLINE";
        internal override IEnumerable<Point3d> GeometryPoints() => controlPoints;
    }

    /// <summary>Single-line text; its box is taken as 0.6 x height per character.</summary>
    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public double Height { get; set; } = 2.5;
        public string TextString { get; set; } = "";
        internal override string DxfName => "TEXT";
        internal override string ClassName => "AcDbText";
        internal override IEnumerable<Point3d> GeometryPoints() =>
            new[] { Position, Position + new Vector3d(Math.Max(1, TextString.Length) * 0.6 * Height, Height, 0) };
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public string Prompt { get; set; } = "";
        internal override string DxfName => "ATTDEF";
        internal override string ClassName => "AcDbAttributeDefinition";
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        internal override string DxfName => "ATTRIB";
        internal override string ClassName => "AcDbAttribute";
    }

    /// <summary>The attribute references that belong to one block reference.</summary>
    public class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly BlockReference owner;
        internal readonly List<ObjectId> Ids = new List<ObjectId>();
        internal AttributeCollection(BlockReference owner) { this.owner = owner; }
        public int Count => Ids.Count;

        public IEnumerator<ObjectId> GetEnumerator() => Ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An insert of a block definition at a point, with its attributes.</summary>
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            AttributeCollection = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; }
        public AttributeCollection AttributeCollection { get; }
        public string Name => ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name;
        internal override string DxfName => "INSERT";
        internal override int HasSubentities => AttributeCollection.Count > 0 ? 1 : 0;

        /// <summary>The block's entities moved to Position, plus the attributes.</summary>
        internal override IEnumerable<Point3d> GeometryPoints()
        {
            var btr = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
            var v = Position.GetAsVector();
            var pts = btr.Live().Where(e => !(e is AttributeDefinition)).SelectMany(e => e.GeometryPoints()).Select(p => p + v).ToList();
            pts.AddRange(AttributeCollection.Select(id => (Entity)Db.Open(id)).SelectMany(a => a.GeometryPoints()));
            if (pts.Count == 0) pts.Add(Position);
            return pts;
        }
    }
}
