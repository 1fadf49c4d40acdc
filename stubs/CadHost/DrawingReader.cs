// Stand-in for the CAD host's drawing file reader. Not the real host and no DWG reader: it reads
// the stand-in's own plain text format, used wherever the code opens or reads a drawing
// (Database.ReadDwgFile, DocumentCollectionExtension.Open, the runner).
//
// Format: one record a line; blank lines and lines starting with '#' are skipped. Tokens are
// separated by blanks; text with blanks is written in double quotes (\" and \\ inside). Points
// are x,y or x,y,z. Handles are hex and should be 20 or more (lower ones go to the drawing's own
// tables and dictionaries); objects without a handle in the file get the next free one.
//   LAYER <name>                      STYLE <name> <font file> [height]
//   LTYPE <name>                      REGAPP <name>
//   SYSVAR <name> <value>             (quoted: text, integer: Int16, other number: real)
//   UCS <origin> <x axis> <y axis>    current UCS of the document
//   LAYOUT <name> [key=value ...]     a layout and its plot settings; keys: device media style
//                                     plottype (Extents|Window|Layout)
//                                     window=x1,y1;x2,y2 rotation (0|90) centered (0|1)
//                                     origin=x,y fit (0|1); Layout1 is made if no paper layout is named
//   PAGESETUP <name> [key=value ...]  a named page setup (plot settings dictionary), same keys
//   CURRENT <layout>                  the current layout (CTAB); Model by default
//   BLOCK <name> ... ENDBLOCK         a block definition; the entity lines between belong to it
//   SPACE <layout>                    entity lines that follow go to that layout's space (Model first)
//   LINE <handle> <layer> <p1> <p2> [normal]   normal: x,y,z of its plane's normal (Z by default)
//   PLINE <handle> <layer> [closed] <p> <p> ...   lightweight polyline (elevation: z of the first point)
//   POLYLINE2D <handle> <layer> <p> ...  POLYLINE3D <handle> <layer> <p> ...
//   SPLINE <handle> <layer> <control point> ...
//   TEXT <handle> <layer> <p> <height> <text>
//   ATTDEF <handle> <layer> <p> <tag> <prompt> <default>   (inside a BLOCK)
//   INSERT <handle> <layer> <block name> <p>
//   ATTRIB <handle> <tag> <value>     an attribute of the INSERT above
//   XDATA <handle> <app> <value> ...  XData of an object (quoted: 1000 text, number: 1040 real)
//   DICT <name>                       a dictionary in the named objects dictionary
//   XRECORD <dict> <name> <value> ... an XRecord in it (quoted: code 1 text, number: code 40 real)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    internal static class DrawingReader
    {
        private static readonly string[] HandleRecords = { "LINE", "PLINE", "POLYLINE2D", "POLYLINE3D", "SPLINE", "TEXT", "ATTDEF", "INSERT", "ATTRIB" };

        public static void Read(Database db, string fileName)
        {
            var lines = File.ReadAllLines(fileName).Select(Tokenize).ToList();
            foreach (var t in lines)
                if (t.Count > 1 && HandleRecords.Contains(t[0].ToUpperInvariant()))
                    db.ReserveHandlesUpTo(Hex(t[1]));

            db.Loading = true;
            try
            {
                BlockTableRecord block = null, space = null;
                BlockReference lastInsert = null;
                bool paperNamed = false;
                string current = null;
                for (int n = 0; n < lines.Count; n++)
                {
                    var t = lines[n];
                    if (t.Count == 0 || t[0].StartsWith("#")) continue;
                    try
                    {
                        var target = block ?? space ?? (space = Space(db, "Model"));
                        switch (t[0].ToUpperInvariant())
                        {
                            case "LAYER": AddRecord((SymbolTable)db.Open(db.LayerTableId), new LayerTableRecord { Name = t[1] }); break;
                            case "LTYPE": AddRecord((SymbolTable)db.Open(db.LinetypeTableId), new LinetypeTableRecord { Name = t[1] }); break;
                            case "REGAPP": AddRecord(db.RegAppTable, new RegAppTableRecord { Name = t[1] }); break;
                            case "STYLE":
                                AddRecord((SymbolTable)db.Open(db.TextStyleTableId), new TextStyleTableRecord { Name = t[1], FileName = t[2], TextSize = t.Count > 3 ? Num(t[3]) : 0 });
                                break;
                            case "SYSVAR": db.SystemVariables[t[1]] = Value(t[2]); break;
                            case "UCS": db.Ucs = Matrix3d.CoordinateSystem(Pt(t[1]), Pt(t[2]) - Point3d.Origin, Pt(t[3]) - Point3d.Origin, (Pt(t[2]) - Point3d.Origin).CrossProduct(Pt(t[3]) - Point3d.Origin)); break;
                            case "LAYOUT":
                                var layout = db.LayoutDictionary.Contains(t[1]) ? (Layout)db.Open(db.LayoutDictionary.GetAt(t[1])) : db.AddLayout(t[1]);
                                paperNamed |= !layout.ModelType;
                                ApplySettings(layout, t.Skip(2));
                                break;
                            case "PAGESETUP":
                                var ps = new PlotSettings(false);
                                ((DBDictionary)db.Open(db.PlotSettingsDictionaryId)).SetAt(t[1], ps);
                                ApplySettings(ps, t.Skip(2));
                                break;
                            case "CURRENT": current = t[1]; break;
                            case "BLOCK":
                                block = new BlockTableRecord { Name = t[1] };
                                db.BlockTable.Add(block);
                                break;
                            case "ENDBLOCK": block = null; break;
                            case "SPACE": space = Space(db, t[1]); block = null; paperNamed |= !t[1].Equals("Model", StringComparison.OrdinalIgnoreCase); break;
                            case "LINE": Append(db, target, new Line(Pt(t[3]), Pt(t[4])) { Normal = t.Count > 5 ? Pt(t[5]) - Point3d.Origin : Vector3d.ZAxis }, t); break;
                            case "PLINE":
                                {
                                    bool closed = t[3].Equals("closed", StringComparison.OrdinalIgnoreCase);
                                    var pts = t.Skip(closed ? 4 : 3).Select(Pt).ToList();
                                    var pl = new Polyline { Closed = closed, Elevation = pts.Count > 0 ? pts[0].Z : 0 };
                                    for (int i = 0; i < pts.Count; i++) pl.AddVertexAt(i, new Point2d(pts[i].X, pts[i].Y), 0, 0, 0);
                                    Append(db, target, pl, t);
                                    break;
                                }
                            case "POLYLINE2D":
                            case "POLYLINE3D":
                                {
                                    var pts = t.Skip(3).Select(Pt).ToList();
                                    if (t[0].ToUpperInvariant() == "POLYLINE2D")
                                    {
                                        var p2 = new Polyline2d();
                                        Append(db, target, p2, t);
                                        foreach (var p in pts) p2.AppendVertex(new Vertex2d(p, 0, 0, 0, 0));
                                    }
                                    else
                                    {
                                        var p3 = new Polyline3d();
                                        Append(db, target, p3, t);
                                        foreach (var p in pts) p3.AppendVertex(new PolylineVertex3d(p));
                                    }
                                    break;
                                }
                            case "SPLINE": Append(db, target, new Spline(t.Skip(3).Select(Pt)), t); break;
                            case "TEXT": Append(db, target, new DBText { Position = Pt(t[3]), Height = Num(t[4]), TextString = t[5] }, t); break;
                            case "ATTDEF":
                                Append(db, target, new AttributeDefinition { Position = Pt(t[3]), Tag = t[4], Prompt = t[5], TextString = t.Count > 6 ? t[6] : "" }, t);
                                break;
                            case "INSERT":
                                lastInsert = new BlockReference(Pt(t[4]), db.BlockTable[t[3]]);
                                Append(db, target, lastInsert, t);
                                break;
                            case "ATTRIB":
                                if (lastInsert == null) throw new FormatException("ATTRIB needs an INSERT above it.");
                                // Placed where the block's attribute definition of that tag is, moved to the insert point.
                                var def = ((BlockTableRecord)db.Open(lastInsert.BlockTableRecord)).Live().OfType<AttributeDefinition>()
                                    .FirstOrDefault(a => string.Equals(a.Tag, t[2], StringComparison.OrdinalIgnoreCase));
                                var att = new AttributeReference { Tag = t[2], TextString = t.Count > 3 ? t[3] : "", Layer = lastInsert.Layer,
                                    Position = def == null ? lastInsert.Position : lastInsert.Position + def.Position.GetAsVector(), Height = def?.Height ?? 2.5 };
                                db.Add(att, lastInsert.ObjectId, Hex(t[1]));
                                lastInsert.AttributeCollection.Ids.Add(att.ObjectId);
                                break;
                            case "XDATA":
                                {
                                    if (!db.TryOpen(Hex(t[1]), out var obj)) throw new FormatException("No object with handle " + t[1]);
                                    if (!db.RegAppTable.Has(t[2])) db.RegAppTable.Add(new RegAppTableRecord { Name = t[2] });
                                    var rb = obj.GetXDataForApplication(t[2]) ?? new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, t[2]));
                                    foreach (var v in t.Skip(3))
                                        rb.Add(IsQuoted(v) ? new TypedValue((int)DxfCode.ExtendedDataAsciiString, Unquote(v)) : new TypedValue((int)DxfCode.ExtendedDataReal, Num(v)));
                                    obj.XData = rb;
                                    break;
                                }
                            case "DICT":
                                if (!db.NamedObjectsDictionary.Contains(t[1])) db.NamedObjectsDictionary.SetAt(t[1], new DBDictionary());
                                break;
                            case "XRECORD":
                                {
                                    var dict = (DBDictionary)db.Open(db.NamedObjectsDictionary.GetAt(t[1]));
                                    var data = new ResultBuffer(t.Skip(3).Select(v => IsQuoted(v) ? new TypedValue(1, Unquote(v)) : new TypedValue(40, Num(v))).ToArray());
                                    dict.SetAt(t[2], new Xrecord { Data = data });
                                    break;
                                }
                            default: throw new FormatException("Unknown record " + t[0]);
                        }
                    }
                    catch (Exception ex) when (!(ex is FormatException && ex.Message.StartsWith(fileName)))
                    {
                        throw new FormatException(fileName + ":" + (n + 1) + ": " + ex.Message, ex);
                    }
                }
                if (!paperNamed && !db.PaperLayouts().Any()) db.AddLayout("Layout1");
                if (current != null) db.CurrentLayoutName = ((Layout)db.Open(db.LayoutDictionary.GetAt(current))).LayoutName;
            }
            finally
            {
                db.Loading = false;
            }
        }

        private static BlockTableRecord Space(Database db, string layoutName)
        {
            var layout = db.LayoutDictionary.Contains(layoutName) ? (Layout)db.Open(db.LayoutDictionary.GetAt(layoutName)) : db.AddLayout(layoutName);
            return (BlockTableRecord)db.Open(layout.BlockTableRecordId);
        }

        private static void AddRecord(SymbolTable table, SymbolTableRecord record)
        {
            if (!table.Has(record.Name)) table.Add(record);
        }

        private static void Append(Database db, BlockTableRecord space, Entity e, List<string> t)
        {
            e.Layer = t[2];
            db.Add(e, space.ObjectId, Hex(t[1]));
            space.Entities.Add(e.ObjectId);
        }

        private static void ApplySettings(PlotSettings s, IEnumerable<string> pairs)
        {
            foreach (var pair in pairs)
            {
                int eq = pair.IndexOf('=');
                if (eq < 0) throw new FormatException("Expected key=value: " + pair);
                string key = pair.Substring(0, eq).ToLowerInvariant(), v = Unquote(pair.Substring(eq + 1));
                switch (key)
                {
                    case "device": s.PlotConfigurationName = v; break;
                    case "media": s.CanonicalMediaName = v; break;
                    case "style": s.CurrentStyleSheet = v; break;
                    case "plottype": s.PlotType = (PlotType)Enum.Parse(typeof(PlotType), v, true); break;
                    case "window":
                        var c = v.Split(';').Select(Pt).ToArray();
                        s.PlotWindowArea = new Extents2d(c[0].X, c[0].Y, c[1].X, c[1].Y);
                        break;
                    case "rotation": s.PlotRotation = (PlotRotation)(int.Parse(v, CultureInfo.InvariantCulture) / 90); break;
                    case "centered": s.PlotCentered = v == "1"; break;
                    case "origin": var o = Pt(v); s.PlotOrigin = new Point2d(o.X, o.Y); break;
                    case "fit": s.StdScaleType = v == "1" ? StdScaleType.ScaleToFit : StdScaleType.StdScale1To1; break;
                    default: throw new FormatException("Unknown plot setting " + key);
                }
            }
        }

        private static long Hex(string s) => long.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        private static double Num(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        internal static Point3d Pt(string s)
        {
            var c = s.Split(',').Select(Num).ToArray();
            if (c.Length < 2 || c.Length > 3) throw new FormatException("Bad point " + s);
            return new Point3d(c[0], c[1], c.Length > 2 ? c[2] : 0);
        }

        private static object Value(string s)
        {
            if (IsQuoted(s)) return Unquote(s);
            if (short.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
            return Num(s);
        }

        // Quoted tokens keep their quotes (marked by a leading '"') until Unquote, so numbers and text differ.
        private static bool IsQuoted(string s) => s.StartsWith("\"");
        private static string Unquote(string s) => IsQuoted(s) ? s.Substring(1) : s;

        private static List<string> Tokenize(string line)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                var sb = new StringBuilder();
                if (line[i] == '"')
                {
                    sb.Append('"');
                    i++;
                    while (i < line.Length && line[i] != '"')
                    {
                        if (line[i] == '\\' && i + 1 < line.Length) i++;
                        sb.Append(line[i++]);
                    }
                    i++;
                }
                else
                {
                    while (i < line.Length && !char.IsWhiteSpace(line[i]))
                    {
                        if (line[i] != '"') { sb.Append(line[i++]); continue; }
                        for (i++; i < line.Length && line[i] != '"'; i++)
                        {
                            if (line[i] == '\\' && i + 1 < line.Length) i++;
                            sb.Append(line[i]);
                        }
                        i++;
                    }
                }
                tokens.Add(sb.ToString());
            }
            // Only values compared as text/number (SYSVAR, XDATA, XRECORD) need the marker.
            if (tokens.Count > 0 && !new[] { "SYSVAR", "XDATA", "XRECORD" }.Contains(tokens[0].ToUpperInvariant()))
                for (int k = 0; k < tokens.Count; k++) tokens[k] = Unquote(tokens[k]);
            return tokens;
        }
    }
}
