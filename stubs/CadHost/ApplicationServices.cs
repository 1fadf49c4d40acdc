// Stand-in for the CAD host's application API (IntelliCAD.ApplicationServices): the application with
// its system variables, the document collection and documents with their events. Not the real host.
// Besides the host's own members it has a few public helpers for the runner and for tests, marked
// "Stand-in helper": open a drawing as the active document, run a host command (LINE/PLINE) or a
// plug-in command with its events, read what was printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.ApplicationServices.Core
{
    using Layout = Teigha.DatabaseServices.Layout;
    using Document = IntelliCAD.ApplicationServices.Document;

    /// <summary>The running host: its documents and system variables.</summary>
    public static class Application
    {
        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "USERS5", "" }, { "CLAYER", "0" },
        };

        public static DocumentCollection DocumentManager { get; private set; } = new DocumentCollection();

        /// <summary>
        /// CTAB (current layout), TILEMODE (1 in model space) and DWGNAME come from the active
        /// drawing; other variables are stored per drawing, starting from the host's defaults.
        /// An unknown name throws.
        /// </summary>
        public static object GetSystemVariable(string name)
        {
            var db = ActiveDatabase();
            switch (name.ToUpperInvariant())
            {
                case "CTAB": return db.CurrentLayout.LayoutName;
                case "TILEMODE": return (short)(db.TileMode ? 1 : 0);
                case "DWGNAME": return Path.GetFileName(DocumentManager.MdiActiveDocument.Name);
            }
            if (db.SystemVariables.TryGetValue(name, out var value)) return value;
            if (Defaults.TryGetValue(name, out value)) return value;
            throw new ArgumentException("eInvalidInput: unknown system variable " + name);
        }

        public static void SetSystemVariable(string name, object value)
        {
            var db = ActiveDatabase();
            switch (name.ToUpperInvariant())
            {
                case "CTAB":
                    var layout = Convert.ToString(value);
                    if (!db.LayoutDictionary.Contains(layout)) throw new ArgumentException("eInvalidInput: no layout " + layout);
                    db.CurrentLayoutName = ((Layout)db.LayoutDictionary.GetAt(layout).GetObject(OpenMode.ForRead)).LayoutName;
                    return;
                case "TILEMODE": db.TileMode = Convert.ToInt32(value) != 0; return;
            }
            if (!db.SystemVariables.ContainsKey(name) && !Defaults.ContainsKey(name))
                throw new ArgumentException("eInvalidInput: unknown system variable " + name);
            db.SystemVariables[name] = value;
        }

        private static Database ActiveDatabase() =>
            DocumentManager.MdiActiveDocument?.Database ?? throw new InvalidOperationException("No drawing is open.");

        // ---- Stand-in helpers (not host API) ----

        /// <summary>Stand-in helper: where messages and sent strings are printed (default: the console).</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>Stand-in helper: everything printed since the last Reset.</summary>
        public static StringBuilder Printed { get; private set; } = new StringBuilder();

        /// <summary>Stand-in helper: raised for each SendStringToExecute (the runner runs the string).</summary>
        public static event Action<Document, string> StringSent;

        /// <summary>Stand-in helper: opens a drawing file (DrawingReader format) as the active document.</summary>
        public static Document OpenDrawing(string fileName) => DocumentManager.Open(fileName);

        /// <summary>Stand-in helper: closes all documents, forgets handlers, output and pending answers.</summary>
        public static void Reset()
        {
            DocumentManager = new DocumentCollection();
            Printed = new StringBuilder();
            StringSent = null;
            Editor.PendingAnswers.Clear();
            Editor.AnswerSource = null;
            HostApplicationServices.WorkingDatabase = null;
            IntelliCAD.Application.Reset();
        }

        internal static void Print(string text)
        {
            Printed.Append(text);
            Output?.Write(text);
            Output?.Flush();
        }

        internal static void RaiseStringSent(Document doc, string text) => StringSent?.Invoke(doc, text);
    }
}

