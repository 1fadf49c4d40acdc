// Stand-in for the CAD host's COM automation object model (namespace IntelliCAD) and for the
// loader's running-object table (IntellicadDotNetLoader.RunObjectsTable). Not the real host: these
// are plain .NET objects that view the same in-memory drawings as the .NET API. The table hands
// out the one IntelliCAD.Application of this host under the name "IntelliCAD.Application".
// Plot devices are "<device name>.pc3" text files found in Preferences.Files.PrinterConfigPath
// (folders separated by ';'), one paper a line: "<canonical name>=<local name>"; the device
// "None" has no paper. Plot style tables are the *.ctb / *.stb files in PrintStylePath.
// A plot (Plot.PlotToFile) writes a plain text file naming the drawing, layout and settings.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Teigha.DatabaseServices;
using NetDocument = IntelliCAD.ApplicationServices.Document;
using Host = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD
{
    /// <summary>The host application as a COM object.</summary>
    public class Application
    {
        internal static Application Instance { get; private set; } = new Application();
        private Application() { }

        internal static void Reset()
        {
            Instance = new Application();
            IntellicadDotNetLoader.RunObjectsTable.Register("IntelliCAD.Application", Instance);
        }

        public int ProcessID => Process.GetCurrentProcess().Id;
        public Preferences Preferences { get; } = new Preferences();
        public Documents Documents { get; } = new Documents();

        public Document ActiveDocument
        {
            get => Host.DocumentManager.MdiActiveDocument?.ComDocument;
            set => Host.DocumentManager.MdiActiveDocument = value.Owner;
        }
    }

    public class Preferences
    {
        internal Preferences() { }
        public PreferencesFiles Files { get; } = new PreferencesFiles();
    }

    /// <summary>Search paths of the host; several folders are separated by ';'.</summary>
    public class PreferencesFiles
    {
        internal PreferencesFiles() { }
        public string SupportPath { get; set; } = "";
        public string BlockFilePath { get; set; } = "";
        public string ColorBookPath { get; set; } = "";
        public string DrawingFilePath { get; set; } = "";
        public string FontFilePath { get; set; } = "";
        public string HelpFilePath { get; set; } = "";
        public string LogFilePath { get; set; } = "";
        public string PrintOutputPath { get; set; } = "";
        // The plot paths start from the environment variables CADHOST_PRINTSTYLEPATH and CADHOST_PRINTERCONFIGPATH (for the runner).
        public string PrintStylePath { get; set; } = Environment.GetEnvironmentVariable("CADHOST_PRINTSTYLEPATH") ?? "";
        public string PrinterConfigPath { get; set; } = Environment.GetEnvironmentVariable("CADHOST_PRINTERCONFIGPATH") ?? "";
        public string TemplateDWGPath { get; set; } = "";

        internal static IEnumerable<string> Folders(string paths) =>
            paths.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0 && Directory.Exists(p));
    }

    public class Documents
    {
        internal Documents() { }
        public int Count => Host.DocumentManager.Count;
        public Document Item(int index) => Host.DocumentManager.ElementAt(index).ComDocument;
        /// <summary>Opens the drawing file and makes it the active document.</summary>
        public Document Open(string name) => Host.DocumentManager.Open(name).ComDocument;
    }

    /// <summary>A drawing as a COM object.</summary>
    public class Document
    {
        internal Document(NetDocument owner) { Owner = owner; }
        internal NetDocument Owner { get; }
        private Database Db => Owner.Database;

        public string FullName => Owner.Name;

        /// <summary>Sends the string to the command line (printed and handed to the runner like SendStringToExecute).</summary>
        public void SendCommand(string command) => Owner.SendStringToExecute(command, true, false, false);

        /// <summary>Closes the drawing without saving (the stand-in does not write drawings).</summary>
        public void Close(bool saveChanges = false) => Host.DocumentManager.Close(Owner);

        public TextStyles TextStyles => new TextStyles(this);
        public Linetypes Linetypes => new Linetypes(this);
        public Dictionaries Dictionaries => new Dictionaries(this);
        public Layouts Layouts => new Layouts(this);
        public Plot Plot => new Plot(this);

        /// <summary>The layout that is current (CTAB); setting it changes the current layout.</summary>
        public Layout ActiveLayout
        {
            get => new Layout(Db.CurrentLayout);
            set => Db.CurrentLayoutName = value.Settings.LayoutName;
        }

        /// <summary>The object with this hex handle: an LWPolyline for a lightweight polyline, otherwise an Entity.</summary>
        public object HandleToObject(string handle)
        {
            if (!long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var h) || !Db.TryOpen(h, out var obj))
                throw new ArgumentException("Invalid handle: " + handle);
            return Entity.Wrap(obj);
        }

        internal T Open<T>(ObjectId id) where T : DBObject => (T)id.GetObject(OpenMode.ForRead);
        internal Database Database => Db;
    }

    public class TextStyle
    {
        internal TextStyle(TextStyleTableRecord record) { Record = record; }
        internal TextStyleTableRecord Record { get; }
        public string Name => Record.Name;
        public string FontFile { get => Record.FileName; set => Record.FileName = value; }
        public double Height { get => Record.TextSize; set => Record.TextSize = value; }
    }

    public class TextStyles
    {
        private readonly Document doc;
        internal TextStyles(Document doc) { this.doc = doc; }
        private TextStyleTable Table => doc.Open<TextStyleTable>(doc.Database.TextStyleTableId);
        public int Count => Table.Count();
        public TextStyle Item(int index) => new TextStyle(doc.Open<TextStyleTableRecord>(Table.ElementAt(index)));

        /// <summary>Adds a text style (font txt.shx, height 0); an existing style of that name is returned as it is.</summary>
        public TextStyle Add(string name)
        {
            var table = Table;
            if (table.Has(name)) return new TextStyle(doc.Open<TextStyleTableRecord>(table[name]));
            var record = new TextStyleTableRecord { Name = name, FileName = "txt.shx" };
            table.Add(record);
            return new TextStyle(record);
        }
    }

    public class Linetype
    {
        internal Linetype(LinetypeTableRecord record) { Name = record.Name; }
        public string Name { get; }
    }

    public class Linetypes
    {
        private readonly Document doc;
        internal Linetypes(Document doc) { this.doc = doc; }
        private LinetypeTable Table => doc.Open<LinetypeTable>(doc.Database.LinetypeTableId);
        public int Count => Table.Count();
        public Linetype Item(int index) => new Linetype(doc.Open<LinetypeTableRecord>(Table.ElementAt(index)));
    }

    /// <summary>The drawing's named objects dictionary.</summary>
    public class Dictionaries
    {
        private readonly Document doc;
        internal Dictionaries(Document doc) { this.doc = doc; }
        private DBDictionary Nod => doc.Database.NamedObjectsDictionary;

        /// <summary>The dictionary of this name; throws when there is none.</summary>
        public Dictionary Item(string name) => new Dictionary(doc, (DBDictionary)Nod.GetAt(name).GetObject(OpenMode.ForRead));

        public Dictionary Add(string name)
        {
            if (Nod.Contains(name)) return Item(name);
            var d = new DBDictionary();
            Nod.SetAt(name, d);
            return new Dictionary(doc, d);
        }
    }

    public class Dictionary
    {
        private readonly Document doc;
        internal Dictionary(Document doc, DBDictionary dictionary) { this.doc = doc; Inner = dictionary; }
        internal DBDictionary Inner { get; }
        public int Count => Inner.Count;

        /// <summary>The entry of this name: an XRecord or a Dictionary; throws when there is none.</summary>
        public object Item(string name)
        {
            var obj = Inner.GetAt(name).GetObject(OpenMode.ForRead);
            if (obj is Xrecord x) return new XRecord(x);
            if (obj is DBDictionary d) return new Dictionary(doc, d);
            return obj;
        }

        public XRecord AddXRecord(string keyword)
        {
            var x = new Xrecord { Data = new ResultBuffer() };
            Inner.SetAt(keyword, x);
            return new XRecord(x);
        }
    }

    public class XRecord
    {
        internal XRecord(Xrecord inner) { Inner = inner; }
        internal Xrecord Inner { get; }

        /// <summary>Replaces the record's data with the given codes and values (same length).</summary>
        public void SetXRecordData(short[] xRecordDataType, object[] xRecordData)
        {
            if (xRecordDataType.Length != xRecordData.Length) throw new ArgumentException("Codes and values differ in length.");
            Inner.Data = new ResultBuffer(xRecordDataType.Select((c, i) => new TypedValue(c, xRecordData[i])).ToArray());
        }

        public void GetXRecordData(out object xRecordDataType, out object xRecordData)
        {
            var values = (Inner.Data ?? new ResultBuffer()).AsArray();
            xRecordDataType = values.Select(v => v.TypeCode).ToArray();
            xRecordData = values.Select(v => v.Value).ToArray();
        }
    }

    /// <summary>A drawing entity as a COM object.</summary>
    public class Entity
    {
        internal Entity(Teigha.DatabaseServices.Entity inner) { Inner = inner; }
        internal Teigha.DatabaseServices.Entity Inner { get; }
        public string Handle => Inner.Handle.ToString();
        public string Layer { get => Inner.Layer; set => Inner.Layer = value; }

        internal static object Wrap(DBObject obj)
        {
            if (obj is Polyline p) return new LWPolyline(p);
            if (obj is Teigha.DatabaseServices.Entity e) return new Entity(e);
            return obj;
        }
    }

    public class LWPolyline : Entity
    {
        internal LWPolyline(Polyline inner) : base(inner) { }

        /// <summary>Adds the offset copy (Polyline.GetOffsetCurves) to the polyline's own space and returns it.</summary>
        public SelectionSet Offset(double distance)
        {
            var pl = (Polyline)Inner;
            var space = (BlockTableRecord)pl.OwnerId.GetObject(OpenMode.ForWrite);
            var made = new List<object>();
            foreach (var curve in pl.GetOffsetCurves(distance).Cast<Teigha.DatabaseServices.Entity>())
            {
                space.AppendEntity(curve);
                made.Add(Wrap(curve));
            }
            return new SelectionSet(made);
        }
    }

    public class SelectionSet
    {
        private readonly List<object> items;
        internal SelectionSet(List<object> items) { this.items = items; }
        public int Count => items.Count;
        public object Item(int index) => items[index];
    }

    public class Layouts
    {
        private readonly Document doc;
        internal Layouts(Document doc) { this.doc = doc; }

        /// <summary>By position in tab order or by name.</summary>
        public Layout Item(object index) => new Layout(index is string name
            ? (Teigha.DatabaseServices.Layout)doc.Database.LayoutDictionary.GetAt(name).GetObject(OpenMode.ForRead)
            : doc.Database.Layouts().ElementAt(Convert.ToInt32(index)));
    }

    /// <summary>A layout with its plot settings; setting a value changes the layout in the drawing.</summary>
    public class Layout
    {
        internal Layout(Teigha.DatabaseServices.Layout settings) { Settings = settings; }
        internal Teigha.DatabaseServices.Layout Settings { get; }

        /// <summary>The plot device; it must be "None" or a device found in PrinterConfigPath.</summary>
        public string ConfigName
        {
            get => Settings.PlotConfigurationName;
            set
            {
                if (!string.Equals(value, "None", StringComparison.OrdinalIgnoreCase) && PlotDevice.Find(value) == null)
                    throw new ArgumentException("Invalid input: no plot device " + value);
                Settings.PlotConfigurationName = value;
            }
        }

        /// <summary>The paper; it must be one of the device's papers.</summary>
        public string CanonicalMediaName
        {
            get => Settings.CanonicalMediaName;
            set
            {
                if (!GetCanonicalMediaNames().Contains(value)) throw new ArgumentException("Invalid input: no paper " + value + " on " + ConfigName);
                Settings.CanonicalMediaName = value;
            }
        }

        public string StyleSheet { get => Settings.CurrentStyleSheet; set => Settings.CurrentStyleSheet = value; }
        public PlotType PlotType { get => Settings.PlotType; set => Settings.PlotType = value; }
        public PlotRotation PlotRotation { get => Settings.PlotRotation; set => Settings.PlotRotation = value; }
        public bool CenterPlot { get => Settings.PlotCentered; set => Settings.PlotCentered = value; }
        public StdScaleType StandardScale { get => Settings.StdScaleType; set => Settings.StdScaleType = value; }

        public void SetWindowToPlot(double[] lowerLeft, double[] upperRight) =>
            Settings.PlotWindowArea = new Extents2d(lowerLeft[0], lowerLeft[1], upperRight[0], upperRight[1]);

        /// <summary>Re-reads the device files (they are read on each call here, so nothing is cached).</summary>
        public void RefreshPlotDeviceInfo() { }

        public string[] GetCanonicalMediaNames() => (PlotDevice.Find(ConfigName)?.Media ?? new List<KeyValuePair<string, string>>()).Select(m => m.Key).ToArray();

        public string GetLocaleMediaName(string name)
        {
            foreach (var m in PlotDevice.Find(ConfigName)?.Media ?? new List<KeyValuePair<string, string>>())
                if (m.Key == name) return m.Value;
            throw new ArgumentException("Invalid input: no paper " + name + " on " + ConfigName);
        }

        public string[] GetPlotStyleTableNames() =>
            PreferencesFiles.Folders(Application.Instance.Preferences.Files.PrintStylePath)
                .SelectMany(f => Directory.GetFiles(f))
                .Where(f => f.EndsWith(".ctb", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".stb", StringComparison.OrdinalIgnoreCase))
                .Select(Path.GetFileName).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
    }

    internal class PlotDevice
    {
        public string Name;
        public List<KeyValuePair<string, string>> Media = new List<KeyValuePair<string, string>>();

        public static IEnumerable<PlotDevice> All() =>
            PreferencesFiles.Folders(Application.Instance.Preferences.Files.PrinterConfigPath)
                .SelectMany(f => Directory.GetFiles(f, "*.pc3"))
                .Select(f => new PlotDevice
                {
                    Name = Path.GetFileNameWithoutExtension(f),
                    Media = File.ReadAllLines(f).Where(l => l.Contains("=") && !l.TrimStart().StartsWith("#"))
                        .Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf('=')).Trim(), l.Substring(l.IndexOf('=') + 1).Trim())).ToList()
                });

        public static PlotDevice Find(string name) =>
            All().FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)
                                   || string.Equals(d.Name + ".pc3", name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Plots the document's active layout.</summary>
    public class Plot
    {
        private readonly Document doc;
        internal Plot(Document doc) { this.doc = doc; }

        /// <summary>
        /// Writes a plain text file: the drawing, the layout, its plot settings and one line per
        /// entity of the layout's space. plotConfig, when given, names the device instead of the
        /// layout's. Returns true.
        /// </summary>
        public bool PlotToFile(string plotFile, string plotConfig = null)
        {
            var s = doc.ActiveLayout.Settings;
            var space = (BlockTableRecord)s.BlockTableRecordId.GetObject(OpenMode.ForRead);
            var inv = CultureInfo.InvariantCulture;
            var lines = new List<string>
            {
                "PLOT",
                "drawing=" + doc.FullName,
                "layout=" + s.LayoutName,
                "device=" + (string.IsNullOrEmpty(plotConfig) ? s.PlotConfigurationName : plotConfig),
                "media=" + s.CanonicalMediaName,
                "stylesheet=" + s.CurrentStyleSheet,
                "plottype=" + s.PlotType,
                "window=" + string.Format(inv, "{0},{1};{2},{3}", s.PlotWindowArea.MinPoint.X, s.PlotWindowArea.MinPoint.Y, s.PlotWindowArea.MaxPoint.X, s.PlotWindowArea.MaxPoint.Y),
                "rotation=" + s.PlotRotation,
                "centered=" + s.PlotCentered,
                "origin=" + string.Format(inv, "{0},{1}", s.PlotOrigin.X, s.PlotOrigin.Y),
                "scale=" + s.StdScaleType,
            };
            lines.AddRange(space.Live().Select(e => "entity " + e.Handle + " " + e.GetRXClass().Name + " " + e.Layer));
            File.WriteAllLines(plotFile, lines);
            return true;
        }
    }
}

namespace IntellicadDotNetLoader
{
    /// <summary>
    /// The running-object table as the loader sees it: named entries, each with its objects.
    /// The stand-in host registers its own COM Application as "IntelliCAD.Application".
    /// </summary>
    public static class RunObjectsTable
    {
        private static readonly Dictionary<string, List<object>> table = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase)
        {
            { "IntelliCAD.Application", new List<object> { IntelliCAD.Application.Instance } },
        };

        /// <summary>The entries whose name contains the text (ignoring case); null when there is none.</summary>
        public static List<KeyValuePair<string, List<object>>> GetActiveObjectsList(string name)
        {
            lock (table)
            {
                var found = table.Where(p => p.Key.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                                 .Select(p => new KeyValuePair<string, List<object>>(p.Key, p.Value.ToList())).ToList();
                return found.Count == 0 ? null : found;
            }
        }

        /// <summary>Stand-in helper: registers an object under a name (replacing the entry).</summary>
        public static void Register(string name, object value)
        {
            lock (table) table[name] = new List<object> { value };
        }

        /// <summary>Stand-in helper: removes an entry, as when the host is not running.</summary>
        public static void Revoke(string name)
        {
            lock (table) table.Remove(name);
        }
    }
}