namespace IntelliCAD.ApplicationServices
{
    using Layout = Teigha.DatabaseServices.Layout;

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void LispWillStartEventHandler(object sender, LispWillStartEventArgs e);
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class LispWillStartEventArgs : EventArgs
    {
        public LispWillStartEventArgs(string firstLine) { FirstLine = firstLine; }
        public string FirstLine { get; }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    /// <summary>The open documents; one of them is active.</summary>
    public class DocumentCollection : IEnumerable<Document>
    {
        private readonly List<Document> documents = new List<Document>();
        public Document MdiActiveDocument { get; set; }
        public int Count => documents.Count;
        public event DocumentCollectionEventHandler DocumentCreated;

        /// <summary>
        /// Reads the file into a new document, fires DocumentCreated, then makes it active. A
        /// file that is already open is made active again.
        /// </summary>
        internal Document Open(string fileName)
        {
            var full = Path.GetFullPath(fileName);
            var doc = documents.FirstOrDefault(d => string.Equals(d.Name, full, StringComparison.OrdinalIgnoreCase));
            if (doc == null)
            {
                var db = new Database(false, false);
                db.ReadDwgFile(full, FileShare.Read, false, "");
                doc = new Document(db, full);
                documents.Add(doc);
                DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            }
            MdiActiveDocument = doc;
            return doc;
        }

        /// <summary>Closes the document; the last other open document becomes active.</summary>
        internal void Close(Document doc)
        {
            documents.Remove(doc);
            if (MdiActiveDocument == doc) MdiActiveDocument = documents.LastOrDefault();
        }

        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class DocumentCollectionExtension
    {
        /// <summary>Opens the drawing file as a document and makes it active.</summary>
        public static Document Open(this DocumentCollection documents, string fileName) => documents.Open(fileName);
    }

    /// <summary>An open drawing with its command line (Editor) and command events.</summary>
    public class Document
    {
        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
            if (database.Ucs != null) Editor.CurrentUserCoordinateSystem = database.Ucs.Value;
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        public TransactionManager TransactionManager => Database.TransactionManager;

        public event LispWillStartEventHandler LispWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;

        /// <summary>Queues the string on the command line: printed, recorded and handed to StringSent.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentStrings.Add(command);
            Core.Application.Print("[SendStringToExecute] " + command.Replace("\u001B", "^[") + Environment.NewLine);
            Core.Application.RaiseStringSent(this, command);
        }

        // ---- Stand-in helpers (not host API) ----

        /// <summary>Stand-in helper: every string sent with SendStringToExecute, in order.</summary>
        public List<string> SentStrings { get; } = new List<string>();

        /// <summary>Stand-in helper: runs a command body, then fires CommandEnded (CommandCancelled if it throws).</summary>
        public void RunCommand(string globalName, Action body)
        {
            try
            {
                body();
            }
            catch
            {
                CommandCancelled?.Invoke(this, new CommandEventArgs(globalName));
                throw;
            }
            CommandEnded?.Invoke(this, new CommandEventArgs(globalName));
        }

        /// <summary>Stand-in helper: fires LispWillStart, as the host does before evaluating a LISP expression.</summary>
        public void RaiseLispWillStart(string firstLine) => LispWillStart?.Invoke(this, new LispWillStartEventArgs(firstLine));

        /// <summary>
        /// Stand-in helper: the host commands LINE (one line per pair of consecutive points) and
        /// PLINE (one polyline through all points), drawn in the current space on layer CLAYER.
        /// Each entity fires ObjectAppended; the command then ends (CommandEnded), or is cancelled
        /// (CommandCancelled) when fewer than two points were given.
        /// </summary>
        public void ExecuteHostCommand(string commandName, IList<Point3d> points)
        {
            var name = commandName.ToUpperInvariant();
            if (name.TrimStart('_') != "LINE" && name.TrimStart('_') != "PLINE")
                throw new ArgumentException("Unknown host command: " + commandName);
            if (points.Count < 2)
            {
                CommandCancelled?.Invoke(this, new CommandEventArgs(name));
                return;
            }
            var layer = Convert.ToString(Core.Application.GetSystemVariable("CLAYER"));
            var space = (BlockTableRecord)Database.CurrentSpaceId.GetObject(OpenMode.ForWrite);
            if (name.TrimStart('_') == "LINE")
            {
                for (int i = 1; i < points.Count; i++)
                    space.AppendEntity(new Line(points[i - 1], points[i]) { Layer = layer });
            }
            else
            {
                var pl = new Polyline { Layer = layer, Elevation = points[0].Z };
                for (int i = 0; i < points.Count; i++) pl.AddVertexAt(i, new Point2d(points[i].X, points[i].Y), 0, 0, 0);
                space.AppendEntity(pl);
            }
            CommandEnded?.Invoke(this, new CommandEventArgs(name));
        }

        internal IntelliCAD.Document ComDocument => comDocument ?? (comDocument = new IntelliCAD.Document(this));
        private IntelliCAD.Document comDocument;
    }
}
